using UnityEngine;

public class Sides : MonoBehaviour {

	public int side;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Reports which face is down when this face's trigger touches "BottomPart"; the side number
	/// indexes SteakHeat and SteakMats.
	/// </summary>
	void OnTriggerEnter(Collider coll)
	{
		if (coll.gameObject.name == "BottomPart")
		{ GameObject.Find("FryingMiniGame").GetComponent<Player>().SteakSide = side; }
	}
}
