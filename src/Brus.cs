/*
 * Once RotOn is called, the sprite spins at the given speed; if inviz is set, it also fades and,
 * after five seconds, calls GameControll.BrusOff once.
 */
using UnityEngine;

public class Brus : MonoBehaviour
{

    float speed;

    public bool inviz;
    float time = 5;

    bool rot;

    bool off;

    void Update()
    {
        if (rot)
        {
            transform.Rotate(Vector3.forward * speed * Time.deltaTime);

            if (inviz)
            {
                time -= Time.deltaTime;
                // The Color32 is converted to Color, so alpha drops by 1/255 each frame.
                GetComponent<SpriteRenderer>().color -= new Color32(0, 0, 0, 1);

                if (time <= 0 && !off)
                {
                    GameControll.Instance.BrusOff();
                    off = true;
                }
            }
        }

    }

    public void RotOn(float spd)
    {
        speed = spd;
        rot = true;
    }

}
