// Part of the Unity stand-in: the loaded objects, their life cycle (Awake, OnEnable, Start,
// OnDisable, OnDestroy), the frame loop, coroutines, end-of-frame destruction and scene loads.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class World
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> pendingDestroy = new List<Object>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<(int frame, GameObject target, string method)> animationCalls = new List<(int, GameObject, string)>();
        internal static List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static int activeScene = -1;
        internal static string pendingScene;
        internal static bool buildingAsset, loading, quit;
        internal static float fixedAccumulator;

        internal static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.destroyed) DestroyNow(go);
            objects.Clear();
            pendingDestroy.Clear();
            coroutines.Clear();
            animationCalls.Clear();
            scenes.Clear();
            activeScene = -1;
            pendingScene = null;
            buildingAsset = loading = quit = false;
            fixedAccumulator = 0;
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        /// <summary>Live objects of the loaded scenes, in creation order, assets left out.</summary>
        internal static IEnumerable<GameObject> SceneObjects()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.InWorld) yield return go;
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (GameObject go in SceneObjects())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb) yield return mb;
        }

        /// <summary>Brings one behaviour's Awake/OnEnable/OnDisable state in line with its object.</summary>
        internal static void Refresh(MonoBehaviour mb)
        {
            if (loading || mb.destroyed) return;
            GameObject go = mb.gameObject;
            bool live = go.InWorld && go.activeInHierarchy;
            if (live && !mb.awoken)
            {
                mb.awoken = true;
                Messages.Send(mb, "Awake");
                if (mb.destroyed || !go.activeInHierarchy) return;
            }
            bool shouldEnable = live && mb.enabled && mb.awoken;
            if (shouldEnable && !mb.enableCalled)
            {
                mb.enableCalled = true;
                Messages.Send(mb, "OnEnable");
            }
            else if (!shouldEnable && mb.enableCalled)
            {
                mb.enableCalled = false;
                Messages.Send(mb, "OnDisable");
            }
        }

        internal static void RefreshHierarchy(GameObject go)
        {
            if (go.destroyed) return;
            if (!go.activeInHierarchy) StopCoroutines(go);
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb) Refresh(mb);
                else if (c is Animator animator && !loading) animator.Refresh();
            foreach (Transform child in go.transform.children.ToArray())
                RefreshHierarchy(child.gameObject);
        }

        static void StopCoroutines(GameObject go)
        {
            foreach (Coroutine c in coroutines)
                if (c.owner != null && c.owner.owner == go) c.done = true;
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray())
                    DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb) Retire(mb);
                foreach (Component c in go.components) c.destroyed = true;
                go.destroyed = true;
                Transform p = go.transform.parent;
                if (p != null) p.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (obj is Component comp)
            {
                // Destroying a Transform here destroys its whole GameObject, unlike Unity, which
                // refuses with an error and leaves the object in place.
                if (comp is Transform) { DestroyNow(comp.gameObject); return; }
                if (comp is MonoBehaviour mb) Retire(mb);
                comp.destroyed = true;
                comp.gameObject.components.Remove(comp);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void Retire(MonoBehaviour mb)
        {
            if (mb.destroyed) return;
            if (mb.enableCalled)
            {
                mb.enableCalled = false;
                Messages.Send(mb, "OnDisable");
            }
            if (mb.awoken) Messages.Send(mb, "OnDestroy");
            foreach (Coroutine c in coroutines)
                if (c.owner == mb) c.done = true;
            mb.destroyed = true;
        }

        internal static void LoadSceneNow(int index)
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad && !go.isAsset) DestroyNow(go);
            activeScene = index;
            int before = objects.Count;
            loading = true;
            try { scenes[index].build(); }
            finally { loading = false; }
            foreach (GameObject go in objects.ToArray().Skip(before))
                if (go.transform.parent == null) RefreshHierarchy(go);
        }

        internal static void Frame()
        {
            Time.BeginFrame();
            float fixedStep = Time.fixedDeltaTime;
            fixedAccumulator += Time.deltaTime;
            while (fixedAccumulator >= fixedStep && fixedStep > 0)
            {
                fixedAccumulator -= fixedStep;
                Time.inFixedStep = true;
                foreach (MonoBehaviour mb in Behaviours())
                    if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Messages.Send(mb, "FixedUpdate");
                foreach (GameObject go in SceneObjects())
                    if (go.activeInHierarchy)
                        foreach (Rigidbody rb in go.GetComponents<Rigidbody>()) rb.Step(fixedStep);
                Time.inFixedStep = false;
            }
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.started || !mb.isActiveAndEnabled || mb.destroyed) continue;
                mb.started = true;
                Messages.Send(mb, "Start");
            }
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Messages.Send(mb, "Update");
            RunCoroutines(false);
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Messages.Send(mb, "LateUpdate");
            foreach (var call in animationCalls.ToArray())
            {
                if (call.frame > Time.frameCount) continue;
                animationCalls.Remove(call);
                if (call.target != null && call.target.activeInHierarchy) call.target.SendMessage(call.method);
            }
            RunCoroutines(true);
            EndOfFrame();
            Input.EndFrame();
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (c.Ready(endOfFrame)) c.Advance();
            coroutines.RemoveAll(c => c.done);
        }

        internal static void EndOfFrame()
        {
            while (pendingDestroy.Count > 0)
            {
                Object[] batch = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (Object o in batch) DestroyNow(o);
            }
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                int index = scenes.FindIndex(s => s.name == name);
                LoadSceneNow(index);
            }
        }
    }
}
