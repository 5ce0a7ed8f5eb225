/*
 * Shop button for a player skin that buys it under player<nameInt> keys, and a click on an owned
 * skin calls ChangePlayerSkin.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class BuyPlayer : MonoBehaviour
{
    public int nameInt;

    public int count;

    public int cena;
    public Text Cena;

    void Awake()
    {
        // Skin 0 is always marked as owned, so the default skin needs no purchase.
        PlayerPrefs.SetInt("player0", 1);
    }

    private void Start()
    {
        Cena.text = cena.ToString();
        count = PlayerPrefs.GetInt("player" + nameInt.ToString(), 0);
        if (count == 1)
        {
            Cena.gameObject.SetActive(false);
        }
    }

    public void Buy()
    {
        if (cena > ShopControll.Instance.money && count != 1)
        {
            ShopControll.Instance.NoMoneyOn();
        }
        // An owned skin skips this branch and falls to the else, so a click never charges twice.
        if (count == 0 && cena <= ShopControll.Instance.money)
        {
            AdManager.Instance.Show("buyitem");
            AnalyticsPack.Analytics.Instance.events.main.BuyItem(3, nameInt + 1);
            AudioControll.Instance.SoundPlay(0);
            ShopControll.Instance.ChangeMoney(cena * -1);
            count++;
            Cena.gameObject.SetActive(false);
            PlayerPrefs.SetInt("player" + nameInt.ToString(), 1);
        }
        else
        if (count == 1)
        {
            ShopControll.Instance.ChangePlayerSkin(nameInt);
        }
    }
}
