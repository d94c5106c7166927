// A plain stand-in for the Unity engine's UI, event system and networking: holders, no rendering or network.
// Written from the callers in src/ and example/; it is not Unity's code.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public float fillAmount = 1;
    }

    public class Button : Component
    {
        public void Select() => EventSystems.EventSystem.current.SetSelectedGameObject(gameObject);
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Component
    {
        public static EventSystem current { get; private set; }
        public GameObject currentSelectedGameObject { get; private set; }
        public EventSystem() => current = this;
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }
}

namespace UnityEngine.Networking
{
    /// <summary>In one process a command or RPC runs where it is called, as on a host that is also a client.</summary>
    public class NetworkBehaviour : MonoBehaviour
    {
        public bool isServer { get; set; }
        public bool isLocalPlayer { get; set; }
    }

    public class SyncVarAttribute : Attribute { }
    public class CommandAttribute : Attribute { }
    public class ClientRpcAttribute : Attribute { }
}
