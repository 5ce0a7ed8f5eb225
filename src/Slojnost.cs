/*
 * Unlocks a difficulty button from saved records: it shows this slot's best score and, if the
 * previous slot's record reaches nideRecord, hides the lock, brightens the background and sets
 * open, which ShopControll.ChanjeSlojnost checks.
 */
using UnityEngine;
using UnityEngine.UI;

public class Slojnost : MonoBehaviour
{
    public GameObject close;//закрыт
    public Image colors;//фон докрасить
    public int i;//какой
    public int curRecord;//record 1ого до

    public int nideRecord;//нужен record 1ого

    public Text bestScore;//куда вывести

    public bool open;//открыт
    void Start()
    {
        int previousRecord = 0;

        bestScore.text = "BEST SCORE: " + ShopControll.Instance.records[i] + " m";

        // For slot 0 the previous record stays 0, so it opens only when nideRecord is 0 or less.
        if (i > 0)
        {
            previousRecord = ShopControll.Instance.records[i - 1];
        }
        curRecord = ShopControll.Instance.records[i];

        if (previousRecord >= nideRecord)
        {
            close.SetActive(false);
            colors.color = new Color32(255, 255, 255, 255);
            open = true;
        }
    }

    void Update()
    {
        
    }
}
