/*
 * Builds the level around the player: it sets the background sprites from the chosen skin and
 * spawns the chosen player skin. It also keeps generating ground and bars ahead of the player.
 * Three ground pieces take turns: whenever the player comes within 11 units of cur, the spare
 * piece jumps ahead. Bars are added once the player is within 16 units of the newest bar, either
 * random bars or a run of plain bars after a special one. Every few bars a bonus is attached to
 * the new bar.
 */
using UnityEngine;

public class Location : MonoBehaviour
{
    public SpriteRenderer[] fon;
    public Sprite[] fonSprite;

    public Transform spawn;
    public GameObject[] player;
    public GameObject curPlayer;

    /// <summary>
    /// Cur, old and drop are the three ground pieces, ordered from front to spare.
    /// </summary>
    public GameObject cur;
    public GameObject old;
    public GameObject drop;

    public GameObject[] brusPref;
    public GameObject curBrus;
    int slojInt;
    bool boost;

    public GameObject[] bonus;
    public int bonusDist;

    /// <summary>
    /// Plain bars still to spawn after bar 1 or 2.
    /// </summary>
    public int boostCount;

    public int[] bonusCount;

    private void Start()
    {
        for (int i = 0; i < bonusCount.Length; i++)
        {
            bonusCount[i] = ShopControll.Instance.busterInt[i];
        }
        for (int i = 0; i < fon.Length; i++)
        {
            fon[i].sprite = fonSprite[ShopControll.Instance.levelSkinInt];
        }
        // The player appears 5 units above the spawn point. GameControll gets it, and the Animator
        // on its first child, only at this point.
        GameObject newPlayer = Instantiate(player[ShopControll.Instance.playerSkinInt], new Vector2(spawn.position.x, spawn.position.y + 5), spawn.rotation);
        GameControll.Instance.player = newPlayer;
        GameControll.Instance.anim = newPlayer.transform.GetChild(0).gameObject.GetComponent<Animator>();
        curPlayer = newPlayer;
        slojInt = ShopControll.Instance.slojnostInt;
        bonusDist = Random.Range(1, 2);
    }
    void Update()
    {
        if (curPlayer != null)
        {
            if (curPlayer.transform.position.x + 11 >= cur.transform.position.x)
            {
                Sdwig(drop);
            }
        }

        if (curPlayer != null)
        {
            if (curPlayer.transform.position.x + 16 >= curBrus.transform.position.x)
            {
                if (!boost)
                {
                    BrusSpawn();
                }
                else
                {
                    BoostSpawn();
                }
            }
        }
    }
    void Sdwig(GameObject obj)
    {
        // Trace with cur A, old B and drop C: C moves to A's x plus 14.25, then drop becomes B,
        // old becomes A and cur becomes C. The piece just moved becomes cur because drop is the
        // argument.
        drop.transform.localPosition = new Vector2(cur.transform.localPosition.x + 14.25f, 0);
        drop = old;
        old = cur;
        cur = obj;
    }

    #region[brus]
    void BrusSpawn()
    {
        // Integer Random.Range excludes its upper end, so difficulty 0 chooses among prefabs 0 to
        // 2, and each level of difficulty adds one more.
        int rnd = Random.Range(0, 3 + slojInt);
        // The next bar starts 11 or 12 units past the first child of the previous bar, at a random
        // height from 0 to 3.8.
        curBrus = Instantiate(brusPref[rnd], new Vector2(curBrus.transform.GetChild(0).transform.position.x + Random.Range(11, 13), Random.Range(0f, 3.8f)), transform.rotation);
        bonusDist -= 1;
        BonusSpawn();
        if (rnd == 1 || rnd == 2)
        {
            boost = true;
            // Prefabs 1 and 2 are followed by 2 or 3 plain bars from BoostSpawn.
            boostCount = Random.Range(2, 4);
        }

    }
    void BoostSpawn()
    {
        if (boostCount > 0)
        {
            curBrus = Instantiate(brusPref[0], new Vector2(curBrus.transform.GetChild(0).transform.position.x + Random.Range(10, 13), Random.Range(0f, 3.8f)), transform.rotation);
            boostCount--;
            bonusDist -= 1;
            if (boostCount <= 0)
            {
                boost = false;
            }
        }
    }

    void BonusSpawn()
    {
        if (bonusDist <= 0)
        {
            // The next bonus comes 3 to 5 bars later. BoostSpawn also lowers this count, but
            // bonuses are placed only here.
            bonusDist = Random.Range(3, 6);
            int rnd = Random.Range(0, 100);
            int maxJump = 10 + (5 * bonusCount[0]);
            // The limits add up. With all booster levels at 0 they are 10, 20 and 30, so rolls 0–9
            // give bonus 0, 10–19 bonus 1, 20–29 bonus 2 and 30–99 nothing. Raising booster 0 to 2
            // shifts them to 20, 30 and 40.
            int superman = 10 + (5 * bonusCount[1]) + (10 + (5 * bonusCount[0]));
            int magnet = 10 + (5 * bonusCount[2]) + (10 + (5 * bonusCount[1])) + (10 + (5 * bonusCount[0]));
            if (rnd < maxJump)
            {
                // The bonus is parented to the bar, so it moves with the bar.
                Instantiate(bonus[0], new Vector2(curBrus.transform.GetChild(0).transform.position.x + 4, curBrus.transform.position.y + Random.Range(2, 3)), transform.rotation).transform.parent = curBrus.transform;
            }
            else if (rnd >= maxJump && rnd < superman)
            {
                Instantiate(bonus[1], new Vector2(curBrus.transform.GetChild(0).transform.position.x + 4, curBrus.transform.position.y + Random.Range(2, 3)), transform.rotation).transform.parent = curBrus.transform;

            }
            else if (rnd >= superman && rnd < magnet)
            {
                Instantiate(bonus[2], new Vector2(curBrus.transform.GetChild(0).transform.position.x + 4, curBrus.transform.position.y + Random.Range(2, 3)), transform.rotation).transform.parent = curBrus.transform;
            }
        }

    }
    #endregion
}
