/*
 * One-time shop item that removes itself once bought; ownership is saved under a key made from the
 * name field plus the GameObject's name.
 */
using UnityEngine;
using UnityEngine.UI;

public class bayElement : MonoBehaviour
{

    public GameObject[] elements;

    public Text Cena;
    public int cena;

    /// <summary>
    /// This field hides the inherited name property, so the object's own name is read through
    /// gameObject.name.
    /// </summary>
    public string name;
    
    void Awake()
    {
        if (PlayerPrefs.GetInt(name + gameObject.name, 0) == 1)
        {
            Destroy(gameObject);
        }
        Cena.text = cena.ToString();
    }

    public void Bay()
    {
        if (cena > ShopControll.Instance.money)
        {
            ShopControll.Instance.NoMoneyOn();
        }
        else
        {
            ShopControll.Instance.ChangeMoney(cena * -1);
            PlayerPrefs.SetInt(name + gameObject.name, 1);
            Destroy(gameObject);
        }
    }
}
