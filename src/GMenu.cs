/*
 * Singleton for the in-game menu. It plays a click sound on button actions, pauses by setting
 * Time.timeScale to 0, shows the lose or win panel with its sound, and loads scenes by build
 * index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class GMenu : MonoBehaviour
{

    public static GMenu Instance;

    public GameObject[] panel;

    public AudioSource buttonClick;
    public AudioClip click;

    public bool pause;

    public GameObject pausePanel;
    private Camera cam;
    private float screenAspect;
    private float width;
    private float heigth;

    void Awake()
    {
        Instance = this;
        // panel[3] starts hidden each time this object wakes.
        panel[3].SetActive(false);
        cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();

    }

    public void BClick()
    {
        buttonClick.PlayOneShot(click);
    }

    public void GoToMenu()
    {
        // timeScale is global and carries over into the next scene, so it is reset before leaving
        // a paused game.
        Time.timeScale = 1;
        BClick();
        Application.LoadLevel(0);
    }

    public void Pause()
    {
        pause = true;
        BClick();
        Time.timeScale = 0f;
        pausePanel.SetActive(true);
        AdManager.Instance.Show("pause");
    }

    public void PauseOff()
    {
        BClick();
        Time.timeScale = 1f;
        pausePanel.SetActive(false);
        // pause stays true for 0.2 seconds after the panel closes; timeScale is already back to 1,
        // so the wait lasts 0.2 real seconds.
        StartCoroutine("paus");
    }

    IEnumerator paus()
    {
        yield return new WaitForSeconds(0.2f);
        pause = false;
    }

    public void Replay()
    {
        Time.timeScale = 1;
        BClick();
        Application.LoadLevel(1);
    }

    public void Lose()
    {
        AudioControll.Instance.LoseWin(0);
        panel[1].SetActive(true);
        AdManager.Instance.Show("lose");
       
    }

    public void Win()
    {
        AudioControll.Instance.LoseWin(1);
        panel[2].SetActive(true);
        AdManager.Instance.Show("win");
       
    }

    public void GetMOney()
    {
        ShopControll.Instance.ChangeMoney(50000);
    }

    /// <summary>
    /// Erases all saved purchases and prices before reloading scene 1.
    /// </summary>
    public void Cleare()
    {
        PlayerPrefs.DeleteAll();
        Application.LoadLevel(1);
    }
}
