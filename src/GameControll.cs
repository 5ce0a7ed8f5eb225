/*
 * Runs one play session: GameStart copies booster levels from the shop, shows the extra-jump
 * icons, loads the record for the chosen difficulty and spawns a location, which creates the
 * player and hands it back through Instance. Half a second later a touch release anywhere below
 * the top tenth of the screen launches the first jump, and Update then turns presses into bar
 * jumps or double jumps, checks for a fall and steers super flight. The flags play, game, move and
 * super tell which phase is active, and LateUpdate uses move and game to decide whether the camera
 * follows. Tutor is a saved tutorial step that pauses time while a hint is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameControll : MonoBehaviour
{
    #region [fields]
    /// <summary>
    /// Set in Awake; other scripts reach this controller only through this field.
    /// </summary>
    public static GameControll Instance;
    public bool end;
    GameObject cam;
    int slojnost;

    /// <summary>
    /// Copied from ShopControll.busterInt on each GameStart; element 3 caps the extra jumps.
    /// </summary>
    public int[] bonusCount;

    public Text Distance;
    public int dist;
    GameObject curLok;
    public GameObject locationPref;
    public GameObject player;
    public Animator anim;
    public Image[] jumpImage;
    /// <summary>
    /// Extra jumps left in the air; also the index just past the last bright icon in jumpImage.
    /// </summary>
    public int maxJump;
    public bool move;
    public bool play;
    public bool game;
    public int count;
    public float speed;
    public float jumpForce;
    public bool rotPlayer;
    public float rotSpeed;
    bool down;
    public GameObject curBrus;
    public float xx;
    /// <summary>
    /// Best distance per difficulty, read from PlayerPrefs keys "record0", "record1" and so on.
    /// </summary>
    public int[] record;
    public GameObject recUp;
    public GameObject recordPositoion;

    public bool super;
    public float superSpeed;
    public float superUp;
    Vector3 startPos;
    public Image superImage;
    float timerSuper;

    public GameObject[] tutorialObject;
    /// <summary>
    /// Tutorial step: 0 and 2 wait for a hint to open, 1 and 3 wait for it to close, and 23 means
    /// both hints are done.
    /// </summary>
    public int tutor;
    public GameObject losePanel;
    #endregion

    void Awake()
    {
        Instance = this;
        cam = GameObject.FindGameObjectWithTag("MainCamera");
        tutor = PlayerPrefs.GetInt("tutor", 0);
    }

    public void GameStart()
    {
        for (int i = 0; i < bonusCount.Length; i++)
        {
            // Assumes ShopControll.busterInt has at least as many entries as bonusCount.
            bonusCount[i] = ShopControll.Instance.busterInt[i];
        }
        maxJump = bonusCount[3];
        for (int i = 0; i < maxJump; i++)
        {
            jumpImage[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < record.Length; i++)
        {
            record[i] = PlayerPrefs.GetInt("record" + i, 0);
        }
        slojnost = ShopControll.Instance.slojnostInt;
        cam.transform.position = new Vector3(0, 0, -10);
        Spawn();
        StartCoroutine("pusk");
        // Distance units are world x divided by 3, so a record of 15 puts the marker at x = 45.
        if (record[slojnost] > 0)
        {
            recordPositoion.transform.position = new Vector2(record[slojnost] * 3, 0);
        }
        GMenu.Instance.pause = false;
        Time.timeScale = 1;
        rotPlayer = false;
        move = false;
        game = false;
    }

    /// <summary>
    /// The delay keeps the release that started the run from also launching the first jump.
    /// </summary>
    IEnumerator pusk()
    {
        yield return new WaitForSeconds(0.5f);
        play = true;
    }

    void Update()
    {
        if (!GMenu.Instance.pause)
        {
            if (play == true)
            {
                if (Input.mousePosition.y < Screen.height * 0.9f)
                {
                    if (Input.GetMouseButtonUp(0))
                    {
                        game = true;
                        play = false;
                        FerstJump();
                    }
                }
            }
            if (game == true)
            {
                // Only a press in the top tenth is left to the UI; the fall and the flight go on
                // wherever the last touch was.
                if (Input.mousePosition.y < Screen.height * 0.9f || !Input.GetMouseButtonDown(0))
                {
                    if (!super)
                    {
                        if (Input.GetMouseButtonDown(0) && move == true && maxJump > 0)
                        {
                            DoubleJump();
                        }
                        if (Input.GetMouseButtonDown(0) && move == false)
                        {
                            BrusJump();
                        }
                        #region[lose]
                        // A run ends below y = -10. The score uses integer division, so x = 47.9
                        // gives 47 / 3 = 15. Only PlayerPrefs is updated here; the record array is
                        // reloaded on the next GameStart.
                        if (player.transform.position.y <= -10)
                        {
                            AudioControll.Instance.LoseWin(3);
                            game = false;
                            if ((int)player.transform.position.x / 3 > record[slojnost])
                            {
                                PlayerPrefs.SetInt("record" + slojnost, (int)player.transform.position.x / 3);
                            }
                            ShopControll.Instance.Lose();
                            Destroy(player);
                        }
                        #endregion
                        #region [down]
                        // The -4 and -2 thresholds give a gap, so one dip fires the "down" trigger
                        // once instead of on every frame below -4.
                        if (player.transform.position.y <= -4 && !down)
                        {
                            anim.SetTrigger("down");
                            down = true;

                        }
                        if (player.transform.position.y >= -2 && down == true)
                        {
                            down = false;
                        }
                        #endregion
                    }
                    else if (super == true)
                    {
                        // Translate works in local space, and SupermanOn turns the player to -90
                        // degrees. Local up therefore points along +x, so this moves the player
                        // forward.
                        player.transform.Translate(Vector2.up * superSpeed * Time.deltaTime);
                        timerSuper -= Time.deltaTime;
                        // The fill drains over the 5 seconds set in SupermanOn; with 2.5 s left it
                        // is 0.5.
                        superImage.fillAmount = timerSuper/5;
                        if (timerSuper <= 0)
                        {
                            SupermanOff();
                        }
                        if (Input.touchCount > 0)
                        {
                            Touch touch = Input.touches[0];
                            switch (touch.phase)
                            {
                                case (TouchPhase.Began):
                                    startPos = touch.position;
                                    break;

                                case (TouchPhase.Moved):

                                    if (tutor == 3)
                                    {
                                        TutorOff();
                                    }

                                    // Swipe is measured against the previous touch sample, not the
                                    // first touch, so only the direction of the latest movement
                                    // counts.
                                    float swipe = touch.position.y - startPos.y;

                                    startPos = touch.position;

                                    if (swipe > 0)
                                    {
                                        if (player.transform.position.y < 7)
                                        {
                                            // At -90 degrees local right points along world -y, so
                                            // a negative right step moves up. Height stays between
                                            // -2 and 7.
                                            player.transform.Translate(Vector2.right * -superUp * Time.deltaTime);
                                        }
                                    }
                                    if (swipe < 0)
                                    {
                                        if (player.transform.position.y > -2)
                                        {
                                            player.transform.Translate(Vector2.right * superUp * Time.deltaTime);
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
        }
    }
    void TutorOn()
    {
        if (tutor == 0)
        {
            tutorialObject[0].SetActive(true);
        }
        else if (tutor == 2)
        {
            tutorialObject[1].SetActive(true);
        }
        tutor += 1;
        // Update keeps running while time is paused, but Time.deltaTime is 0, so the super timer
        // and flight hold still.
        Time.timeScale = 0;
    }
    void TutorOff()
    {
        if (tutor == 1)
        {
            tutorialObject[0].SetActive(false);
            tutor += 1;
        }
        else
        {
            tutorialObject[1].SetActive(false);
            // Adding 20 moves the step from 3 to 23, which matches none of the tutorial checks
            // again. The step is saved only here.
            tutor += 20;
        }
        Time.timeScale = 1;
        PlayerPrefs.SetInt("tutor", tutor);
    }

    void LateUpdate()
    {
        if (move == true && game == true)
        {
            // Vector2.Lerp drops z, which is why the next line puts the camera back at z = -10 and
            // y = 0. Each frame closes half the gap to a point 2 units ahead of the player.
            cam.transform.position = Vector2.Lerp(cam.transform.position, new Vector2(player.transform.position.x + 2, 0), 0.5f);
            cam.transform.position = new Vector3(cam.transform.position.x, 0, -10);
            Distance.text = "DISTANCE: " + (int)player.transform.position.x / 3;
            if (rotPlayer == true)
            {
                player.transform.Rotate(Vector3.forward * rotSpeed * Time.deltaTime);
            }
        }

        if (tutor == 1)
        {
            if(Input.GetMouseButtonDown(0))
            TutorOff();
        }
    }
    void Spawn()
    {
        // The Location script on this prefab creates the player and sets player and anim, so these
        // fields are not valid before the prefab has spawned.
        curLok = Instantiate(locationPref, Vector3.zero, transform.rotation);
        if (tutor == 0)
        {
            TutorOn();
        }
    }

    #region [assistants]
    public void RestoreJump()
    {
        // Icons are indexed by the remaining count. With 2 jumps left, icon 2 turns bright again
        // and the count becomes 3, up to bonusCount[3].
        if (maxJump < bonusCount[3])
        {
            jumpImage[maxJump].color = new Color32(255, 255, 255, 255);
            maxJump++;
        }
    }
    public void SetSpeed(float spd, int cnt)
    {
        speed = spd;
        count = cnt;
    }
    #endregion
    #region [brus]
    /// <summary>
    /// Called when the hands touch a bar. Physics is switched off and the player is parented to the
    /// bar, so the bar's rotation carries the player until BrusJump or BrusOff undoes both.
    /// </summary>
    public void BrusOn(GameObject obj, float spd)
    {
        AudioControll.Instance.SoundPlay(2);
        // Gravity is restored here because super flight sets it to 0.
        player.GetComponent<Rigidbody2D>().gravityScale = 1;
        if (super == true)
        {
            super = false;
            // SuperStop, unlike SupermanOff, adds no forward push and leaves gravity to the line
            // above.
            SuperStop();
        }
        // After a fast or low bar sets count to 3 (its own catch counts it down once), the next two
        // ordinary catches keep that speed and only count down; the bar's own speed applies at 0.
        if (count <= 0)
        {
            speed = spd;
        }
        else
        {
            count--;
        }
        ShopControll.Instance.TextUp(5);
        move = false;
        player.GetComponent<Rigidbody2D>().simulated = false;
        player.transform.parent = obj.transform;
        obj.GetComponent<Brus>().RotOn(speed);
    }
    public void BrusOff()
    {
        move = true;
        player.transform.parent = null;
        player.GetComponent<Rigidbody2D>().simulated = true;
        anim.SetTrigger("fly");
    }
    #endregion
    #region [jump]
    public void FerstJump()
    {
        move = true;
        player.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        player.GetComponent<Rigidbody2D>().AddForce(new Vector2(6, 6), ForceMode2D.Impulse);
        anim.SetTrigger("fersJump");
    }
    public void BrusJump()
    {
        AudioControll.Instance.SoundPlay(4);
        move = true;
        player.transform.parent = null;
        player.GetComponent<Rigidbody2D>().simulated = true;
        // The sideways push grows with how far past the bar's x plus 1 the player hangs. At 12.5
        // against a bar at 10, xx = 1.5 and the impulse is (6, 9). Any negative value becomes
        // -0.2, a small push backward of -0.8.
        xx = player.transform.position.x - curBrus.transform.position.x - 1;
        if (xx < 0)
        {
            xx = -0.2f;
        }
        // Velocity is zeroed first so the impulse does not add to leftover motion.
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        player.GetComponent<Rigidbody2D>().AddForce(new Vector2(4 * xx, 9), ForceMode2D.Impulse);
        anim.SetTrigger("jump");
        StartCoroutine("rotatePlayer", .5f);
    }
    public void DoubleJump()
    {
        maxJump--;
        // The count is lowered before indexing, so with 3 left icon 2 is dimmed and 2 remain.
        jumpImage[maxJump].color = new Color32(255, 255, 255, 150);
        player.transform.rotation = Quaternion.identity;
        anim.SetTrigger("jump");
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        player.GetComponent<Rigidbody2D>().AddForce(new Vector2(4, 8), ForceMode2D.Impulse);
        StartCoroutine("rotatePlayer", .6f);
    }
    #endregion

    /// <summary>
    /// Clears the session. GameStart must run again to rebuild the location and player.
    /// </summary>
    public void Restart()
    {
        maxJump = bonusCount[3];
        for (int i = 0; i < maxJump; i++)
        {
            jumpImage[i].color = new Color32(255, 255, 255, 255);
        }
        count = 0;
        Distance.text = "DISTANCE: 0";
        // Moves the record marker out of view until GameStart places it again.
        recordPositoion.transform.position = new Vector2(-30, -30);
        Destroy(curLok);
        Destroy(player);
    }

    /// <summary>
    /// Starts the spin 0.2 s after a jump, keeps it going for the given time, then returns to the
    /// fly animation.
    /// </summary>
    IEnumerator rotatePlayer(float time)
    {
        yield return new WaitForSeconds(0.2f);
        rotPlayer = true;
        yield return new WaitForSeconds(time);
        rotPlayer = false;
        anim.SetTrigger("fly");
    }

    public void SupermanOn()
    {
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        player.transform.rotation = Quaternion.Euler(0, 0, -90);
        rotPlayer = false;
        anim.SetTrigger("superman");
        super = true;
        player.GetComponent<Rigidbody2D>().gravityScale = 0;
        superImage.fillAmount = 1;
        superImage.gameObject.SetActive(true);
        timerSuper = 5;
        if (tutor == 2)
        {
            TutorOn();
        }
    }
    public void SupermanOff()
    {
        super = false;
        
        anim.SetTrigger("superOff");
        superImage.gameObject.SetActive(false);
        player.GetComponent<Rigidbody2D>().gravityScale = 1;
        // Gravity comes back with a forward impulse of 8, so the player drops in an arc instead of
        // straight down.
        player.GetComponent<Rigidbody2D>().AddForce(new Vector2(8, 0), ForceMode2D.Impulse);
    }

    public void SuperStop()
    {
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        super = false;
        
        anim.SetTrigger("superOff");
        superImage.gameObject.SetActive(false);
    }

    public void Record()
    {
        recUp.SetActive(true);
        recUp.transform.position = new Vector3(player.transform.position.x, player.transform.position.y + 2, 0);
    }

    public void WinCheat()
    {
        AudioControll.Instance.LoseWin(1);
        losePanel.SetActive(true);
        AdManager.Instance.Show("win");
    }

}
