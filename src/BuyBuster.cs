/*
 * Shop button for a booster upgrade with three levels. The owned level count and the current price
 * are saved in PlayerPrefs under keys ending in nameInt, and each purchase fills the next buyImage
 * slot green.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class BuyBuster : MonoBehaviour
{
    public int nameInt;

    public int count;

    public Image[] buyImage;
    public Sprite buyGreen;

    public int cena;
    public Text Cena;

    private void Awake()
    {
        // The price starts at 100 and rises by 200 with each purchase, so the levels cost 100, 300
        // and 500.
        cena = PlayerPrefs.GetInt("cenaBuster" + nameInt.ToString(), 100);
        Cena.text = cena.ToString();
        count = PlayerPrefs.GetInt("Buster" + nameInt.ToString(), 0);
        if (count == 3)
        {
            Cena.gameObject.SetActive(false);
        }
        for (int i = 0; i < count; i++)
        {
            buyImage[i].sprite = buyGreen;
        }
    }

    public void Buy()
    {
        // This check and the next have opposite price conditions, so at most one runs per click;
        // once three levels are owned, neither runs.
        if (cena > ShopControll.Instance.money && count < 3)
        {
            ShopControll.Instance.NoMoneyOn(); 
        }    
        if (cena <= ShopControll.Instance.money && count < 3)
        {
            AdManager.Instance.Show("upgrade");
            AnalyticsPack.Analytics.Instance.events.main.BuyItem(1, nameInt + 1);
            AudioControll.Instance.SoundPlay(0);
            // Passes the negated price, so the money is spent.
            ShopControll.Instance.ChangeMoney(cena * -1);
            buyImage[count].sprite = buyGreen;
            count++;
            if (count == 3)
            {
                Cena.gameObject.SetActive(false);
            }
            PlayerPrefs.SetInt("Buster" + nameInt.ToString(), count);
            ShopControll.Instance.ChangeBuster(nameInt);
            cena += 200;
            Cena.text = cena.ToString();
            PlayerPrefs.SetInt("cenaBuster" + nameInt.ToString(), cena);
        }

    }
}
