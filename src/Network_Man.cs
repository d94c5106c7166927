/*
 * Keeps both players' endless scores in sync and shows them. Players are found by the names
 * Network_Player assigns, and the server copies each EndlessScore into a SyncVar that replicates
 * to clients. Every instance writes the label each frame.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class Network_Man : NetworkBehaviour {

    [SyncVar] public int EndlessPoints_Player1;
    [SyncVar] public int EndlessPoints_Player2;

    public GameObject Player1;
    public GameObject Player2;

    public Text EnemyPoints_label;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        if(Player1 == null)
        {
            Player1 = GameObject.Find("Net_Player");
        }

        if (Player2 == null)
        {
            Player2 = GameObject.Find("Net_Player_2");
        }

        if (isServer)
        {
            // Only the server writes these SyncVars; clients display the replicated values.
            if (Player1 != null) { EndlessPoints_Player1 = Player1.GetComponent<Network_Player>().EndlessScore; }
            if (Player2 != null) { EndlessPoints_Player2 = Player2.GetComponent<Network_Player>().EndlessScore; }
        }

        EnemyPoints_label.text = "p1 " + EndlessPoints_Player1.ToString() + " vs p2 " + EndlessPoints_Player2.ToString();
    }
}
