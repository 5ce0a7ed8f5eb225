using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BonusUp : MonoBehaviour
{

    int direction;

    void Start()
    {
        StartCoroutine("up");
    }
    void Update()
    {
        // direction alternates 1 and -1 each second, so it moves 0.5 units up, then 0.5 back down.
        transform.Translate(Vector2.up * direction / 2 * Time.deltaTime);
    }

    IEnumerator up()
    {
        direction = 1;
        yield return new WaitForSeconds(1f);
        direction = -1;
        yield return new WaitForSeconds(1f);
        StopCoroutine("up");
        StartCoroutine("up");
    }
}
