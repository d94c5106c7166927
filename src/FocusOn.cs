using UnityEngine;
using UnityEngine.UI;

public class FocusOn : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // Selects this button at start so controller input has an initial focus.
        GetComponent<Button>().Select();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
