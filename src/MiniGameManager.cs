/*
 * Shows the scene object and player whose index matches the static Game, which keeps its value
 * across scene loads so the menu's choice reaches Start. Restart and Quit go through the Loading
 * transition; restarting keeps Game, so the same mini game returns.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MiniGameManager : MonoBehaviour {

    public static int Game = 0;
    public int Game_Insta;
    public GameObject[] GameScene;

    public GameObject[] Player;

	public GameObject LoadingOBJ;

    // Use this for initialization
    void Start () {
        ShowGame();
	}
    public void RestartGame()
    {
		LoadingOBJ.GetComponent<Loading>().Load("SampleScene");
    }

    public void Quit()
    {
		LoadingOBJ.GetComponent<Loading>().Load("Start");
    }
    void GetGameScene()
    {
        int i = 0;
        foreach (GameObject g in GameScene)
        {
            i++;
            GameScene[i - 1].SetActive(false);
        }
        // Game must index both GameScene and Player; every other entry is hidden.
        GameScene[Game].SetActive(true);
    }
    void GetPlayer()
    {
        int i = 0;
        foreach (GameObject g in Player)
        {
            i++;
            Player[i - 1].SetActive(false);
        }
        Player[Game].SetActive(true);
    }
    void ShowGame()
    {
        GetGameScene();

        GetPlayer();



    }

	// Update is called once per frame
	void Update () {
		
	}

    public void NextGame()
    {
        Game++;
        ShowGame();
    }
}
