/*
 * Floating reward popup: each enable shows "+money" unless rec is set, restores the child Text to
 * opaque white and jumps to the object tagged Player, then it drifts up and fades until it
 * deactivates after 1.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class texUP : MonoBehaviour
{
    public Text Money;
    public int money;
    public float speed;
    public bool rec;

    private void OnEnable()
    {
        if (!rec) { Money.text = "+" + money.ToString(); }
        gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().color = new Color32(255, 255, 255, 255);
        transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;
        StartCoroutine("end");
    }
    void LateUpdate()
    {
        transform.Translate(Vector2.up * speed * Time.deltaTime);
        // Fades by 2/255 of alpha per frame.
        gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().color -= new Color32(0, 0, 0, 2);
    }
    IEnumerator end() {
        yield return new WaitForSeconds(1.5f);
        gameObject.SetActive(false);
    }
}
