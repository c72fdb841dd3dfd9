// The host's part: what Unity's player does around the scripts (scenes registered by name, the
// frame loop, keys pressed). The example and the tests use it; the game's code never does.
using System;
using System.Collections.Generic;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<GameObject> roots = new List<GameObject>();
        internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static List<Action> nextFrame = new List<Action>();
        public static bool quit;

        public static GameObject[] Roots
        {
            get { return roots.ToArray(); }
        }

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        // One frame: what was due from the last one, Start for the scripts not yet started, then Update.
        public static void Frame(float step, params KeyCode[] keys)
        {
            Time.deltaTime = step;
            Time.time += step;
            Input.pressed = keys;
            Action[] due = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (Action action in due)
            {
                action();
            }
            List<Component> live = new List<Component>();
            foreach (GameObject root in roots)
            {
                if (root.activeSelf)
                {
                    live.AddRange(root.transform.GetComponentsInChildren<Component>());
                }
            }
            foreach (Component component in live)
            {
                if (!component.started && !component.destroyed && component.gameObject.activeInHierarchy)
                {
                    component.started = true;
                    component.call("Start");
                }
            }
            foreach (Component component in live)
            {
                if (!component.destroyed && component.gameObject.activeInHierarchy)
                {
                    component.call("Update");
                }
            }
            Input.pressed = new KeyCode[0];
        }

        // A fresh start of the app, for the tests: no objects, nothing saved, nothing due.
        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray())
            {
                Object.Destroy(root);
            }
            nextFrame.Clear();
            PlayerPrefs.values.Clear();
            Advertisement.isInitialized = false;
            Advertisement.isShowing = false;
            Advertisement.result = ShowResult.Finished;
            Application.platform = RuntimePlatform.Android;
            quit = false;
        }
    }
}
