using UnityEngine;
using UnityEngine.Networking;

public class Network_Player : NetworkBehaviour {

    [SyncVar] public int EndlessScore;

    public int scorePlayer1;
    public int scorePlayer2;
    public GameObject PlayerCam;
    public GameObject NUI;
	// Use this for initialization
	void Start () {
		
        // Find returns null when nothing matches, and that compares as false. So the first player
        // to start takes "Net_Player" and any later one takes "Net_Player_2".
        if (GameObject.Find("Net_Player") == false)
        {
            this.gameObject.name = "Net_Player";
        }
        else
        {
            this.gameObject.name = "Net_Player_2";
        }
    }
	
	[ClientRpc]
	public void RpcScore()
    {
        if (isLocalPlayer)
        {
            CmdScore(Camera.main.GetComponent<Player>().EndlessCount);
        }
    }


    /// <summary>
    /// Commands run on the server, so the owning client sends the EndlessCount of the Player on
    /// its own main camera, and EndlessScore then syncs to clients.
    /// </summary>
    [Command]
    public void CmdScore(int score)
    {
        EndlessScore = score;

    }
    // Update is called once per frame
    void Update () {

        // Only the owning client sends the command.
        if (isLocalPlayer)
        {
            CmdScore(Camera.main.GetComponent<Player>().EndlessCount);
        }

        if (isServer)
        {
            
            RpcScore();
        }



    }
}
