/*
 * Singleton that plays clips by index: SoundPlay puts a soundClip on the first AudioSource and
 * LoseWin puts a loseWin clip on the second, so both can sound together.
 */
using UnityEngine;

public class AudioControll : MonoBehaviour
{

    public static AudioControll Instance;

    public AudioSource[] source;
    public AudioClip[] soundClip;
    public AudioClip[] loseWin;

    bool play;


    void Awake()
    {
        Instance = this;
    }

    public void SoundPlay(int i)
    {
        source[0].clip = soundClip[i];
        source[0].Play();
    }

    public void LoseWin(int i)
    {
        source[1].clip = loseWin[i];
        source[1].Play();
    }

}
