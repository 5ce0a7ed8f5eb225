/*
 * Reacts to 2D trigger contacts by tag: pickups play a sound, then credit the shop, restore a jump
 * or start superman mode, and are replaced by an effect, while Finish also records and is moved
 * away. newPos parents the player under a new anchor so it follows a given object. Instance is set
 * in Start, so scripts reading it earlier get null.
 */
using UnityEngine;

public class Player : MonoBehaviour {
    public static Player Instance;
    public GameObject handPos;
    public GameObject obj;
    public GameObject effect;
    public GameObject effect2;

    void Start() {
        Instance = this;
    }

    // Update is called once per frame
    void Update() {

    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Money")
        {
            AudioControll.Instance.LoseWin(0);
            ShopControll.Instance.TextUp(10);
            Destroy(col.gameObject);
            // Destroy takes effect at the end of the frame, so the pickup's transform can still be
            // read here.
            Instantiate(effect2, col.gameObject.transform.position, col.gameObject.transform.rotation);
        }
        if (col.gameObject.tag == "Jump")
        {
            AudioControll.Instance.LoseWin(0);
            GameControll.Instance.RestoreJump();
            Destroy(col.gameObject);
            Instantiate(effect2, col.gameObject.transform.position, col.gameObject.transform.rotation);
        }
        if (col.gameObject.tag == "Superman")
        {
            AudioControll.Instance.LoseWin(1);
            GameControll.Instance.SupermanOn();
            Destroy(col.gameObject);
            Instantiate(effect2, col.gameObject.transform.position, col.gameObject.transform.rotation);
        }
        if (col.gameObject.tag == "Finish")
        {
            AudioControll.Instance.LoseWin(2);
            ShopControll.Instance.TextUp(10);
            GameControll.Instance.Record();
            // The spawned effect copy is removed after 3 seconds.
            Destroy(Instantiate(effect, col.gameObject.transform.position, col.gameObject.transform.rotation), 3);
            col.gameObject.transform.position = new Vector2 (-30,  -30);
        }
    }
    public void newPos(GameObject brus) {
        GameObject anchor = Instantiate(obj, brus.transform.position, transform.rotation);
        GameControll.Instance.curBrus = brus;
        // Chaining brus, then anchor, then player makes the player move with brus.
        anchor.transform.parent = brus.transform;
        gameObject.transform.parent = anchor.transform;
        // The offset is relative to the anchor, which sits at brus's position.
        gameObject.transform.localPosition = new Vector2 (-0.4f, -2.5f);
    }
}
