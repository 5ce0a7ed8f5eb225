/*
 * When the object is enabled, invokes every entry of calls and passes this component.
 */
using UnityEngine;
using UnityEngine.Events;


public class OnEnableKostyl : MonoBehaviour
{
    private MonoBehaviour monoBehaviour;

    public Ugly.Call[] calls = new[]
     {
        new Ugly.Call {
        delayed = false, FramesDelay = 1
        },
    };

    private void Awake()
    {
        // Awake runs before the first OnEnable, so this reference is already set when the calls
        // first fire.
        monoBehaviour = this;
    }

    private void OnEnable()
    {
        for (int i = 0; i < calls.Length; i++)
        {
            calls[i].Invoke(monoBehaviour);
        }
    }

}
