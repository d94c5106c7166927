/*
 * Reports steak contacts to the Player on FryingMiniGame: oil contact every frame, and pan contact
 * through the static Ground flag. Any other collision before the finish sends the steak back to
 * its spawn point.
 */
using UnityEngine;

public class Steak : MonoBehaviour {

	/// <summary>
	/// Static, so every steak instance writes the one flag that Player reads.
	/// </summary>
	public static bool Ground;
	private bool oilTouch;
	public ParticleSystem SteakSteam;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		GameObject.Find("FryingMiniGame").GetComponent<Player>().OilTouch = oilTouch;

		ParticleEffects();
	}


	private void ParticleEffects()
	{
		ParticleSystem.EmissionModule MeatSteamEmission = SteakSteam.emission;
		if (GameObject.Find("FryingMiniGame").GetComponent<Player>().Finish == false) { MeatSteamEmission.enabled = true; }
		else {  MeatSteamEmission.enabled = false; }
	}

	void OnTriggerStay(Collider coll)
	{
		if (coll.gameObject.name == "Oil")
		{
			oilTouch = true;
		}
	}

	void OnTriggerExit(Collider coll)
	{
		if (coll.gameObject.name == "Oil")
		{
			oilTouch = false;
		}
	}

	void OnCollisionStay ( Collision coll )
	{
		if (coll.gameObject.tag == "PanCol")
		{
			Ground = true;
		}
		else if(GameObject.Find("FryingMiniGame").GetComponent<Player>().Finish == false)
		{
				GameObject.Find("FryingMiniGame").GetComponent<Player>().ResetSteak();

		}
	}

	void OnCollisionExit ( Collision coll )
	{
		if (coll.gameObject.tag == "PanCol")
		{
			Ground = false;
		}
	}
}
