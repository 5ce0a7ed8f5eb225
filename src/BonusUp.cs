using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BonusUp : MonoBehaviour
{

    int i;

    void Start()
    {
        StartCoroutine("up");
    }
    void Update()
    {
        // i alternates 1 and -1 each second, so it moves 0.5 units up, then 0.5 back down.
        transform.Translate(Vector2.up * i / 2 * Time.deltaTime);
    }

    IEnumerator up()
    {
        i = 1;
        yield return new WaitForSeconds(1f);
        i = -1;
        yield return new WaitForSeconds(1f);
        StopCoroutine("up");
        StartCoroutine("up");
    }
}
