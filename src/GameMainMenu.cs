/*
 * Main menu that starts a mini game and toggles the stored control scheme. LoadGame puts the game
 * index in the static MiniGameManager.Game, which the next scene reads, and plays the Loading
 * transition to SampleScene. The Cancel button and ButtonChange both flip ControllerInput and
 * persist it under ControllsOption as 1 or 0, which LoadSettings reads back on start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameMainMenu : MonoBehaviour {

    bool ControllerInput;
    public Text Controller_Label;
    public GameObject LoadScene;

    // Use this for initialization
    void Start () {
        LoadSettings();
    }
    public void LoadGame(int id)
    {
        MiniGameManager.Game = id;
        LoadScene.GetComponent<Loading>().Load("SampleScene");
    }
	// Update is called once per frame
	void Update () {
        VitaControlls();

        // The label is rewritten every frame so it follows a toggle from either path.
        if (ControllerInput)
        {
            Controller_Label.text = "Analog Stick";
        }
        else
        {
            Controller_Label.text = "Gyroscope";
        }
    }

    public void VitaControlls()
    {
        if (Input.GetButtonDown("Cancel"))
        {
            if (ControllerInput == true)
            {
                ControllerInput = false;
                PlayerPrefs.SetInt("ControllsOption", 0);
            }
            else
            {
                ControllerInput = true;
                PlayerPrefs.SetInt("ControllsOption", 1);
            }
            PlayerPrefs.Save();
        }
    }

    public void LoadSettings()
    {
        // A missing key and any stored value other than 1 both mean gyroscope.
        if (PlayerPrefs.HasKey("ControllsOption") == true)
        {
            if (PlayerPrefs.GetInt("ControllsOption") == 1)
            {
                ControllerInput = true;
            }
            else
            {
                ControllerInput = false;
            }
        }
        else
        {
            ControllerInput = false;
        }
    }

    public void ButtonChange()
    {
        if (ControllerInput == true)
        {
            ControllerInput = false;
            PlayerPrefs.SetInt("ControllsOption", 0);
        }
        else
        {
            ControllerInput = true;
            PlayerPrefs.SetInt("ControllsOption", 1);
        }
        PlayerPrefs.Save();
    }
}
