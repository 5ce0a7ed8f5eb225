// Stand-in for Unity's rendering, sound and UI components: they keep what the scripts set on them
// (sprite, colour, text, fill) and draw nothing; playing a sound prints the clip's name.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() => Console.WriteLine("Sound: " + clip?.name);
        public void PlayOneShot(AudioClip oneShot) => Console.WriteLine("Sound: " + oneShot?.name);
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name) { }
    }

    public class Camera : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Outline : Behaviour { }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent
    {
        UnityAction[] listeners = new UnityAction[0];
        public void AddListener(UnityAction call) => listeners = listeners.Append(call).ToArray();
        public void Invoke() { foreach (UnityAction call in listeners) call(); }
    }
}
