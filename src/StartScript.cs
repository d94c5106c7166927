/*
 * Runs the pre-game countdown. Begin starts it, and the label shows the rounded Count, or GO! once
 * Count rounds to 0. StartGame turns true when Count reaches zero, and Player reads that flag each
 * step; Player's FinishB switches to the finish scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartScript : MonoBehaviour {

	public bool StartGame;
	public bool FinishB;
	public GameObject StartScene;
	public GameObject PlayScene;
	public GameObject FinishScene;

	public bool begin;
	public float Count;
	public Text CountDown_label;

	public GameObject BeginStuff;
	public GameObject AfterBeginStuff;

	// Use this for initialization
	void Start () {
		FinishScene.SetActive(false);
		StartScene.SetActive(true);
		StartGame = false;
	
	}

	public void Begin()
	{ begin = true; }
	
	// Update is called once per frame
	void Update () {
		if (FinishB == false)
		{
			if (begin == true)
			{
				BeginStuff.SetActive(false);
				AfterBeginStuff.SetActive(true);

				if (Mathf.RoundToInt(Count) == 0){ CountDown_label.text = "GO!";}
				else { CountDown_label.text = Mathf.RoundToInt(Count).ToString(); }

				// Once Count reaches zero it stops falling, and StartGame stays true.
				if (Count > 0) { Count = Count - Time.deltaTime; }
				else
				{ StartGame = true; }

				if (StartGame == true)
				{
					PlayScene.SetActive(true);
					StartScene.SetActive(false);
				}
			}
			else
			{
				BeginStuff.SetActive(true);
				AfterBeginStuff.SetActive(false);
			}
		}
		else
		{
			PlayScene.SetActive(false);
			StartScene.SetActive(false);
			FinishScene.SetActive(true);
		}
	
	}
}
