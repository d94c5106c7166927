/*
 * Shows the stored high scores for two mini games when the menu starts, turning on one star image
 * per threshold passed; a missing key shows Not Set.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_HighScores : MonoBehaviour {

    public Text Game_1;
    public Text Game_2;
    public Image[] Game_1_Stars;
    public Image[] Game_2_Stars;

    // Use this for initialization
    void Start () {
        LoadScores();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void LoadScores()
    {
        if (PlayerPrefs.HasKey("Chopping_High_Score"))
        {
            Game_1.text = "HS: " + PlayerPrefs.GetInt("Chopping_High_Score");
            // More cuts is better: a score of 25 passes 10 and 20, so stars 0 and 1 show. Each
            // star array needs three entries.
            if (PlayerPrefs.GetInt("Chopping_High_Score") > 10)
            {
                Game_1_Stars[0].gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Chopping_High_Score") > 20)
            {
                Game_1_Stars[1].gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Chopping_High_Score") > 50)
            {
                Game_1_Stars[2].gameObject.SetActive(true);
            }
        }
        else
        {
            Game_1.text = "Not Set";
        }

        if (PlayerPrefs.HasKey("Frying_Best_Time"))
        {
            Game_2.text = "HS: " + PlayerPrefs.GetFloat("Frying_Best_Time").ToString("F2");

			// For frying a lower time is better: 30 seconds is under 50 and 40, giving two stars,
			// while 24 gives all three.
			if (PlayerPrefs.GetFloat("Frying_Best_Time") < 50)
            {
                Game_2_Stars[0].gameObject.SetActive(true);
            }
			if (PlayerPrefs.GetFloat("Frying_Best_Time") < 40)
            {
                Game_2_Stars[1].gameObject.SetActive(true);
            }
			if (PlayerPrefs.GetFloat("Frying_Best_Time") < 25)
            {
                Game_2_Stars[2].gameObject.SetActive(true);
            }

        }
        else
        {
            Game_2.text = "Not Set";
        }
    }
}
