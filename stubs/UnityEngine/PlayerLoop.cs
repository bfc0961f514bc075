// Stand-in for Unity's player loop, for the host: RunFrame starts new behaviours, resumes the coroutines
// that are due and moves game time on by one fixed frame, without sleeping.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float resumeAt;
            public int frame;
        }

        private static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static int frameCount;
        private static float time;

        public static bool HasCoroutines { get { return routines.Count > 0; } }

        public static void RunFrame()
        {
            frameCount++;
            time += Time.fixedDeltaTime;
            while (unstarted.Count > 0)
            {
                var behaviour = unstarted[0];
                unstarted.RemoveAt(0);
                if (behaviour != null)
                    Send(behaviour, "Start");
            }
            foreach (var routine in routines.ToArray())
            {
                if (routine.frame < frameCount && routine.resumeAt <= time && routines.Contains(routine))
                    Step(routine);
            }
        }

        internal static void Add(MonoBehaviour behaviour)
        {
            unstarted.Add(behaviour);
            Send(behaviour, "Awake");
        }

        // As in Unity, the routine runs at once up to its first yield.
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            routines.RemoveAll(routine => ReferenceEquals(routine.owner, owner));
        }

        // Unity's messages are private methods, some of them declared on a base class.
        internal static void Send(MonoBehaviour behaviour, string message)
        {
            for (var type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    ((Action)Delegate.CreateDelegate(typeof(Action), behaviour, method))();
                    return;
                }
            }
        }

        private static void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            var wait = routine.body.Current as WaitForSeconds;
            routine.resumeAt = time + (wait == null ? 0 : wait.seconds);
            routine.frame = frameCount;
        }
    }
}
