// Stand-in for UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems and
// UnityEngine.SceneManagement: the members the scripts call, plus the persistent listeners that a
// scene file would hold (the host wires them as Unity's loader does).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public abstract class UnityEventBase
    {
        /// <summary>What the inspector holds: a target object, a method name and its fixed arguments.</summary>
        protected List<(Object target, string method, object[] args)> persistent = new List<(Object, string, object[])>();

        public void AddPersistentListener(Object target, string method, params object[] args) => persistent.Add((target, method, args));

        internal UnityEventBase CloneWith(Func<Object, Object> remap)
        {
            var copy = (UnityEventBase)MemberwiseClone();
            copy.persistent = new List<(Object, string, object[])>();
            foreach (var p in persistent) copy.persistent.Add((remap(p.target), p.method, p.args));
            return copy;
        }

        protected void InvokePersistent(object[] eventArgs)
        {
            foreach (var (target, method, args) in persistent.ToArray())
            {
                if (!target) continue;
                object[] values = args.Length > 0 ? args : eventArgs;
                MethodInfo m = null;
                for (Type t = target.GetType(); t != null && m == null; t = t.BaseType)
                    foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                        if (candidate.Name == method && candidate.GetParameters().Length <= values.Length) { m = candidate; break; }
                if (m == null) throw new MissingMethodException(target.GetType().Name, method);
                object[] used = new object[m.GetParameters().Length];
                Array.Copy(values, used, used.Length);
                try { m.Invoke(target, used); }
                catch (TargetInvocationException e) { Engine.Report(e.InnerException); }
            }
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void Invoke() => InvokePersistent(Array.Empty<object>());
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void Invoke(T0 arg0) => InvokePersistent(new object[] { arg0 });
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    /// <summary>
    /// Nothing in this stub raises onClick from pointer input. Unity's Button invokes it on a click
    /// while it is interactable. Here onClick only fires when code calls onClick.Invoke().
    /// </summary>
    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Behaviour
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        float minimum, maximum = 1f, current;

        public float minValue { get => minimum; set { minimum = value; this.value = current; } }
        public float maxValue { get => maximum; set { maximum = value; this.value = current; } }

        public float value
        {
            get => current;
            set
            {
                float v = Math.Clamp(value, minimum, Math.Max(minimum, maximum));
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public GameObject pointerDrag;
        public Vector2 position;
    }

    public interface IEventSystemHandler { }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.LoadSceneAsync(sceneName);
        public static Scene GetActiveScene() => new Scene { name = Engine.ActiveScene };
    }
}
