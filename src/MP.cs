using UnityEngine;

/// <summary>
/// Creates the music object only when none tagged "sound" exists, so returning to a scene does not
/// start a second copy.
/// </summary>
public class MP : MonoBehaviour
{
    public GameObject[] pref;
    GameObject mus;
    void Awake()
    {
        mus = GameObject.FindGameObjectWithTag("sound");//ищем тег sound
        if (mus == null)
        {
            Instantiate(pref[0]);//если музыки нет, создаём
        }
    }
}
