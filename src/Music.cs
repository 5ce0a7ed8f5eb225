/*
 * Starts its AudioSource once and keeps this object across scene loads.
 */
using UnityEngine;

public class Music : MonoBehaviour
{
    void Start()
    {
        gameObject.GetComponent<AudioSource>().Play();//запуск звука
        DontDestroyOnLoad(gameObject);
    }
}
