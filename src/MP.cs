using UnityEngine;

/// <summary>
/// Creates the music object only when none tagged "sound" exists, so returning to a scene does not
/// start a second copy.
/// </summary>
public class MP : MonoBehaviour
{
    public GameObject[] pref;
    void Awake()
    {
        if (GameObject.FindGameObjectWithTag("sound") == null)//ищем тег sound
        {
            Instantiate(pref[0]);//если музыки нет, создаём
        }
    }
}
