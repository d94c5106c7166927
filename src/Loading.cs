/*
 * Plays a Load animation state and switches scene near its end; Load must be called first, as it
 * sets the target scene name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {

    string SceneName;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Load"))
        {
            // Loading begins once the state passes 90 percent of its length.
            if (GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 0.9f)
            {
                SceneManager.LoadScene(SceneName);
            }
        }
	}

    public void Load(string Scene)
    {
        GetComponent<Animator>().Play("Load");
        SceneName = Scene;
    }


}
