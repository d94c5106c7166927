using UnityEngine;
using UnityEngine.SceneManagement;

public class DebugPic : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Sets the static game index, then loads build index 1 directly, with no transition.
    /// </summary>
    public void StartGame(int id)
    {
        MiniGameManager.Game = id;
        SceneManager.LoadScene(1);
    }
}
