using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace Ugly
{
    /// <summary>
    /// One call of OnEnableKostyl or OnDisableKostyl: the event runs at once, or when delayed,
    /// FramesDelay frames later through a coroutine of the behaviour that invokes it.
    /// </summary>
    [Serializable]
    public class Call
    {
        public UnityEvent call = new UnityEvent();
        public bool delayed;
        public int FramesDelay;

        public void Invoke(MonoBehaviour monoBehaviour)
        {
            if (!delayed)
            {
                call.Invoke();
            }
            else
            {
                monoBehaviour.StartCoroutine(Delay());
            }
        }

        IEnumerator Delay()
        {
            for (int i = 0; i < FramesDelay; i++)
            {
                yield return null;
            }
            call.Invoke();
        }
    }
}
