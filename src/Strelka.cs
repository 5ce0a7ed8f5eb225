/*
 * Moves the object back and forth between its enable-time position and an offset point, switching
 * target every time seconds through the Up and Down coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Strelka : MonoBehaviour
{
    public Vector2 pos;
    public Vector2 EndPos;
    public float xx;
    public float yy;
    public bool left;
    public float speed;
    public float time;//побороты в сек и время таймера
    public bool move;

    void Start()
    {
        StartCoroutine("Up");
    }

    void OnEnable()//iенейбл
    {
        // The start point is taken at every enable; OnDisable puts the object back on it first.
        pos = gameObject.transform.localPosition;
        // left mirrors xx; for example, from (10, 0) with xx 50 and yy 20 the end point is (60,
        // 20), or (-40, 20) when left is set.
        if (!left)//если не влево
        {
            EndPos = new Vector2(gameObject.transform.localPosition.x + xx, gameObject.transform.localPosition.y + yy);
        }
        else
        {
            EndPos = new Vector2(gameObject.transform.localPosition.x - xx, gameObject.transform.localPosition.y + yy);
        }
        StartCoroutine("Up");        
    }
    void OnDisable()
    {
        transform.localPosition = pos;
    }
    void Update()
    {
    
    if (move)
        {
            // MoveTowards stops at the target, so with speed 100, time 1 and a 50-unit path the
            // object arrives after 0.5 s and waits there until the flag flips.
            transform.localPosition = Vector2.MoveTowards(transform.localPosition, EndPos, speed*Time.deltaTime);
        }
    else
        {
            transform.localPosition = Vector2.MoveTowards(transform.localPosition, pos, speed * Time.deltaTime);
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
