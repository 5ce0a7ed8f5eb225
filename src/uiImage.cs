using UnityEngine;

public class uiImage : MonoBehaviour {

    /// <summary>
    /// Index 0 is the Russian image; index 1 is used for every other system language.
    /// </summary>
    public Sprite[] sprite;//доб в инспектор с рус и с др яз
    void Awake () {
        if (Application.systemLanguage == SystemLanguage.Russian)//если русский язык доб. рус
        {
            gameObject.GetComponent<UnityEngine.UI.Image>().sprite = sprite[0];
        }
        else//другой язык
        {
            gameObject.GetComponent<UnityEngine.UI.Image>().sprite = sprite[1];
        }
	}
}
