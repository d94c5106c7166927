using UnityEngine;
using UnityEngine.EventSystems;

public class ControllerRefocus : MonoBehaviour {

    GameObject lastselect;
	// Use this for initialization
	void Start () {
        lastselect = new GameObject();
	}
	
	// Update is called once per frame
	void Update () {
        // Whenever the selection is cleared, the last selected object is restored, so controller
        // navigation always has a focus.
        if (EventSystem.current.currentSelectedGameObject == null)
        {
            EventSystem.current.SetSelectedGameObject(lastselect);
        }
        else
        {
            lastselect = EventSystem.current.currentSelectedGameObject;
        }
	}   
}
