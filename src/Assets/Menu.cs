/*
 * Runs the title screen. Awake switches to the device language when it is supported, saves it in
 * PlayerPrefs under "language", and fills the two button labels with localized text in a font
 * chosen for that language. Start sizes and places each UI element as a fraction of the screen
 * height, and shows the high score group only when a score is stored. It also fades the
 * full-screen overlay out and the buttons in, applies the stored audio setting, and starts a loop
 * that respawns the truck and soldiers. Update swings the turret base back and forth. Releasing
 * the play button fades the overlay back in and loads scene index 1 two seconds later, while
 * releasing the audio button toggles the "AudioOn" preference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;
using CnControls;

public class Menu:MonoBehaviour
{
	public bool dialogShown;
	public Font normal;
	public Font thai;
	public Font other;

	private RectTransform playButton;
	private RectTransform audioButton;
	private RectTransform highscore;
	private RectTransform audioTick;
	private RectTransform trophy;
	private RectTransform plane;
	private RectTransform screen;
	private LanguageManager lm;
	public GameObject truckPrefab;
	public GameObject soldiersPrefab;
	private GameObject truck;
	private GameObject soldiers;
	private Transform turretBase;
	private Transform rotaters;
	private Transform truckSpawn;
	private Transform soldiersSpawn;
	public int fontsize;
	public Sprite ticked;
	public Sprite unticked;
	private float posTimeOut = 5f;
	/// <summary>
	/// Target yaw in degrees for the current turret swing; Update switches it between 220 and 160
	/// each time the turret reaches it.
	/// </summary>
	private float turretBaseRot = 220f;
	/// <summary>
	/// True while the turret base is turning toward 220 degrees, with yaw increasing.
	/// </summary>
	private bool left = true;

	void Awake()
	{
		lm = LanguageManager.Instance;
		
		string deviceLanguage = lm.GetSupportedSystemLanguage().languageCode; // deviceLanguage will contain the two letter language code of the Unity Application.systemLanguage value if the language is supported.
		
		// When the device language is not supported, whatever "language" value is already saved
		// stays in place.
		if(lm.IsLanguageSupported(deviceLanguage))
		{
			lm.ChangeLanguage(deviceLanguage); // Set the App's language to the phone's system language
			PlayerPrefs.SetString("language", deviceLanguage);
		}
		
		// Called from Awake, so the labels get their text and font before Start resizes them.
		setTexts();
	}
	
	void setTexts()
	{
		// Each row pairs a localization key with the name of the scene object that shows it; the
		// row index i is also what the per-language size table matches on.
		string[, ] buttonTexts = new string[, ] {
			{"Play","playButton"},
			{"Audio","audioButton"}
		};
		
		// The font starts as normal, becomes thai for "th", and is replaced by other for any
		// language in langs.
		Font f = normal;
		if(PlayerPrefs.GetString("language").Equals("th"))
		{
			f = thai;
		}

		for(int i = 0;i<buttonTexts.GetLength(0);i++)
		{
			string txt = LanguageHelper.GetTextValue(buttonTexts[i,0]);
			GameObject go = GameObject.Find(buttonTexts[i,1]);

			
			// Languages in this list use the other font and keep the button's current scale.
			bool useOtherFont = false;
			string[] langs = new string[]
			{
				"en", "es", "fr", "de", "it", "tr", "sw", "ro", "ms", "id", "nl", "da", "no", "sl", "sv"
			};
			
			for(int j = 0; j < langs.Length; j++)
			{
				if(langs[j].Equals(PlayerPrefs.GetString("language")))
				{
					useOtherFont = true;
				}
			}
			
			if(useOtherFont)
			{
				f = other;
			}
			else
			{
				// Rows of strings are read as language code, button row index and scale; a match
				// replaces the default scale of 1 for that button, and z is set to 0.
				float size = 1;
				string[,] strings = new string[,]{};
				for(int j=0;j<strings.GetLength(0);j++)
				{
					if(PlayerPrefs.GetString("language").Equals(strings[j,0]) && i==int.Parse(strings[j,1]))
					{
						size = float.Parse(strings[j,2]);
					}
				}
				go.transform.localScale = new Vector3(size,size,0);
			}
			go.GetComponent<Text>().font = f;
			go.GetComponent<Text>().text = txt;
		}
	}

	public void PlayGame()
	{
		dialogShown = true;
		// These are the same six elements that Start fades in; they fade out over 1 second while
		// the overlay turns opaque over 2 seconds, which matches the wait in StartGame.
		GameObject[] gameobjects = new GameObject[6] { playButton.gameObject, audioButton.gameObject, audioTick.gameObject, trophy.gameObject, plane.gameObject, highscore.gameObject};
		foreach(GameObject go in gameobjects)
		{
			iTween.FadeTo(go, iTween.Hash("alpha", 0, "time", 1f, "easetype", iTween.EaseType.linear));
		}
		iTween.FadeTo(screen.gameObject, iTween.Hash("alpha", 1, "time", 2f, "easetype", iTween.EaseType.linear));
		StartCoroutine(StartGame());
	}

	public void ButtonDown(RectTransform rect)
	{
		// Any rect other than playButton is treated as the audio button, so both its label and its
		// tick turn yellow while pressed.
		if(rect == playButton)
		{
			playButton.GetComponent<Text>().color = Color.yellow;
		}
		else
		{
			audioButton.GetComponent<Text>().color = Color.yellow;
			audioTick.GetComponent<Image>().color = Color.yellow;
		}
	}

	public void ButtonUp(RectTransform rect)
	{
		if(rect == playButton)
		{
			playButton.GetComponent<Text>().color = Color.white;
			// Turning on raycasts makes the fading overlay catch further taps before the scene
			// loads.
			screen.GetComponent<Image>().raycastTarget = true;
			screen.GetComponent<Image>().CrossFadeAlpha(1f, 2f, false);
			StartCoroutine(StartGame());
		}
		else
		{
			audioButton.GetComponent<Text>().color = Color.white;
			audioTick.GetComponent<Image>().color = Color.white;
			// Flips AudioOn between 1 and 0, so 1 becomes 0 and 0 becomes 1; SetAudio then applies
			// the new value.
			PlayerPrefs.SetInt("AudioOn", (PlayerPrefs.GetInt("AudioOn") == 1 ? 0 : 1));
			SetAudio();
		}
	}
	
	/// <summary>
	/// Mirrors AudioOn into the tick sprite and the global listener volume: 1 means ticked at full
	/// volume, and any other value means unticked and muted.
	/// </summary>
	void SetAudio()
	{
		if(PlayerPrefs.GetInt("AudioOn") == 1)
		{
			audioTick.GetComponent<Image>().sprite = ticked;
			AudioListener.volume = 1f;
		}
		else
		{
			audioTick.GetComponent<Image>().sprite = unticked;
			AudioListener.volume = 0f;
		}
	}

	IEnumerator StartGame()
	{
		// Waits for the 2-second overlay fade before loading scene index 1 and asking the ad
		// component on "Main Camera" for an interstitial.
		yield return new WaitForSeconds(2);
		Application.LoadLevel(1);
		GameObject.Find("Main Camera").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
	}

	void Start()
	{
		Input.gyro.enabled = true;
		
		// Sizes scale with screen height. For example, 1080 px gives fontsize 108, margin 54 and a
		// play label of 194 (108 × 1.8 = 194.4, truncated).
		fontsize = Screen.height/10;
		int margin = (int)(fontsize*0.5f);
		
		playButton = GameObject.Find("playButton").GetComponent<RectTransform>();
		playButton.GetComponent<Text>().fontSize = (int)(fontsize*1.8f);
		playButton.sizeDelta = new Vector2(Screen.height*0.5f,Screen.height*0.2f);
		playButton.anchoredPosition = new Vector2(Screen.height*-0.05f,Screen.height*0.15f);
		
		audioButton = GameObject.Find("audioButton").GetComponent<RectTransform>();
		audioButton.GetComponent<Text>().fontSize = fontsize;
		audioButton.sizeDelta = new Vector2(Screen.height*0.5f,Screen.height*0.1f);
		audioButton.anchoredPosition = new Vector2(Screen.height*-0.175f,Screen.height*-0.2f);
		
		audioTick = GameObject.Find("audioTick").GetComponent<RectTransform>();
		audioTick.sizeDelta = new Vector2(Screen.height*0.125f,Screen.height*0.125f);
		audioTick.anchoredPosition = new Vector2(0,Screen.height*-0.175f);

		// Screen.height/3 is integer division done before the float conversion, so 1000 px gives
		// 333.
		float trophysize = Screen.height/3;

		trophy = GameObject.Find("trophy").GetComponent<RectTransform>();
		trophy.sizeDelta = new Vector2(trophysize,trophysize);
		trophy.anchoredPosition = new Vector2(margin,-margin);

		plane = GameObject.Find("plane").GetComponent<RectTransform>();
		// The plane icon is a third of the trophy size, offset from the trophy's corner by 1.6
		// margins across and 1.2 margins down.
		plane.sizeDelta = trophy.sizeDelta * 0.33f;
		plane.anchoredPosition = new Vector2(trophy.anchoredPosition.x + margin*1.6f, trophy.anchoredPosition.y - margin*1.2f);

		highscore = GameObject.Find("highscore").GetComponent<RectTransform>();
		highscore.GetComponent<Text>().fontSize = (int)(trophysize*0.31f);
		highscore.sizeDelta = new Vector2(trophysize,trophysize);
		highscore.anchoredPosition = new Vector2(trophy.anchoredPosition.x + trophysize * 0.58f, trophy.anchoredPosition.y - trophysize*0.7f);

		// With no stored HighScore, the trophy, plane icon and score text are hidden.
		if(PlayerPrefs.HasKey("HighScore"))
		{
			highscore.GetComponent<Text>().text = PlayerPrefs.GetInt("HighScore").ToString();
		}
		else
		{
			trophy.gameObject.SetActive(false);
			highscore.gameObject.SetActive(false);
			plane.gameObject.SetActive(false);
		}
		
		screen = GameObject.Find("screen").GetComponent<RectTransform>();
		screen.sizeDelta = new Vector2(Screen.width,Screen.height);

		// The overlay fades to transparent over 3 seconds while the six elements fade in from
		// alpha 0 after a 1-second delay.
		screen.GetComponent<Image>().CrossFadeAlpha(0f, 3f, false);
		GameObject[] gameobjects = new GameObject[6] { playButton.gameObject, audioButton.gameObject, audioTick.gameObject, trophy.gameObject, plane.gameObject, highscore.gameObject};
		foreach(GameObject go in gameobjects)
		{
			iTween.FadeFrom(go, iTween.Hash("alpha", 0, "delay", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
		}
		
		truckSpawn = GameObject.Find("SpawnTruck").transform;
		soldiersSpawn = GameObject.Find("SpawnSoldiers").transform;
		// These start as the scene's own truck and soldiers; DoSpawning later replaces them with
		// prefab copies.
		truck = GameObject.Find("truck");
		soldiers = GameObject.Find("soldiers");
		turretBase = GameObject.Find("turretbase").transform;

		// On first launch AudioOn defaults to 1, so audio starts on.
		if(!PlayerPrefs.HasKey("AudioOn"))
		{
			PlayerPrefs.SetInt("AudioOn", 1);
		}
		SetAudio();
		StartCoroutine(DoSpawning());
	}

	/// <summary>
	/// Every 15 seconds this destroys the current truck and soldiers, creates fresh ones at the
	/// spawn points, and starts a new run of itself to repeat.
	/// </summary>
	IEnumerator DoSpawning()
	{
		yield return new WaitForSeconds(15);
		Destroy(truck);
		Destroy(soldiers);
		truck = Instantiate(truckPrefab, truckSpawn.position, truckSpawn.rotation) as GameObject;
		soldiers = Instantiate(soldiersPrefab, soldiersSpawn.position, soldiersSpawn.rotation) as GameObject;
		StartCoroutine(DoSpawning());
	}
	
	/// <summary>
	/// Sweeps the turret yaw between 160 and 220 degrees at 5 degrees per second. Starting at 200
	/// with left true, it reaches 220 in about 4 seconds and then needs about 12 seconds to fall to
	/// 160.
	/// </summary>
	void Update()
	{
		if(left)
		{
			if(turretBase.localEulerAngles.y < turretBaseRot)
			{
				turretBase.localEulerAngles += new Vector3(0,Time.deltaTime*5,0);
			}
			else
			{
				left = false;
				turretBaseRot = 160f;	
			}
		}
		else
		{
			if(turretBase.localEulerAngles.y > turretBaseRot)
			{
				turretBase.localEulerAngles -= new Vector3(0,Time.deltaTime*5,0);
			}
			else
			{
				left = true;
				turretBaseRot = 220f;	
			}
		}
	}
}
