/*
 * Runs a pan-frying mini-game in which tilting the device, or a controller, tilts a pan, and a
 * flip gesture or Submit tosses a steak whose six sides each heat while facing the pan.
 * FixedUpdate drives everything. It takes the start flag from StartScript and hands back the
 * finish flag, then heats and tints the side that Sides triggers report as facing down, and moves
 * the pan, camera and oil. Mode 1 counts time up until all six sides pass 0.2 heat; mode 0 counts
 * down and earns 7 seconds per steak whose sides 3 and 4 pass 0.2. Once Finish is set, the sides
 * are scored, bests are saved to PlayerPrefs, and the steak and camera move to the plate.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;


public class Player : MonoBehaviour
{

    /// <summary>
    /// Rotation rate on the gyroscope x axis that triggers a flip with tilt control; controller
    /// mode needs 1.6 times this rate.
    /// </summary>
    public float FlipSpeed = 4;
	private bool Spawned;
	public bool Finish;
	public bool StartGame;
	public float Timer;
	public float EndlessStartTime;
	public int EndlessCount;
	private float BestTime;
	private int BestEndlessCount;

	public GameObject Pan;
	/// <summary>
	/// 0 selects the countdown mode and 1 the timed mode; the same number indexes SteakPrefabs when
	/// spawning.
	/// </summary>
	private int Mode;
	public GameObject[] SteakPrefabs;
	public bool Mouse;
	public Text ControllerLabel;
	private bool ControllerInput;

	//Pan

	public GameObject SteakObj, OilObj;
	/// <summary>
	/// Largest offset from the neutral tilt that LimitGyro accepts on each axis.
	/// </summary>
	public float AngleLimit;
	/// <summary>
	/// GyroScopeAngle holds the tilt relative to GyroScopeAngle_Normalized, the acceleration that
	/// GyroReset stored as the neutral pose.
	/// </summary>
	public Vector3 GyroScopeAngle, GyroScopeAngle_Normalized;
	/// <summary>
	/// One heat value per steak side, indexed like SteakMats; above 0.2 counts as cooked, and -0.1
	/// marks a side already scored.
	/// </summary>
	public float[] SteakHeat;
	public bool OilTouch, SteakTouchingPan;
	/// <summary>
	/// Index of the side facing down, written by Sides triggers that touch BottomPart.
	/// </summary>
	public int SteakSide;
	public Material[] SteakMats;
	/// <summary>
	/// Smoothed random offset that keeps the oil wandering around the steak.
	/// </summary>
	private float OilRndD;
	public Color DefColor;
	public Texture RawSteak_Texture, CookedSteak_Texture;
	private Animator Anim;

	//Canvas
	public GameObject FinishPanel, FinishPanel_Box;
	public GameObject StartPanel;
	public GameObject PlayingPanel;
	public Text BestTime_Label, BestEndlessCount_Label, Cooked_Label, Stats_Label, Raw_Label, Good_Label, Burned_Label, Timer_Label, EndlessCount_Label;
	private int Burned_Sides, Raw_Sides, Good_Sides;

	//Audio
	public AudioSource HishAudio;
	public AudioSource PanOilAudio;
	public AudioClip Cooked_sfx;
	public AudioClip CookedFinish_sfx;

	//Particle
	public ParticleSystem OilBubblesParticle;

	//Camera And Object Position
	[Header("Camera And Object Position")]
	public Transform SteakSpawnPos;
	public Transform CameraPanPos, SteakPlate, CameraPlate;

	private Quaternion Tempr;


	/// <summary>
	/// Places the camera at the pan view, loads saved bests and the control choice, sets all
	/// materials back to raw and stores the current tilt as neutral.
	/// </summary>
	void Start()
	{
		Camera.main.transform.position = CameraPanPos.transform.position;
		Camera.main.transform.rotation = CameraPanPos.transform.rotation;
		LoadSettings();
		Timer = 0;
		Anim = Pan.transform.parent.GetComponent<Animator>();
		ResetMeatMat();
		Input.gyro.enabled = true;
		GyroReset();
	}

	//Some(Not All) PlayerPrefs that you should save
	public void LoadSettings()
	{
		//Frying
		if (PlayerPrefs.HasKey("Frying_Best_Time"))
		{ BestTime = PlayerPrefs.GetFloat("Frying_Best_Time"); }
		else { BestTime = 999.99f; }

		if (PlayerPrefs.HasKey("Frying_Best_Endless_Count"))
		{ BestEndlessCount = PlayerPrefs.GetInt("Frying_Best_Endless_Count"); }
		else { BestEndlessCount = 0; }

		//Controll Settings
		if (PlayerPrefs.HasKey("ControllsOption"))
		{
            // A stored value of 1 selects controller input; any other value, or no key, selects
            // tilt control.
            if(PlayerPrefs.GetInt("ControllsOption") == 1)
            {
                ControllerInput = true;
            }
            else
            {
                ControllerInput = false;
            }
		}
		else {  ControllerInput = false; }

	}

	/// <summary>
	/// Horizontal axis input beyond 0.2 spins the steak directly, and Space adds one to
	/// EndlessCount.
	/// </summary>
	public void DebugControls()
	{
		if (Mathf.Abs(Input.GetAxis("Horizontal")) > 0.2)
		{ SteakObj.GetComponent<Rigidbody>().AddTorque(Input.GetAxis("Horizontal") * 60, 0, 0); }

		if (Input.GetKeyDown(KeyCode.Space))
		{ EndlessCount++; }
	}

	/// <summary>
	/// The stored acceleration becomes the zero point that LimitGyro subtracts.
	/// </summary>
	public void GyroReset()
	{ GyroScopeAngle_Normalized = Input.acceleration; }

	/// <summary>
	/// Gives all six side materials the cooked texture, one fixed tint and no occlusion; used on
	/// the plate in mode 0.
	/// </summary>
	private void cookedMeat()
	{
		SteakMats[0].SetFloat("_OcclusionStrength", 0.0f);
		SteakMats[1].SetFloat("_OcclusionStrength", 0.0f);
		SteakMats[2].SetFloat("_OcclusionStrength", 0.0f);
		SteakMats[3].SetFloat("_OcclusionStrength", 0.0f);
		SteakMats[4].SetFloat("_OcclusionStrength", 0.0f);
		SteakMats[5].SetFloat("_OcclusionStrength", 0.0f);

		SteakMats[0].mainTexture = CookedSteak_Texture;
		SteakMats[1].mainTexture = CookedSteak_Texture;
		SteakMats[2].mainTexture = CookedSteak_Texture;
		SteakMats[3].mainTexture = CookedSteak_Texture;
		SteakMats[4].mainTexture = CookedSteak_Texture;
		SteakMats[5].mainTexture = CookedSteak_Texture;

		SteakMats[0].color = new Color32(163,163,71,255);
		SteakMats[1].color = new Color32(163,163,71,255);
		SteakMats[2].color = new Color32(163,163,71,255);
		SteakMats[3].color = new Color32(163,163,71,255);
		SteakMats[4].color = new Color32(163,163,71,255);
		SteakMats[5].color = new Color32(163,163,71,255);
	}

	/// <summary>
	/// Undoes the per-side tinting from checksteakside: raw texture, DefColor and no occlusion on
	/// all six materials.
	/// </summary>
	private void ResetMeatMat()
	{
		SteakMats[0].SetFloat("_OcclusionStrength", 0.0f);
		SteakMats[1].SetFloat("_OcclusionStrength", 0.0f);
		SteakMats[2].SetFloat("_OcclusionStrength", 0.0f);
		SteakMats[3].SetFloat("_OcclusionStrength", 0.0f);
		SteakMats[4].SetFloat("_OcclusionStrength", 0.0f);
		SteakMats[5].SetFloat("_OcclusionStrength", 0.0f);

		SteakMats[0].mainTexture = RawSteak_Texture;
		SteakMats[1].mainTexture = RawSteak_Texture;
		SteakMats[2].mainTexture = RawSteak_Texture;
		SteakMats[3].mainTexture = RawSteak_Texture;
		SteakMats[4].mainTexture = RawSteak_Texture;
		SteakMats[5].mainTexture = RawSteak_Texture;

		SteakMats[0].color = DefColor;
		SteakMats[1].color = DefColor;
		SteakMats[2].color = DefColor;
		SteakMats[3].color = DefColor;
		SteakMats[4].color = DefColor;
		SteakMats[5].color = DefColor;
	}

	/// <summary>
	/// An offset beyond ±AngleLimit is ignored and the previous value stays. Example: AngleLimit
	/// 0.5 and neutral x 0.1; a reading of 0.5 gives 0.4 and is kept, while 0.7 gives 0.6 and
	/// GyroScopeAngle.x keeps its last value.
	/// </summary>
	private void LimitGyro()
	{
		if (Input.acceleration.x - GyroScopeAngle_Normalized.x > AngleLimit || Input.acceleration.x - GyroScopeAngle_Normalized.x < -AngleLimit)
		{ }
		else { GyroScopeAngle.x = Input.acceleration.x - GyroScopeAngle_Normalized.x; }

		if (Input.acceleration.y - GyroScopeAngle_Normalized.y > AngleLimit || Input.acceleration.y - GyroScopeAngle_Normalized.y < -AngleLimit)
		{ }
		else { GyroScopeAngle.y = Input.acceleration.y - GyroScopeAngle_Normalized.y; }
	}

	/// <summary>
	/// Any mode other than 0 or 1 leaves Timer unchanged.
	/// </summary>
	public void StartButton(int mode)
	{
		GyroReset();
		StartGame = true;
		Mode = mode;
		SpawnSteak(mode);

		if (Mode == 0) { Timer = EndlessStartTime; }
		else if (Mode == 1) { Timer = 0; }
	}

	/// <summary>
	/// Clearing both velocities stops the steak from carrying its old motion out of the spawn
	/// point.
	/// </summary>
	public void ResetSteak()
	{
		SteakObj.transform.rotation = SteakSpawnPos.transform.rotation;
		SteakObj.transform.position = SteakSpawnPos.transform.position;
		SteakObj.GetComponent<Rigidbody>().velocity = Vector3.zero;
		SteakObj.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
	}

	/// <summary>
	/// SteakObj comes from a lookup by the SteakObj tag, not from the object Instantiate returns.
	/// </summary>
	void SpawnSteak(int steak)
	{
		Instantiate(SteakPrefabs[steak], SteakSpawnPos.transform.position, SteakSpawnPos.transform.rotation);
		SteakObj = GameObject.FindGameObjectWithTag("SteakObj");
	}

	void FreezeSteak(bool Yes)
	{
		if (Yes) { SteakObj.GetComponent<Rigidbody>().isKinematic = true; }
		else { SteakObj.GetComponent<Rigidbody>().isKinematic = false; }
	}

	void Update()
	{
		if (Input.GetButtonDown("Cancel"))
		{ GameObject.Find("MiniGameManager").GetComponent<MiniGameManager>().Quit(); }
	}

	void FixedUpdate()
	{
		// Finish goes out as FinishB, which makes StartScript switch to its finish scene, and the
		// countdown's StartGame comes back in.
		GetComponent<StartScript>().FinishB = Finish;
		StartGame = GetComponent<StartScript>().StartGame;
		// Spawned makes this happen once, and always in mode 1.
		if (StartGame == true && Spawned == false)
		{ StartButton(1); Spawned = true; }

		// Steak.Ground is static and shared by every Steak instance.
		SteakTouchingPan = Steak.Ground;
		LimitGyro();

		if (Finish == false)
		{
			FinishPanel.SetActive(false);

			if (StartGame == true)
			{
				PlayingPanel.SetActive(true);
				StartPanel.SetActive(false);

				// Inside FixedUpdate, Time.deltaTime is the fixed step.
				if (Mode == 1) { Timer = Timer + Time.deltaTime; Cooked_Label.text = string.Empty; }
				else if (Mode == 0)
				{
					Timer = Timer - Time.deltaTime;
					Cooked_Label.text = "Cooked";
					if (Timer <= 0)
					{
						Camera.main.GetComponent<AudioSource>().PlayOneShot(CookedFinish_sfx);
						Finish = true;
					}
				}

				checksteakside();
				ControllPan();
				ControllOil();

			}
			else
			{
				PlayingPanel.SetActive(false);
				StartPanel.SetActive(true);
			}

		}
		else
		{
			// This branch runs every step while finished. After the first pass CheckMeatBurnStats
			// has set every heat to -0.1, so later passes add nothing to the side counts.
			FinishStats();
			PlayingPanel.SetActive(true);
			FinishPanel.SetActive(true);
			SteakObj.transform.position = SteakPlate.transform.position;
			SteakObj.transform.rotation = SteakPlate.transform.rotation;
			Camera.main.transform.position = CameraPlate.transform.position;
			Camera.main.transform.rotation = CameraPlate.transform.rotation;

			if (Mode == 0)
			{
				cookedMeat();
				StartCoroutine("ThrowPatties");
				FinishPanel_Box.SetActive(false);
			}
			else
			{
				FinishPanel_Box.SetActive(true);
			}

		}

		ParticleEffects();
		AudioEffects();

		//Text Label
		Timer_Label.text = Timer.ToString("F2");
		//
		if (Mode == 0)
		{
			// Once sides 3 and 4 both pass 0.2, the steak earns 7 seconds and one count, then
			// restarts raw at the spawn point.
			if (SteakHeat[3] > 0.2f && SteakHeat[4] > 0.2f)
			{ Timer = Timer + 7f; EndlessCount++; SteakHeat[3] = 0; SteakHeat[4] = 0; ResetMeatMat(); ResetSteak();Camera.main.GetComponent<AudioSource>().PlayOneShot(Cooked_sfx); }

			EndlessCount_Label.text = EndlessCount.ToString();
		}
		else if (Mode == 1)
		{
			EndlessCount_Label.text = string.Empty;
			// Mode 1 ends only when every side passes 0.2.
			if (SteakHeat[0] > 0.2f && SteakHeat[1] > 0.2f && SteakHeat[2] > 0.2f && SteakHeat[3] > 0.2f && SteakHeat[4] > 0.2f && SteakHeat[5] > 0.2f)
			{ Finish = true;Camera.main.GetComponent<AudioSource>().PlayOneShot(CookedFinish_sfx);}
		}

	}

	IEnumerator ThrowPatties()
	{
		count++;
		// count persists across coroutine starts, so with one start per step, patties keep
		// dropping while count is below EndlessCount; EndlessCount 4 gives three patties.
		if (count < EndlessCount)
		{ Instantiate(SteakPrefabs[Mode], new Vector3(SteakPlate.transform.position.x, SteakPlate.transform.position.y + 1.5f, SteakPlate.transform.position.z), SteakPlate.transform.rotation); }

		yield return new WaitForSeconds(0.1f);
	}

	/// <summary>
	/// Sorts each side into a band. Above -0.1 and below 0.2 is raw; above 0.2 and below 0.6 is
	/// good; above 0.5 is burned only when not already good, so 0.55 counts as good and 0.7 as
	/// burned. Each side is then set to -0.1, which matches no band on later calls.
	/// </summary>
	private void CheckMeatBurnStats()
	{
		int Index = 0;
		foreach (float ft in SteakHeat)
		{
			Index++;
			if (SteakHeat[Index - 1] < 0.2f && SteakHeat[Index - 1] > -0.1f)
			{ Raw_Sides = Raw_Sides + 1; }
			else if (SteakHeat[Index - 1] > 0.2f && SteakHeat[Index - 1] < 0.6f)
			{ Good_Sides = Good_Sides + 1; }
			else if (SteakHeat[Index - 1] > 0.5f)
			{ Burned_Sides = Burned_Sides + 1; }
			else if (SteakHeat[Index - 1] == -0.1f){/*Wont Count*/}

			SteakHeat[Index - 1] = -0.1f;
		}
	}

	private void FinishStats()
	{
		CheckMeatBurnStats();

		if (Mode == 0)
		{
			if (EndlessCount > BestEndlessCount)
			{
				BestEndlessCount = EndlessCount;
				PlayerPrefs.SetInt("Frying_Best_Endless_Count", EndlessCount);
				PlayerPrefs.Save();
			}
		}
		else
		{
			// In mode 1 the best result is the lowest time.
			if (Timer < BestTime)
			{
				BestTime = Timer;
				PlayerPrefs.SetFloat("Frying_Best_Time", Timer);
				PlayerPrefs.Save();
			}
		}

		// Checks run in order: 3 to 5 burned sides, more than 4 raw, exactly 5 good, 6 good, then
		// 6 burned. For example, 4 good and 2 raw match none of them and leave the label empty.
		string S = string.Empty;

		//
		if (Burned_Sides > 2 && Burned_Sides < 6)
		{ S = "Burned!"; }
		else if (Raw_Sides > 4)
		{ S = "Raw!"; }
		else if (Good_Sides > 4 && Good_Sides < 6)
		{ S = "Good!"; }
		else if (Good_Sides == 6)
		{ S = "Perfect!"; }
		else if (Burned_Sides == 6)
		{ S = "RIP!"; }

		//
		Stats_Label.text = S;
		Raw_Label.text = Raw_Sides.ToString();
		Good_Label.text = Good_Sides.ToString();
		Burned_Label.text = Burned_Sides.ToString();
	}

	private void ParticleEffects()
	{
		ParticleSystem.EmissionModule BubbleEmission = OilBubblesParticle.emission;
		if (OilTouch == true) { BubbleEmission.enabled = true; }
		else { BubbleEmission.enabled = false; }
	}

	/// <summary>
	/// Each Lerp moves the volume part of the way toward its target every step. With dry contact,
	/// HishAudio rises to full and PanOilAudio to 0.5. With oil contact, PanOilAudio rises to full
	/// and HishAudio drops to 0.4. With the steak airborne and dry, only HishAudio fades. Outside
	/// play, both fade at rate 4.
	/// </summary>
	private void AudioEffects()
	{

		if (Finish == false && StartGame == true)
		{
			if (SteakTouchingPan == true && OilTouch == false)
			{
				PanOilAudio.volume = Mathf.Lerp(PanOilAudio.volume, 0.5f, Time.deltaTime);
				HishAudio.volume = Mathf.Lerp(HishAudio.volume, 1, Time.deltaTime * 2);
			}
			else if (SteakTouchingPan == true && OilTouch == true)
			{
				PanOilAudio.volume = Mathf.Lerp(PanOilAudio.volume, 1, Time.deltaTime);
				HishAudio.volume = Mathf.Lerp(HishAudio.volume, 0.4f, Time.deltaTime);
			}
			else if (SteakTouchingPan == false && OilTouch == false)
			{
				HishAudio.volume = Mathf.Lerp(HishAudio.volume, 0, Time.deltaTime * 5);
			}
		}
		else
		{
			PanOilAudio.volume = Mathf.Lerp(PanOilAudio.volume, 0, Time.deltaTime * 4);
			HishAudio.volume = Mathf.Lerp(HishAudio.volume, 0, Time.deltaTime * 4);
		}
	}

	/// <summary>
	/// Builds the target rotation by writing quaternion x and z components directly. Controller
	/// axes are divided by 4, and tilt offsets are halved; for example, a tilt y offset of 0.3
	/// gives x 0.15. Flips come from Submit or a fast rotation rate.
	/// </summary>
	private void ControllPan()
	{

		Quaternion Controll = Pan.transform.localRotation;
		Quaternion Cam = Camera.main.transform.rotation;

		if (ControllerInput == true)
		{
			//Axis Rotation
			Controll.x = Input.GetAxis("Vertical") / 4f;
			Controll.z = -Input.GetAxis("Horizontal") / 4;
            //JumpPan
			if (Input.GetButton("Submit")){ SteakJump(0);}
            if (Input.gyro.rotationRate.x > FlipSpeed * 1.6){ SteakJump(0); }
		}
		else
		{
			//Gyroscope Rotation
			Controll.x = GyroScopeAngle.y /2;
			Controll.z = -GyroScopeAngle.x /2;
			//JumpPan
			if (Input.GetButton("Submit")) { SteakJump(0);}
			if (Input.gyro.rotationRate.x > FlipSpeed) { SteakJump(0); }
		}

		// The camera leans by a twelfth of the tilt, added to the pan view's rotation components,
		// and eases toward it at rate 2.
		Cam.x = -GyroScopeAngle.y / 12 + CameraPanPos.rotation.x;
		Cam.y = GyroScopeAngle.x / 12 + CameraPanPos.rotation.y;
		Camera.main.transform.rotation = Quaternion.Lerp(Camera.main.transform.rotation, Cam, Time.deltaTime * 2);

		// The pan eases toward its target at rate 3 with a controller and at rate 5 with tilt
		// control.
		if (ControllerInput == true)
		{
		Pan.transform.localRotation = Quaternion.Lerp(Pan.transform.localRotation, Controll, Time.deltaTime * 3);
		}
		else
		{
		Pan.transform.localRotation = Quaternion.Lerp(Pan.transform.localRotation, Controll, Time.deltaTime * 5);
		}
	}

	public void DoneButton()
	{ Finish = true; }

	private void checksteakside()
	{
		// Only the side facing down heats, moving toward 1 by dt/10 of the gap each step when dry,
		// or dt/30 in oil. With a 0.02 s step and dry contact, heat starting at 0 passes 0.2 after
		// about 112 steps, roughly 2.2 s.
		if (SteakTouchingPan == true && OilTouch == false) { SteakHeat[SteakSide] = Mathf.Lerp(SteakHeat[SteakSide], 1.0f, Time.deltaTime / 10); }
		else if (SteakTouchingPan == true && OilTouch == true) { SteakHeat[SteakSide] = Mathf.Lerp(SteakHeat[SteakSide], 1.0f, Time.deltaTime / 30); }

		if (SteakTouchingPan == true)
		{
			// Red and green fall by the heat value, blue by twice the heat, and occlusion equals
			// twice the heat. At heat 0.3, blue drops by 0.6.
			Color NewColor = SteakMats[SteakSide].color;
			NewColor.r = DefColor.r - SteakHeat[SteakSide];
			NewColor.g = DefColor.g - SteakHeat[SteakSide];
			NewColor.b = DefColor.b - (SteakHeat[SteakSide] * 2);
			SteakMats[SteakSide].SetFloat("_OcclusionStrength", (SteakHeat[SteakSide] * 2));

			if (SteakHeat[SteakSide] > 0.2f)
			{ SteakMats[SteakSide].mainTexture = CookedSteak_Texture; }
			else { SteakMats[SteakSide].mainTexture = RawSteak_Texture; }

			SteakMats[SteakSide].color = NewColor;
		}
	}

	//Follow The Steak
	private void ControllOil()
	{
		// The oil's local x and z ease toward the steak's world x and z plus OilRndD, which itself
		// eases each step toward a fresh random value between -0.5 and 0.5.
		Vector3 TempOil = OilObj.transform.localPosition;
		OilRndD = Mathf.Lerp(OilRndD, UnityEngine.Random.Range(-0.5f, 0.5f), Time.deltaTime);
		TempOil.x = Mathf.Lerp(TempOil.x, (SteakObj.transform.position.x + OilRndD), Time.deltaTime);
		TempOil.z = Mathf.Lerp(TempOil.z, (SteakObj.transform.position.z + OilRndD), Time.deltaTime);
		OilObj.transform.localPosition = TempOil;
	}

	//JumpAnimation
	public void SteakJump(float Force)
	{
		if (StartGame == true || Finish == false)
		{
			// No new flip starts while either flip state plays on layer 0. A Force of 0 plays
			// PanFlipMotion; any other value plays PanFlip.
			if (Anim.GetCurrentAnimatorStateInfo(0).IsName("PanFlip") == false)
			{
				if (Anim.GetCurrentAnimatorStateInfo(0).IsName("PanFlipMotion") == false)
				{
					if (Force == 0) { Anim.Play("PanFlipMotion", 0, 0f); }
					else { Anim.Play("PanFlip", 0, 0f); }
					// Only a steak resting on the pan is launched: an upward force of 100 plus
					// Force, and a torque of 60 times the pan rotation's quaternion components.
					if (Steak.Ground == true)
					{
						SteakObj.GetComponent<Rigidbody>().AddForce(new Vector3(0, 100 + Force, 0));
						SteakObj.GetComponent<Rigidbody>().AddTorque(new Vector3(Pan.transform.rotation.x * 60, Pan.transform.rotation.y * 60, Pan.transform.rotation.z * 60));
					}
				}
			}
		}
	}

	public void Restart()
	{
		//Restart fro the MiniGame Manager
		ResetMeatMat();
		// Materials and the steak are reset before the MiniGameManager restarts the game.
		ResetSteak();
		GameObject.Find("MiniGameManager").GetComponent<MiniGameManager>().RestartGame();
	}

    public void Quit()
    {
        GameObject.Find("MiniGameManager").GetComponent<MiniGameManager>().Quit();
    }

    public void RestartButton()
	{ Restart(); }

	int count;
}
