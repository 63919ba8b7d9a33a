// Stand-in for DoozyUI's game events: SendGameEvent prints the event and runs the enabled GameEventListener components that wait for it.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace DoozyUI {
    public static class UIManager {
        internal static readonly List<GameEventListener> listeners = new List<GameEventListener>();

        public static void SendGameEvent(string gameEvent) {
            Debug.Log("GameEvent: " + gameEvent);
            listeners.RemoveAll(l => !l);
            foreach (var l in listeners.ToArray())
                if (l && l.isActiveAndEnabled && l.gameEvent == gameEvent) l.Event.Invoke();
        }
    }

    public class GameEventListener : MonoBehaviour {
        public string gameEvent;
        public UnityEvent Event = new UnityEvent();

        void OnEnable() { UIManager.listeners.Add(this); }
        void OnDisable() { UIManager.listeners.Remove(this); }
    }
}
