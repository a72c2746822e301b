// Stand-in for the engine's host side (the part of Unity that runs the player loop): the scene
// registry and loading, the frame loop with Start, Update and coroutines, and the host's input.
// Shared by the player and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine {
    public static class Engine {
        class Routine {
            public IEnumerator steps;
            public double resumeTime;
            public int yieldFrame;
            public bool endOfFrame;
        }

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static string pendingLevel;
        internal static AsyncOperation pendingAsync;
        static double time;
        static int frame;

        /// <summary>True once Application.Quit has been called.</summary>
        public static bool HasQuit { get; internal set; }

        /// <summary>The objects of the loaded scene, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        public static void AddScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Replaces the whole scene at once; an unknown name logs an error and loads nothing.</summary>
        public static bool Load(string name) {
            pendingLevel = null;
            pendingAsync = null;
            if (!scenes.TryGetValue(name, out Action build)) {
                Debug.LogError("Level '" + name + "' couldn't be loaded");
                return false;
            }
            routines.Clear();
            objects = new List<GameObject>();
            Application.loadedLevelName = name;
            build();
            return true;
        }

        public static GameObject Find(string name) { return objects.FirstOrDefault(o => o.name == name); }

        /// <summary>Presses the key and holds it down for this many frames.</summary>
        public static void Press(KeyCode key, int frames = 1) {
            Input.escapeDown = key == KeyCode.Escape;
            Input.escapeFrames = Input.escapeDown ? frames : 0;
        }

        /// <summary>Clicks the active, interactable button of that name; false when there is none.</summary>
        public static bool Click(string name) {
            Button button = objects.Where(o => o.name == name && o.activeInHierarchy)
                .Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null && b.interactable);
            if (button == null) return false;
            Input.mouseDown = true;
            button.onClick.Invoke();
            return true;
        }

        /// <summary>Runs frames of a sixtieth of a second for this many seconds.</summary>
        public static void Run(float seconds) {
            for (int i = 0; i < Math.Round(seconds * 60); i++) Frame(1f / 60);
        }

        public static void Frame(float seconds) {
            frame++;
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;

            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started).ToList()) {
                behaviour.started = true;
                object result = behaviour.GetType().GetMethod("Start", Flags, null, Type.EmptyTypes, null)?.Invoke(behaviour, null);
                if (result is IEnumerator steps) StartCoroutine(steps);
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started).ToList()) {
                behaviour.GetType().GetMethod("Update", Flags, null, Type.EmptyTypes, null)?.Invoke(behaviour, null);
            }
            foreach (Routine routine in routines.ToList()) {
                if (!routine.endOfFrame && routine.yieldFrame < frame && time >= routine.resumeTime) Step(routine);
            }
            foreach (Routine routine in routines.Where(r => r.endOfFrame).ToList()) {
                routine.endOfFrame = false;
                Step(routine);
            }

            Input.escapeDown = false;
            if (Input.escapeFrames > 0) Input.escapeFrames--;
            Input.mouseDown = false;
            if (pendingLevel != null) Load(pendingLevel);
            else if (pendingAsync != null && pendingAsync.allowSceneActivation) Load(pendingAsync.sceneName);
        }

        const System.Reflection.BindingFlags Flags = System.Reflection.BindingFlags.Instance
            | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;

        static IEnumerable<MonoBehaviour> Behaviours() {
            return objects.ToList().Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());
        }

        internal static void StartCoroutine(IEnumerator steps) {
            Routine routine = new Routine { steps = steps };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine) {
            if (!routine.steps.MoveNext()) {
                routines.Remove(routine);
                return;
            }
            object current = routine.steps.Current;
            routine.yieldFrame = frame;
            routine.endOfFrame = current is WaitForEndOfFrame;
            routine.resumeTime = time + (current is WaitForSeconds wait ? wait.seconds - 1e-6 : 0);
        }
    }
}
