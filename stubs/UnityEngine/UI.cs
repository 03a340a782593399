// Stand-in for the Unity engine, the host, which is not rebuilt: the UI components, events and event
// system members that the game's scripts use. A click or pointer event is what the input system sends.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>
    /// Delegate-based events, pointer hooks, UI fields and a scene switch, as the game's scripts
    /// use them.
    /// </summary>
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        UnityAction calls;

        public void AddListener(UnityAction call)
        {
            calls += call;
        }

        public void RemoveAllListeners()
        {
            calls = null;
        }

        public void Invoke()
        {
            calls?.Invoke();
        }
    }

    public class UnityEvent<T0>
    {
        UnityAction<T0> calls;

        public void AddListener(UnityAction<T0> call)
        {
            calls += call;
        }

        public void Invoke(T0 arg0)
        {
            calls?.Invoke(arg0);
        }
    }
}

namespace UnityEngine.EventSystems
{
    using UnityEngine.Events;

    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public enum EventTriggerType
    {
        PointerDown = 2,
        PointerUp = 3,
    }

    public class EventTrigger : MonoBehaviour
    {
        public class Entry
        {
            public EventTriggerType eventID;
            public UnityEvent<BaseEventData> callback = new UnityEvent<BaseEventData>();
        }

        public List<Entry> triggers = new List<Entry>();

        public void OnPointerDown(PointerEventData eventData)
        {
            Execute(EventTriggerType.PointerDown, eventData);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            Execute(EventTriggerType.PointerUp, eventData);
        }

        void Execute(EventTriggerType id, BaseEventData eventData)
        {
            foreach (var entry in triggers.ToArray())
                if (entry.eventID == id)
                    entry.callback.Invoke(eventData);
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();
        public bool interactable = true;

        public void OnPointerClick(PointerEventData eventData)
        {
            // Unity's Button also ignores clicks that are not left clicks or that reach an
            // inactive button; this stub checks only interactable.
            if (interactable)
                onClick.Invoke();
        }
    }

    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class ScrollRect : Component
    {
        public Vector2 normalizedPosition;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static Scene activeScene;

        public static Scene GetActiveScene()
        {
            return activeScene;
        }

        /// <summary>
        /// Ends the current scene's objects and makes the named scene the active one; scenes are not written.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            // Unity finishes LoadScene in the next frame; this stub clears objects and switches
            // the active scene at once.
            Engine.Clear();
            activeScene = new Scene { name = sceneName };
            Debug.Log("Scene loaded: " + sceneName);
        }
    }
}
