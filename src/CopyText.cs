using UnityEngine;
using UnityEngine.UI;

public class CopyText : MonoBehaviour {

    public Text CopyFromText;

    /// <summary>
    /// When false, the text is copied once at Start; when true, it mirrors the source every frame.
    /// </summary>
    public bool OnUpdate;
    // Use this for initialization
    void Start () {
        GetComponent<Text>().text = CopyFromText.text;
	}
	
	// Update is called once per frame
	void Update () {
        if (OnUpdate)
        {
            GetComponent<Text>().text = CopyFromText.text;
        }
	}
}
