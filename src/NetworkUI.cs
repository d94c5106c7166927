using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds a label and player references that are set in the Inspector; no logic runs here.
/// </summary>
public class NetworkUI : MonoBehaviour {

    public Text Friend_Points_Label;

    public GameObject Player1;
    public GameObject Player2;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
