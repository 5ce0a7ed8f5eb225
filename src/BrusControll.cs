/*
 * On start, this object may drop one random brusPref prefab three units below itself. After On is
 * called it spins its crug child, and it destroys itself once the player is missing or more than
 * 40 units away.
 */
using UnityEngine;

public class BrusControll : MonoBehaviour
{

    GameObject player;
    public float dist;

    public GameObject crug;
    public float speed;

    bool rot;

    public GameObject[] brusPref;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        if (transform.position.y >= 3.4f)
        {
            // The integer Range gives 0 to 9, so values 0 to 4 make this a 50% chance.
            if (Random.Range(0, 10) < 5)
            {
                Spawn();
            }
        }
    }
    void Update()
    {

        if (player != null)
        {
            dist = (transform.position - player.transform.position).magnitude;
            if (dist > 40)
            {
                Destroy(gameObject);
            }
            if (rot)
            {
                crug.transform.Rotate(Vector3.forward * speed * Time.deltaTime);
            }
        }
        else
        {
            Destroy(gameObject);
        }

    }

    public void On()
    {
        rot = true;
    }

    public void Spawn()
    {
        // The integer Range(-1, 1) returns only -1 or 0, so the offset is never to the right.
        Instantiate(brusPref[Random.Range(0, brusPref.Length)], new Vector2(transform.position.x + Random.Range(-1, 1), transform.position.y - 3), transform.rotation);
    }

}
