// STAND-IN FOR THE UNITY ENGINE, WHICH IS NOT REBUILT HERE
// Only the members that the game's scripts, the example and the tests call, each doing its plain
// work. No frame loop and no rendering: a sound is a printed line. Objects made with new GameObject
// are what the host loads (scene objects and prefab assets); only Instantiate puts one in the scene
// list that FindGameObjectsWithTag searches and LoadLevel empties.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject From = (GameObject)original;
            // The clone keeps the original's name and the rotation argument is ignored. Unity, by
            // contrast, appends "(Clone)" to the name and applies the rotation.
            GameObject GO = new GameObject(From.name) { tag = From.tag };
            foreach (Component C in From.Components)
            {
                Component Copy = (Component)C.MemberwiseClone();
                Copy.gameObject = GO;
                GO.Components.Add(Copy);
            }
            GO.transform.position = position;
            GameObject.Scene.Add(GO);
            return GO;
        }

        public static void Destroy(Object obj)
        {
            // Here the object leaves the scene list at once, whereas Unity destroys it only after
            // the current Update loop.
            GameObject.Scene.Remove((GameObject)obj);
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> Scene = new List<GameObject>();
        internal List<Component> Components = new List<Component>();
        public string tag;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T C = new T { gameObject = this };
            Components.Add(C);
            return C;
        }

        public T GetComponent<T>() where T : Component
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array here, unlike Unity, which throws.
            return Scene.FindAll(GO => GO.tag == tag).ToArray();
        }

        // Calls the method, private ones too, on each component that has it, as Unity calls Start.
        public void SendMessage(string methodName)
        {
            foreach (Component C in Components.ToArray())
            {
                MethodInfo M = C.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (M != null)
                {
                    M.Invoke(C, null);
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
    }

    public struct Vector3
    {
        public static readonly Vector3 zero = new Vector3(0, 0, 0);
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x; this.y = y; this.z = z;
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public struct Quaternion
    {
        public static readonly Quaternion identity = new Quaternion();
    }

    public static class Application
    {
        public static int loadedLevel { get; private set; }

        public static void LoadLevel(int index)
        {
            GameObject.Scene.Clear();
            loadedLevel = index;
        }
    }

    // Kept as key=value lines in one text file beside the built program, read on first use and
    // written on each SetInt.
    public static class PlayerPrefs
    {
        static readonly string FilePath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, int> Values;

        static Dictionary<string, int> Load()
        {
            if (Values == null)
            {
                Values = new Dictionary<string, int>();
                foreach (string Line in File.Exists(FilePath) ? File.ReadAllLines(FilePath) : new string[0])
                {
                    string[] KeyValue = Line.Split('=');
                    Values[KeyValue[0].Trim()] = int.Parse(KeyValue[1]);
                }
            }
            return Values;
        }

        public static int GetInt(string key, int defaultValue)
        {
            int Value;
            return Load().TryGetValue(key, out Value) ? Value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Load()[key] = value;
            File.WriteAllLines(FilePath, Values.Select(KeyValue => KeyValue.Key + "=" + KeyValue.Value));
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine("AudioSource plays " + clip.name);
        }

        public void Stop()
        {
            Console.WriteLine("AudioSource stops");
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Console.WriteLine("Plays " + clip.name + " at " + position);
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Here it is a single camera object that is never in the scene list and stays at the
        /// origin. Unity instead returns the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get; } = new GameObject("Main Camera").AddComponent<Camera>();
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
