using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Menu and shop state; the shop panel, selected difficulty, boosters, records and skins are loaded
/// from PlayerPrefs in Awake and written back whenever they change.
/// </summary>
public class ShopControll : MonoBehaviour
{
    #region singletone
    public static ShopControll Instance;
    #endregion singletone

    public int money;//деньги
    public Text Money;//деньги
    int curPanel;
    public GameObject[] panels;//напр

    public Image[] buttonsImage;//кнопки в магазине
    public int[] records;//разные records
    public GameObject[] slojnostObj;//кнопки

    public int slojnostInt;//какой слож


    public GameObject[] shopPanel;//panels
    int shopInt;//какая панель магазина

    public int[] busterInt;//количество бустеров

    public int levelSkinInt;//какой уровень
    public GameObject[] buttonLevel;//кнопки
    public Image[] Back;//задники
    public Sprite[] backSprite;//картинки задников

    public int playerSkinInt;//какой скин
    public GameObject[] buttonPlayer;//кнопки

    public GameObject textUp;//всплывающий текст

    public int finalMoney;//за сколько умер

    public float animationSpeed;//скорость анимации
    public int animValue;//сколько будет добавлятся в цикле
    public Text[] finalMoneys;//деньги в конце 0-колич денег, 1-все деньги

    private void Awake()
    {
        // Set in Awake so other scripts can reach Instance from their Start, as Slojnost does when
        // reading records.
        Instance = this;//Синглтон
        
        money = PlayerPrefs.GetInt("money", 0);//узнаём колич бабла
        Money.text = money.ToString();//выводим

        slojnostInt = PlayerPrefs.GetInt("slojInt", 0);//вытягивем с какой сложн мы остановились
        // The saved index must be within slojnostObj, or this throws before the rest of the state
        // loads.
        slojnostObj[slojnostInt].GetComponent<Outline>().enabled = true;//вкл обводку

        // shopInt is 0 here, so the first shop tab starts highlighted.
        buttonsImage[shopInt].color = new Color32(200, 200, 200, 200);//тёмный цвет кнопки shop default

        for (int i = 0; i < 4; i++)//бустеры
        {
            // Booster 3 starts with 2 when nothing is saved; the others start with 0.
            if (i == 3)//расчитаем магнит
            {
                busterInt[3] = PlayerPrefs.GetInt("buster" + i, 2);
            }
            else
            {
                busterInt[i] = PlayerPrefs.GetInt("buster" + i, 0);
            }
        }
        for (int i = 0; i < records.Length; i++)//все рекорды
        {
            records[i] = PlayerPrefs.GetInt("record" + i, 0);
        }

        levelSkinInt = PlayerPrefs.GetInt("levelSkin", 0);//вытянем скин который ыбыл включен
        // levelSkinInt already equals the saved value, so the outline switched off and on inside
        // is the same button's.
        ChangeLevelSkin(levelSkinInt);//и вызовем
        // Also enabled inside ChangeLevelSkin, so this line does not change the result.
        buttonLevel[levelSkinInt].GetComponent<Outline>().enabled = true;//вк обводку

        playerSkinInt = PlayerPrefs.GetInt("playerSkin", 0);//вытянем скин игрока
        ChangePlayerSkin(playerSkinInt);//и вызовем
    }

    private void Start()
    {
    }
    void Update()
    {
    }

    /// <summary>
    /// Negative values spend coins; there is no lower-bound check, so the balance can go below
    /// zero.
    /// </summary>
    public void ChangeMoney(int amount) {//преобр деньги
        this.money += amount;
        Money.text = this.money.ToString();

        PlayerPrefs.SetInt("money", money);
    }

    public void ChanjeSlojnost(int i)//смена слож
    {
        // Locked difficulties are ignored, with no click sound and no change.
        if (slojnostObj[i].GetComponent<Slojnost>().open) {
            GMenu.Instance.BClick();
            slojnostObj[slojnostInt].GetComponent<Outline>().enabled = false;//откл обводку

            this.slojnostInt = i;

            slojnostObj[this.slojnostInt].GetComponent<Outline>().enabled = true;//вкл обводку

            PlayerPrefs.SetInt("slojInt", slojnostInt);
        }
    }

    public void ShopOn()//вкл шоп панельку
    {
        GMenu.Instance.BClick();
        panels[0].SetActive(false);
        panels[1].SetActive(true);
    }
    /// <summary>
    /// Writing 1000 into every record unlocks each difficulty whose required record is 1000 or
    /// less, then reloads scene 1 so Slojnost reads the new values.
    /// </summary>
    public void OpenAllLevel()//открыть все уровни при покупки всего
    {
        for (int i = 0; i < records.Length; i++)//все рекорды
        {
            PlayerPrefs.SetInt("record" + i, 1000);
        }
        Application.LoadLevel(1);
    }
    public void ChanjePanelShop(int i)
    {
        GMenu.Instance.BClick();
        // The old tab is reset before shopInt changes; doing it in the other order would leave two
        // tabs highlighted.
        buttonsImage[shopInt].color = new Color32(255,255,255,255);//светлый цвет хонки
        shopPanel[shopInt].SetActive(false);//выкл панельку которую

        this.shopInt = i;
        buttonsImage[shopInt].color = new Color32(200, 200, 200, 200);//темный цвет кнопки shop default
        shopPanel[shopInt].SetActive(true);//вкл панельку которую
    }

    public void BackToSlojnist() {//в предыдущее меню
        GMenu.Instance.BClick();

        panels[0].SetActive(true);
        panels[1].SetActive(false);
    }

    public void PlayGame()//начать игру
    {
        GMenu.Instance.BClick();
        panels[1].SetActive(false);//откл панель 
        panels[2].SetActive(true);//вкл панель
        panels[3].SetActive(false);
        //запуск игроков
        GameControll.Instance.GameStart();//зап скрипт
    }

    public void ChangeBuster(int i)//покупка бустера
    {
        busterInt[i]++;
        PlayerPrefs.SetInt("buster" + i, busterInt[i]);
    }

    public void ChangeLevelSkin(int i)//смена скина
    {
        // Clears the outline of the previous skin before the index is overwritten.
        buttonLevel[levelSkinInt].GetComponent<Outline>().enabled = false;
        levelSkinInt = i;//запоминаем
        Back[0].sprite = backSprite[i];//ставим на задний план
        Back[1].sprite = backSprite[i];//ставим на задний план2

        PlayerPrefs.SetInt("levelSkin", i);//запоминаем в плеере
        buttonLevel[levelSkinInt].GetComponent<Outline>().enabled = true;
    }
    public void ChangePlayerSkin(int i) {
        buttonPlayer[playerSkinInt].GetComponent<Outline>().enabled = false;
        playerSkinInt = i;//запоминаем
        PlayerPrefs.SetInt("playerSkin", i);//запоминаем в плеере
        buttonPlayer[playerSkinInt].GetComponent<Outline>().enabled = true;
    }

    public void Restart()//Нажали на перезапустить
    {
        GameControll.Instance.Restart();
        panels[5].SetActive(false);
        panels[4].SetActive(false);
        panels[2].SetActive(true);//вкл панель
        
        // finalMoney collects the coins for one run through TextUp, so it must start at 0 on every
        // restart. A count-up still running would add only that 0, so money first takes the total
        // that Lose saved.
        money = PlayerPrefs.GetInt("money", money);
        finalMoney = 0;//обнулим

        GameControll.Instance.GameStart();
    }

    public void TextUp(int amount)//показать всплывающий текст
    {
        textUp.SetActive(false);
        textUp.GetComponent<texUP>().money=amount;//сколько очков отдать
        textUp.SetActive(true);
        // Coins picked up during a run are not added to money until the run ends.
        finalMoney += amount;//чтобы контролировать финальные очки
    }

    public void Lose()//проиграли!!!!!
    {
        EZDixaceA2058AYz91197559env.Instance.Show("lose");//покаать рекламу

        StartCoroutine("EndFerst");//вкл корутиус

        // The total is saved at once, while money itself is only raised later inside EndScore once
        // the count-up finishes.
        PlayerPrefs.SetInt("money", money+finalMoney);//сохраним деньги которые фиксировали во время игрока
    }

    /// <summary>
    /// Waits one real-time second, unaffected by timeScale, before swapping to the lose panel and
    /// starting the count-up.
    /// </summary>
    IEnumerator EndFerst() {
        yield return new WaitForSecondsRealtime(1);
        StartCoroutine("EndScore",0);
        panels[2].SetActive(false);//откл panel
        panels[4].SetActive(true);//вкл panel
        AudioControll.Instance.SoundPlay(5);//вкл звук
    }

    /// <summary>
    /// Counts the run's coins up in steps of animValue, one step every animationSpeed real seconds.
    /// Each step starts a new coroutine. For example, finalMoney 25 with animValue 10 shows 0, 10,
    /// 20, 30, then settles on 25. animValue must be positive, or the count never ends.
    /// </summary>
    IEnumerator EndScore(int value)//отсчет очкоф
    {
        finalMoneys[0].text = value.ToString();
        finalMoneys[1].text = money.ToString();

        yield return new WaitForSecondsRealtime(animationSpeed);//скорость отсчета

        if (value < finalMoney) {
            value += animValue;
            finalMoneys[0].text = value.ToString();
            StartCoroutine(EndScore(value));
        }
        else
        {
            value = finalMoney;
            finalMoneys[0].text = value.ToString();
            // Starts from the old balance before it is raised, so AllScoreAnimation counts from
            // the old total to the new one.
            StartCoroutine(AllScoreAnimation(money));
            money += finalMoney;
            StopCoroutine("EndScore");
        }
    }
    /// <summary>
    /// Counts the shown total up to money by animValue and then snaps to the exact value.
    /// </summary>
    IEnumerator AllScoreAnimation(int value)
    {
        finalMoneys[1].text = value.ToString();
        yield return new WaitForSecondsRealtime(animationSpeed);//скорость отсчета

        if (value < money)
        {
            value += animValue;
            StartCoroutine(AllScoreAnimation(value));
        }
        else
        {
            value = money;
            finalMoneys[1].text = value.ToString();
            StopCoroutine("AllScoreAnimation");
        }
    }

    public void NoMoneyOn()
    {
        panels[6].SetActive(true);
    }
    public void NoMoneyOff()
    {
        panels[6].SetActive(false);
    }

    void OnEnable()
    {
        // Coins and the unlock-all event arrive from outside while this object is enabled;
        // unsubscribed in OnDisable so no handler stays on a destroyed object.
        FvSuLVM5526F9191FBLDbq7788GYaW.OnAddMoney += ChangeMoney;
        FvSuLVM5526F9191FBLDbq7788GYaW.OnWinLevel += OpenAllLevel;
    }
    void OnDisable()
    {
        FvSuLVM5526F9191FBLDbq7788GYaW.OnAddMoney -= ChangeMoney;
        FvSuLVM5526F9191FBLDbq7788GYaW.OnWinLevel -= OpenAllLevel;
    }
}
