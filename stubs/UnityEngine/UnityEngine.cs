// Stand-in for the game engine that runs the scripts: plain objects and components, the magic
// methods called by name, coroutines, and a frame step (HostLoop.Frame) that the host calls.
// Nothing is rendered or played; textures and audio sources only keep their state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Comparing an object to null here is plain reference equality, unlike Unity, where a
    /// destroyed object also equals null.
    /// </summary>
    public class Object
    {
        public string name;

        /// <summary>
        /// Takes effect at the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            HostLoop.sDestroy.Add(obj);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> mComponents = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            HostLoop.sObjects.Add(this);
        }

        /// <summary>
        /// Awake and OnEnable run at once; Start runs before the component's first Update.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T() { gameObject = this, name = name };
            mComponents.Add(c);
            HostLoop.Call(c, "Awake");
            if (c is Behaviour)
            {
                HostLoop.Call(c, "OnEnable");
            }
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            return mComponents.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Calls the named method on every component of this object that has it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            // A method name that no component has does nothing here, unlike Unity, which by
            // default logs an error.
            foreach (var c in mComponents.ToList())
            {
                HostLoop.Call(c, methodName);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
    }

    public class Behaviour : Component
    {
        private bool mEnabled = true;

        public bool enabled
        {
            get { return mEnabled; }
            set
            {
                if (value != mEnabled)
                {
                    mEnabled = value;
                    HostLoop.Call(this, value ? "OnEnable" : "OnDisable");
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool mStarted;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine() { mOwner = this, mRoutine = routine };
            HostLoop.sCoroutines.Add(c);
            c.Step();
            return c;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour mOwner;
        internal IEnumerator mRoutine;
        internal float mWaitUntil;
        internal bool mDone;

        internal void Step()
        {
            if (Time.realtimeSinceStartup < mWaitUntil)
            {
                return;
            }
            mDone = !mRoutine.MoveNext();
            var wait = mRoutine.Current as WaitForSecondsRealtime;
            // Any WaitForSeconds waits in real time, ignoring the time scale; any other yielded
            // value, a nested coroutine included, resumes next frame, whereas Unity waits for a
            // nested coroutine to finish.
            mWaitUntil = Time.realtimeSinceStartup + (wait != null ? wait.mSeconds : mRoutine.Current is WaitForSeconds w ? w.mSeconds : 0);
        }
    }

    public class WaitForSeconds
    {
        internal float mSeconds;

        public WaitForSeconds(float seconds)
        {
            mSeconds = seconds;
        }
    }

    public class WaitForSecondsRealtime
    {
        internal float mSeconds;

        public WaitForSecondsRealtime(float time)
        {
            mSeconds = time;
        }
    }

    /// <summary>
    /// The host's frame step: Start and Update of every enabled behaviour, then the coroutines,
    /// then the destruction of what Destroy was called for.
    /// </summary>
    public static class HostLoop
    {
        internal static readonly List<GameObject> sObjects = new List<GameObject>();
        internal static readonly List<Object> sDestroy = new List<Object>();
        internal static readonly List<Coroutine> sCoroutines = new List<Coroutine>();

        public static void Frame()
        {
            var behaviours = sObjects.ToList().SelectMany(o => o.mComponents.ToList()).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours.Where(b => b.enabled && !b.mStarted))
            {
                b.mStarted = true;
                var routine = Call(b, "Start") as IEnumerator;
                if (routine != null)
                {
                    b.StartCoroutine(routine);
                }
            }
            foreach (var b in behaviours.Where(b => b.enabled && b.mStarted))
            {
                Call(b, "Update");
            }
            foreach (var c in sCoroutines.ToList())
            {
                c.Step();
            }
            sCoroutines.RemoveAll(c => c.mDone);
            foreach (var obj in sDestroy.ToList())
            {
                var go = obj as GameObject;
                foreach (var c in go != null ? go.mComponents.ToList() : new List<Component>() { (Component)obj })
                {
                    if (c is Behaviour b && b.enabled)
                    {
                        Call(c, "OnDisable");
                    }
                    Call(c, "OnDestroy");
                    c.gameObject.mComponents.Remove(c);
                    sCoroutines.RemoveAll(r => r.mOwner == c);
                }
                sObjects.Remove(go);
            }
            sDestroy.Clear();
        }

        /// <summary>
        /// Ends the scene: every object is destroyed.
        /// </summary>
        public static void Clear()
        {
            sDestroy.AddRange(sObjects);
            Frame();
        }

        /// <summary>
        /// Runs frames until the condition holds or the time is up; false if it timed out.
        /// </summary>
        public static bool RunUntil(Func<bool> condition, float seconds)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                if (clock.Elapsed.TotalSeconds > seconds)
                {
                    return false;
                }
                Frame();
                System.Threading.Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// Calls a parameterless method by name, as the engine calls its magic methods.
        /// </summary>
        internal static object Call(object target, string method)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    try
                    {
                        return m.Invoke(target, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        Debug.LogError(e.InnerException);
                        return null;
                    }
                }
            }
            return null;
        }
    }

    public static class Time
    {
        private static readonly Stopwatch sClock = Stopwatch.StartNew();

        public static float realtimeSinceStartup
        {
            get { return (float)sClock.Elapsed.TotalSeconds; }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            // Newtonsoft also fills properties and dictionaries, which Unity's JsonUtility skips.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
        }
    }

    public enum TextureFormat
    {
        RGBA32 = 4
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        private byte[] mData;

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            // Format and mipChain are ignored, so there are always 4 bytes per pixel, unlike
            // Unity, which sizes the data by format.
            mData = new byte[width * height * 4];
        }

        public void LoadRawTextureData(byte[] data)
        {
            // Data of any length is kept, unlike Unity, which reports an error when the data is
            // too short for the texture.
            mData = (byte[])data.Clone();
        }

        public byte[] GetRawTextureData()
        {
            // The stored array itself is returned, so writes to it change the texture; Unity
            // returns a copy.
            return mData;
        }

        public void Apply()
        {
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}

namespace UnityEngine.UI
{
    public class RawImage : Behaviour
    {
        public Texture texture;
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }
}
