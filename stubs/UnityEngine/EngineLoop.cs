// Stand-in for Unity's player loop, driven by the host (EngineLoop is stand-in only): not the real library.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public static float FrameLength = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static bool inFrame;

        public static void Frame(float deltaTime)
        {
            inFrame = true;
            try
            {
                Time.Advance(deltaTime);
                while (Time.BeginFixedStep())
                {
                    try
                    {
                        CallAll(table => table.FixedUpdate);
                        Physics2D.Simulate(Time.fixedDeltaTime);
                        Coroutine.ResumeFixedUpdate();
                    }
                    finally
                    {
                        Time.EndFixedStep();
                    }
                }
                // Start runs here, after the fixed steps, so a new behaviour gets no FixedUpdate
                // in its first frame, whereas Unity calls Start before that frame's FixedUpdate.
                for (int i = 0; i < behaviours.Count; i++)
                {
                    MonoBehaviour behaviour = behaviours[i];
                    if (behaviour.enabledActive && !behaviour.started)
                    {
                        behaviour.started = true;
                        Messages.Call(behaviour, behaviour.messages.Start);
                    }
                }
                CallAll(table => table.Update);
                Invokes.RunDue();
                Coroutine.ResumeFrame();
                CallAll(table => table.LateUpdate);
                Coroutine.ResumeEndOfFrame();
                Object.DestroyDue();
                objects.RemoveAll(go => go.destroyed);
                behaviours.RemoveAll(behaviour => behaviour.destroyed);
                Coroutine.Forget();
            }
            finally
            {
                inFrame = false;
            }
            SceneManager.LoadPending();
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameLength - 1e-4);
            for (int i = 0; i < frames; i++)
            {
                Frame(FrameLength);
            }
        }

        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed && go.transform.parent == null)
                {
                    go.DestroyTree();
                }
            }
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed)
                {
                    go.DestroyTree();
                }
            }
            objects.Clear();
            behaviours.Clear();
            Coroutine.Clear();
            Invokes.Clear();
            Object.ClearPending();
            SceneManager.Reset();
            Time.Reset();
            inFrame = false;
        }

        private static void CallAll(Func<Messages.Table, MethodInfo> message)
        {
            for (int i = 0; i < behaviours.Count; i++)
            {
                MonoBehaviour behaviour = behaviours[i];
                if (behaviour.enabledActive && behaviour.started)
                {
                    Messages.Call(behaviour, message(behaviour.messages));
                }
            }
        }
    }
}
