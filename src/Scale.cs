/*
 * Pulses localScale, growing and shrinking by ScaleValue per second and switching direction every
 * time seconds; with left set only x changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Scale : MonoBehaviour
{
    bool move;
    public float ScaleValue;
    public float time;//побороты в сек и время таймера
    public bool up;
    Vector3 stScale;
    public bool left;

    void OnEnable()//оннейбл
    {
        stScale = Vector3.one;
        // up picks the first phase; for example, ScaleValue 0.2 and time 1 from a scale of 1 give
        // 1 to 1.2 and back when up is set, or 1 to 0.8 and back otherwise.
        if (!up) { StartCoroutine("Down"); } else { StartCoroutine("Up"); }

    }
    void Update()
    {
    if (!left)//если не влево
    {
            if (move)//если вверх(то нельзя на репит.можно но сложнее логика)
            {
                // z stays unchanged in both modes, and Time.deltaTime keeps the rate independent
                // of frame rate.
                transform.localScale += new Vector3(ScaleValue * Time.deltaTime, ScaleValue * Time.deltaTime, 0);
            }
            else//если вниз
            {
                transform.localScale -= new Vector3(ScaleValue * Time.deltaTime, ScaleValue * Time.deltaTime, 0);
            }
        }
        else//влево
        {
            if (move)//если
            {
                transform.localScale += new Vector3(ScaleValue * Time.deltaTime, 0, 0);
            }
            else//если вниз
            {
                transform.localScale -= new Vector3(ScaleValue * Time.deltaTime, 0, 0);
            }
        }
    }
    public IEnumerator Up() {
        move = true;
        yield return new WaitForSeconds(time);
        StartCoroutine("Down");
    }
    public IEnumerator Down()
    {
        move = false;
        yield return new WaitForSeconds(time);
        StartCoroutine("Up");
    }
}
