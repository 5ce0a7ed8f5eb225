/*
 * Swings the object about its z axis, reversing every time seconds while it is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Rotate : MonoBehaviour
{
    public bool rot;
    public float speed;//обороты в сек
    public float time;

    void OnEnable()//oнейбл
    {
        rot = false;
        // rot is set to false just before, so OnMoveLeft always starts first and the first swing
        // uses positive speed.
        if (!rot) { StartCoroutine("OnMoveLeft"); } else { StartCoroutine("OnMoveRight"); }
    }

    void Update()
    {
        if (rot)//если вверх(то нельзя на репит.можно но сложнее логика)
        {
            gameObject.transform.Rotate(Vector3.forward * speed * Time.deltaTime);
        }
        else//если вниз
        {
            gameObject.transform.Rotate(Vector3.forward * -speed * Time.deltaTime);
        }
    }
    /// <summary>
    /// Each coroutine sets the direction, waits, then starts the other, so the alternation chains
    /// itself.
    /// </summary>
    public IEnumerator OnMoveLeft()
    {
        rot = true;
        yield return new WaitForSeconds(time);
        StartCoroutine("OnMoveRight");
    }
    public IEnumerator OnMoveRight()
    {
        rot = false;
        yield return new WaitForSeconds(time);
        StartCoroutine("OnMoveLeft");
    }
}
