// Engine stand-in: Unity is not to be had here. The frame loop, messages, coroutines and prefab loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();

        // One frame: time moves on 1/30 s, behaviours update, coroutines resume.
        public static void Frame()
        {
            Time.frameCount++;
            foreach (Component c in objects.SelectMany(o => o.components).ToArray())
            {
                // Start is never sent here, unlike Unity, which calls it before a behaviour's
                // first Update.
                if (c is Behaviour b && b.enabled && !c.destroyed && c.gameObject.activeInHierarchy) { Send(c, "Update"); }
            }
            foreach (var c in coroutines.ToArray())
            {
                if (c.owner.destroyed || !(c.routine.Current is WaitForSeconds w && Time.time < w.until) && !c.routine.MoveNext()) { coroutines.Remove(c); }
            }
        }

        public static void Reset()
        {
            foreach (GameObject obj in objects.ToArray()) { Object.Destroy(obj); }
            coroutines.Clear();
            Time.frameCount = 0;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) { coroutines.Add((owner, routine)); }
        }

        internal static void Send(Component c, string message)
        {
            c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(c, null);
        }

        // One line an object, two spaces a level: "name Component ... field=object".
        internal static GameObject Build(string text)
        {
            var made = new List<(GameObject obj, string[] words)>();
            var levels = new List<Transform>();
            foreach (string line in text.TrimEnd().Split('\n'))
            {
                string[] words = line.Trim().Split(' ');
                int depth = (line.Length - line.TrimStart().Length) / 2;
                GameObject obj = new GameObject(words[0].TrimStart('-'));
                levels.RemoveRange(depth, levels.Count - depth);
                if (depth > 0) { obj.transform.SetParent(levels[depth - 1]); }
                levels.Add(obj.transform);
                obj.SetActive(words[0][0] != '-');
                foreach (string word in words.Skip(1).Where(w => !w.Contains('=')))
                {
                    obj.AddComponent(typeof(Engine).Assembly.GetType(word) ?? typeof(Engine).Assembly.GetType("UnityEngine." + word));
                }
                made.Add((obj, words));
            }
            foreach (var (obj, words) in made)
            {
                foreach (string[] pair in words.Skip(1).Where(w => w.Contains('=')).Select(w => w.Split('=')))
                {
                    if (pair[0] == "onFinished")
                    {
                        obj.GetComponent<UITweener>().AddOnFinished(new EventDelegate(() => made[0].obj.components.ForEach(c => Send(c, pair[1]))));
                        continue;
                    }
                    foreach (Component c in obj.components)
                    {
                        FieldInfo field = c.GetType().GetField(pair[0]);
                        field?.SetValue(c, made.First(m => m.obj.name == pair[1]).obj.GetComponent(field.FieldType));
                    }
                }
            }
            return made[0].obj;
        }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            // Any audio path gives a new clip here, even with no such asset; Unity gives null for
            // a missing one.
            if (typeof(T) == typeof(AudioClip)) { return (T)(Object)new AudioClip { name = Path.GetFileName(path) }; }
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
            return File.Exists(file) ? (T)(Object)new GameObject(Path.GetFileName(path), File.ReadAllText(file)) : null;
        }
    }
}
