/*
 * When the hands' trigger meets a bar, this script hands the bar to GameControll.BrusOn and to
 * Player.newPos. The bar's CircleCollider2D is disabled first so each bar is caught only once.
 * Fast and low bars call SetSpeed with a count of 3 before BrusOn, and BrusOn's own countdown then
 * leaves 2. Normal and inviz bars follow the same path with speed[0].
 */
using UnityEngine;

public class Hands : MonoBehaviour
{
    /// <summary>
    /// Index 0 is the ordinary bar speed, 1 the fast one and 2 the low one.
    /// </summary>
    public float[] speed;
    void Start()
    {

    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "normal")
        {
            col.gameObject.GetComponent<CircleCollider2D>().enabled = false;
            GameControll.Instance.BrusOn(col.gameObject, speed[0]);
            Player.Instance.newPos(col.gameObject);
        }
        if (col.gameObject.tag == "fast")
        {
            col.gameObject.GetComponent<CircleCollider2D>().enabled = false;
            GameControll.Instance.SetSpeed(speed[1], 3);
            GameControll.Instance.BrusOn(col.gameObject, speed[1]);
            Player.Instance.newPos(col.gameObject);
        }
        if (col.gameObject.tag == "low")
        {
            col.gameObject.GetComponent<CircleCollider2D>().enabled = false;
            GameControll.Instance.SetSpeed(speed[2], 3);
            GameControll.Instance.BrusOn(col.gameObject, speed[2]);
            Player.Instance.newPos(col.gameObject);
        }
        if(col.gameObject.tag == "inviz")
        {
            col.gameObject.GetComponent<CircleCollider2D>().enabled = false;
            GameControll.Instance.BrusOn(col.gameObject, speed[0]);
            Player.Instance.newPos(col.gameObject);
        }
    }
}
