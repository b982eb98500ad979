// Stand-in for the engine's own loop, which Unity runs and no registry serves (not Unity API): frames of 0.02 s.
// Each frame, on active objects only: Start of each behaviour not yet started, then Update, then coroutines whose
// wait is over, then tweens, then physics with drag and trigger spheres that call OnTriggerEnter.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static int frame;

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wake;
        }

        private class Tween
        {
            public float start;
            public float duration;
            public Action<float> apply;
        }

        private static List<Routine> routines = new List<Routine>();
        private static List<Tween> tweens = new List<Tween>();
        private static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // Calls a message such as Awake, Start, Update or OnTriggerEnter, private or not; what it throws is printed
        public static void Send(Component target, string message, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("[exception] " + e.InnerException);
            }
        }

        // Runs the routine at once up to its first yield, as Unity does
        public static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            if (Step(routine))
            {
                routines.Add(routine);
            }
        }

        private static bool Step(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("[exception] " + e);
                return false;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.wake = Time.time + (wait != null ? wait.seconds : Time.deltaTime);
            return true;
        }

        public static void AddTween(float duration, Action<float> apply)
        {
            tweens.Add(new Tween { start = Time.time, duration = duration, apply = apply });
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
        }

        public static void Frame()
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => started.Add(b)))
            {
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                Send(behaviour, "Update");
            }
            foreach (Routine routine in routines.ToList())
            {
                // A routine whose object is inactive is only skipped here and resumes when the
                // object is active again, while Unity stops the coroutines of a deactivated object
                // for good.
                if (routine.owner.gameObject.activeSelf && routine.wake <= Time.time + 0.001f && !Step(routine))
                {
                    routines.Remove(routine);
                }
            }
            foreach (Tween tween in tweens.ToList())
            {
                float done = Math.Min(1, (Time.time - tween.start) / tween.duration);
                tween.apply(done);
                if (done >= 1)
                {
                    tweens.Remove(tween);
                }
            }
            // Movement, drag and triggers run after Update and the coroutines here, while Unity
            // steps physics and sends trigger messages before Update; no gravity is applied,
            // unlike a Unity Rigidbody, which uses gravity by default; and OnTriggerEnter goes
            // only to the moving body's behaviours, not also to the trigger's object as in Unity.
            foreach (GameObject body in objects.Where(o => o.activeSelf && o.GetComponent<Rigidbody>() != null).ToList())
            {
                Rigidbody rigidbody = body.GetComponent<Rigidbody>();
                if (rigidbody.isKinematic)
                {
                    continue;
                }
                body.transform.position = body.transform.position + rigidbody.velocity * Time.deltaTime;
                rigidbody.velocity = rigidbody.velocity * Math.Max(0, 1 - rigidbody.drag * Time.deltaTime);

                SphereCollider own = body.GetComponent<SphereCollider>();
                foreach (SphereCollider trigger in objects.Where(o => o.activeSelf && o != body).Select(o => o.GetComponent<SphereCollider>()).Where(c => c != null && c.enabled && c.isTrigger).ToList())
                {
                    if (own == null || !own.enabled || own.isTrigger || Vector3.Distance(body.transform.position, trigger.transform.position) >= own.radius + trigger.radius)
                    {
                        touching.Remove((own, trigger));
                    }
                    else if (touching.Add((own, trigger)))
                    {
                        foreach (MonoBehaviour behaviour in body.components.OfType<MonoBehaviour>().ToList())
                        {
                            Send(behaviour, "OnTriggerEnter", trigger);
                        }
                    }
                }
            }
            frame++;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
            {
                Frame();
            }
        }

        // Empties the scene, the clock, PlayerPrefs and the services' records
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            tweens.Clear();
            started.Clear();
            touching.Clear();
            frame = 0;
            PlayerPrefs.prefs.Clear();
            Social.reported.Clear();
            Social.localUser.authenticated = false;
            Advertisement.initialized = false;
            Application.platform = RuntimePlatform.Android;
        }
    }
}
