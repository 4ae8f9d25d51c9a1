// Stand-in for Unity's MonoBehaviour: not the real library.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal readonly Messages.Table messages;
        internal bool awoken;
        internal bool started;
        internal bool enabledActive;

        public MonoBehaviour()
        {
            messages = Messages.For(GetType());
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (destroyed || !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return Coroutine.Start(this, routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Coroutine.Stop(this, routine, null);
        }

        public void StopCoroutine(Coroutine routine)
        {
            Coroutine.Stop(this, null, routine);
        }

        public void StopAllCoroutines()
        {
            Coroutine.Stop(this, null, null);
        }

        public void Invoke(string methodName, float time)
        {
            Invokes.Add(this, methodName, time, 0f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            if (repeatRate <= 0.00001f)
            {
                Debug.LogError("Invoke repeat rate has to be larger than 0.00001F)");
                return;
            }
            Invokes.Add(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            Invokes.Cancel(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            Invokes.Cancel(this, methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                Messages.Call(this, messages.Awake);
            }
            if (enabled && !enabledActive && !destroyed && gameObject.activeInHierarchy)
            {
                enabledActive = true;
                Messages.Call(this, messages.OnEnable);
            }
        }

        internal void Deactivate()
        {
            if (enabledActive)
            {
                enabledActive = false;
                Messages.Call(this, messages.OnDisable);
            }
            Coroutine.Stop(this, null, null);
        }

        internal override void EnabledChanged()
        {
            if (!awoken || destroyed || !gameObject.activeInHierarchy)
            {
                return;
            }
            if (enabled && !enabledActive)
            {
                enabledActive = true;
                Messages.Call(this, messages.OnEnable);
            }
            else if (!enabled && enabledActive)
            {
                enabledActive = false;
                Messages.Call(this, messages.OnDisable);
            }
        }
    }
}
