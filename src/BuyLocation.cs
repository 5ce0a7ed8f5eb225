/*
 * Shop button for a level location. The first click with enough money buys it and saves
 * level<nameInt> as 1; later clicks on an owned location select it through ChangeLevelSkin.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class BuyLocation : MonoBehaviour
{
    public int nameInt;

    public int count;

    public int cena;
    public Text Cena;

    public bool open;

    void Awake()
    {
        // Marks location 0 as owned; Awake runs before Start, so that location's Start reads 1 and
        // shows it as open.
        PlayerPrefs.SetInt("level0", 1);
    }

    private void Start()
    {
        // The price shown comes from the inspector and is not saved.
        Cena.text = cena.ToString();
        count = PlayerPrefs.GetInt("level" + nameInt.ToString(), 0);
        if (count == 1)
        {
            Cena.gameObject.SetActive(false);
            open = true;
        }
    }

    public void Buy()
    {
        if (cena > ShopControll.Instance.money && count != 1)
        {
            ShopControll.Instance.NoMoneyOn();
        }
        if (count == 0 && cena <= ShopControll.Instance.money)
        {
            AdManager.Instance.Show("buyitem");
            AnalyticsPack.Analytics.Instance.events.main.BuyItem(2, nameInt + 1);
            AudioControll.Instance.SoundPlay(0);
            ShopControll.Instance.ChangeMoney(cena * -1);
            count++;
            Cena.gameObject.SetActive(false);
            PlayerPrefs.SetInt("level" + nameInt.ToString(), 1);
            open = true;
        }
        else
        if (count == 1)
        {
            ShopControll.Instance.ChangeLevelSkin(nameInt);
        }

    }
}
