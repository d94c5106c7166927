/*
 * Runs a timed chopping round alongside a StartScript on the same object. Each Submit press, once
 * StartGame is true and before time runs out, restarts the knife animation, raises cutspeed, steps
 * to the next stage of the item and moves the knife along it. Finishing the last stage counts one
 * cut and resets the stage. Each physics step decays cutspeed, refreshes the labels and fill bar,
 * and eases the camera after the knife. It also runs the countdown, which at zero sets finish,
 * reports it to StartScript and saves the high score.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChoppingMiniGame : MonoBehaviour {

    public GameObject KnifeAnim;
    public float countdown;

    public int Cuts;

    //Knife Stuff
    public float KnifePosAmount;
    /// <summary>
    /// Offset of the knife from KnifeStartPos; it grows by KnifePosAmount per chop and also sets
    /// the camera's x target.
    /// </summary>
    float KnifePos;
    public float KnifeStartPos;
    public float CamStartPos;

    public GameObject[] CuttingItem;
    public int CuttingPart;

    public Text TotalChops_label;
    public Text Countdown_Label;
    public float cutspeed = 1;

    public Image BubbleChopSpeedFill_Image;
    public Animator bubblechopinfo;

    public AudioClip ChopFinish;
    public AudioClip ChoppingEffect;

    public bool finish;
    public bool start;


    // Use this for initialization
    void Start () {
        CuttingItemSwap();
	}
	
	void FixedUpdate () {

        if (finish)
        {
            GetComponent<StartScript>().FinishB = true;
        }

        start = GetComponent<StartScript>().StartGame;

        // Inside FixedUpdate, Time.deltaTime is the fixed step, so with 0.02 a cutspeed of 11
        // falls to 10.8 in one step and eases back toward 1 when chopping stops.
        cutspeed = Mathf.Lerp(cutspeed, 1,Time.deltaTime);
        KnifeAnim.GetComponent<Animator>().SetFloat("CuttingSpeed", cutspeed);

        TotalChops_label.text = Cuts.ToString();

        Countdown_Label.text = countdown.ToString("F1");

        // At rest cutspeed is 1 and the bar is empty; a cutspeed of 11 fills it halfway and 21
        // fills it.
        BubbleChopSpeedFill_Image.fillAmount = (cutspeed - 1) / 20; 

        //Change Cam Pos
        ChangeCamPos();

        if (start)
        {
            CountDown_();
        }
	}

	// Button presses are polled once a frame, as a physics step may run zero or several times in one.
	void Update () {
        Controller();
	}
    public void CountDown_()
    {
        if (countdown > 0)
        {
            // The last decrement can leave countdown slightly below zero; the next step then takes
            // the else branch.
            countdown -= Time.deltaTime;
        }
        else
        {
            finish = true;
            SaveScore();
        }
    }

    public void SaveScore()
    {
        if (PlayerPrefs.HasKey("Chopping_High_Score"))
        {
            if (PlayerPrefs.GetInt("Chopping_High_Score") < Cuts)
            {
                PlayerPrefs.SetInt("Chopping_High_Score", Cuts);
            }
        }
        else
        {
            PlayerPrefs.SetInt("Chopping_High_Score", Cuts);
        }
        PlayerPrefs.Save();
    }

    public void ChangeCamPos()
    {
        Vector3 Pos = Camera.main.transform.position;

        Pos.x = CamStartPos + KnifePos;

        Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, Pos, Time.deltaTime*10);
    }

    public void ChangeKnifePos()
    {
        KnifePos = KnifePos + KnifePosAmount;
        Vector3 Pos = KnifeAnim.transform.position;

        Pos.x = KnifeStartPos + KnifePos;

        KnifeAnim.transform.position = Pos;



    }

    public void Controller()
    {


        if (Input.GetButtonDown("Submit"))
        {
            Chop();

        }
        if (Input.GetButtonDown("Cancel"))
        {
            GameObject.Find("MiniGameManager").GetComponent<MiniGameManager>().Quit();
        }

    }

    public void Chop()
    {
        bubblechopinfo.Play("ButtonPress",-1,0);
        if (start && !finish)
        {
            KnifeAnim.GetComponent<Animator>().Play("Cutting", -1, 0);
            cutspeed++;

            // With four items, the first three presses step CuttingPart from 0 to 3, and the next
            // press counts a cut and returns it to 0.
            if (CuttingPart == CuttingItem.Length - 1)
            {
                Cuts++;
                // ChangeKnifePos runs after this reset, so after a finished item the knife sits at
                // KnifeStartPos plus one KnifePosAmount.
                KnifePos = 0;
                CuttingPart = 0;
                Camera.main.GetComponent<AudioSource>().PlayOneShot(ChopFinish);
            }
            else
            {
                Camera.main.GetComponent<AudioSource>().PlayOneShot(ChoppingEffect);
                CuttingPart++;
            }

            ChangeKnifePos();
            CuttingItemSwap();
        }
    }
    public void CuttingItemSwap()
    {
        int i = 0;
        foreach(GameObject g in CuttingItem)
        {
            i++;
            CuttingItem[i - 1].SetActive(false);
        }
        // CuttingPart must index an element of CuttingItem; only this element stays active.
        CuttingItem[CuttingPart].SetActive(true);
    }
}
