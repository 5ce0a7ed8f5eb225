/*
 * Main-menu controller reachable through Instance: it plays the click sound, toggles the license
 * panel and loads scene 1. Awake registers LoadOff as a load listener and OnDestroy removes it, so
 * panels[7] is hidden when that notification arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
    #region singletone
    public static Menu Instance;
    #endregion singletone

    public AudioSource buttonClick;
    public AudioClip click;

    public GameObject[] panels;//напр
    public GameObject[] shopButton;//kn магазин
    public int money;//деньги
    public Text[] Money;//деньги

    public GameObject[] Levels;//все лвл

    int lvl;//какой лвл
    public GameObject[] colorOn;//выключеные объекты при постріенні

    public GameObject[] dopButton;//выключить на ggk

    private void Awake()
    {
        Instance = this;//Синглтон
        WFaiUD5114M9004Y3887ItWzsZOIGyX.AddOnLoadListener(LoadOff);
    }

    /// <summary>
    /// The flag is ignored; any notification hides the panel.
    /// </summary>
    void LoadOff(bool off) {
        panels[7].SetActive(false);//выкл ловку
    }

    void OnDestroy()
    {
        WFaiUD5114M9004Y3887ItWzsZOIGyX.RemoveOnLoadListener(LoadOff);
    }

    void Start()
    {
    }
    public void BClick() {
        buttonClick.PlayOneShot(click);
    }
    public void License()//лицензия
    {
        BClick();
        // Swaps panels[0] and panels[1], based on whether panels[1] is currently active.
        if (!panels[1].active)
        {
            panels[0].SetActive(false);
            panels[1].SetActive(true);
        }
        else
        {
            panels[1].SetActive(false);
            panels[0].SetActive(true);
        }
    }
    public void PlayLevel()//пуск другой сцены
    {
        Application.LoadLevel(1);
    }
}
