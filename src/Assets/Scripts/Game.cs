/*
 * Runs one round of the level. It localises two buttons, sizes the on-screen controls from the
 * screen height, and waits seven seconds before enabling play and the HUD. It then sends planes
 * toward randomly picked silos at a shrinking interval until no silo is left, and at that point it
 * saves the high score and lays out an end screen. Other scripts report hits through PlaneHit and
 * lost silos through RemoveSilo. The menu and try-again handlers load scenes and show an
 * interstitial ad. Start relies on the button references that Awake fills in.
 */
using UnityEngine;  
using System.Collections;
using UnityEngine.UI;  
using CnControls;
using GoogleMobileAds.Api;

public class Game : MonoBehaviour {
	/// <summary>
	/// Height of the last plane spawned; the next one must differ. Its starting value of 0 is not
	/// in heights, so the first pick always passes.
	/// </summary>
	int lastSelectedHeight=0;
	/// <summary>
	/// Spawn interval after each plane; it drops by 0.25 per spawn while above 2, giving 11, 10.75,
	/// … down to a floor of 2.
	/// </summary>
	float timeOutResetTime =11;
	public Font normal,thai,other;
	SmartLocalization.LanguageManager lm;
	Player player;
	public bool isPlaying;
	/// <summary>
	/// Countdown to the next spawn; the first plane appears about 10 s after the scene starts,
	/// whatever isPlaying is.
	/// </summary>
	float timeOut =10;
	
	/// <summary>
	/// Candidate flight altitudes; all seven differ, so re-rolling for a new height always ends.
	/// </summary>
	int[] heights = new int[] {30,40,50,60,70,80,100};
	/// <summary>
	/// Target scale the reticle grows toward once the intro is over.
	/// </summary>
	Vector3 fullRect;
	GameObject joystick;
	Transform reticle;
	/// <summary>
	/// True from the end of the intro until the reticle's x scale passes 1.5.
	/// </summary>
	bool sceneEnded;
	int planeHitCount =0;
	RectTransform screen,planeicon,planesHit;
	/// <summary>
	/// Silos still standing; the level ends when this list is empty, and Start reads silos[0], so
	/// it must hold at least one at load.
	/// </summary>
	public System.Collections.Generic.List<GameObject> silos;
	public GameObject spitfire;
	GameObject lastSelectedSilo;
	/// <summary>
	/// Set once the round ends; it switches Update to fading out and makes GoToMenu load the menu
	/// at once.
	/// </summary>
	bool gameFinished;
	AudioSource outro,ambient,siren;
	RectTransform tryagainButton,menuButton,fireButton;
	AudioSource intro;
	
	void Awake()
	{
		// Fetched in Awake so setTexts can use them; GameObject.Find only returns active objects,
		// so both buttons must be active when the scene loads.
		menuButton = GameObject.Find("menuButton").GetComponent<RectTransform>();
		tryagainButton = GameObject.Find("tryagainButton").GetComponent<RectTransform>();
		lm = SmartLocalization.LanguageManager.Instance;
		// PlayerPrefs gives an empty string if no language was ever saved.
		lm.ChangeLanguage(PlayerPrefs.GetString("language"));
		setTexts();
	}
	
	void setTexts()
	{
		// Each row pairs a localisation key with the object whose Text shows it; the loop below
		// reads exactly these two rows.
		object[,] setTo = new object[,]{
			{"Menu", menuButton.gameObject},
			{"Try Again",tryagainButton.gameObject},
		};
		
		Font useFont = normal;
		if (PlayerPrefs.GetString("language").Equals("th"))
		{
			useFont = thai;
		}
		
		for (int i = 0; i < 2; i++)
		{
			string val = LanguageHelper.GetTextValue((string)setTo[i,0]);
			GameObject t = (GameObject)setTo[i,1];
			
			// Languages in this list switch to the `other` font and skip the scaling step; all
			// other languages keep the Thai or normal font.
			bool useElse = false;
			string[] others = {"en","it","pt","sw","ms","id","nl","sl"};
			for (int j=0; j < others.Length; j++)
				if (others[j].Equals(PlayerPrefs.GetString("language")))
					useElse = true;
			
			if (useElse)
			{
				useFont = other;
			}
			else
			{
				// With the lookup table empty, the loop body never runs and resize stays 1.
				float resize = 1;
				string[,] lookup = new string[,]{};
				
				for (int j =0; j < 0; j++)
				{
					if (PlayerPrefs.GetString("language").Equals(lookup[j,0]) && i==int.Parse(lookup[j,1]))
					{
						resize = float.Parse(lookup[j,2]);
					}
				}
				
				
				t.transform.localScale = new Vector3(resize,resize,0);
			}
			
			
			t.GetComponent<Text>().font = useFont;
			t.GetComponent<Text>().text = val;
		
		}
	}
	
	public void TryAgain()
	{
		Application.LoadLevel(1);
		GameObject.Find("Main Camera").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
	}
	/// <summary>
	/// During play it fades out through GoMenu first; once the round has finished, the fade has
	/// already happened, so it loads the menu directly.
	/// </summary>
	public void GoToMenu()
	{
		if (gameFinished)
		{
			Application.LoadLevel(0);
			GameObject.Find("Main Camera").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
		}
		else
		{
			isPlaying = false;
			StartCoroutine(GoMenu());
		}
		
	
	}
	
	/// <summary>
	/// Fades the overlay to opaque over 2 s, hides the HUD and quietens every Spitfire-tagged
	/// plane, then loads scene 0 once the fade is done.
	/// </summary>
	IEnumerator GoMenu()
	{
		screen.GetComponent<Image>().CrossFadeAlpha(1,2,false);
		joystick.SetActive(false);
		fireButton.gameObject.SetActive(false);
		planesHit.gameObject.SetActive(false);
		planeicon.gameObject.SetActive(false);
		menuButton.gameObject.SetActive(false);
		GameObject[] spits = GameObject.FindGameObjectsWithTag("Spitfire");
		foreach(GameObject go in spits)
		{
			if (go != null)
				go.GetComponent<Plane>().quieten = true;
		}
		yield return new WaitForSeconds(2);
		Application.LoadLevel(0);
		GameObject.Find("Main Camera").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
	}
	
	IEnumerator DoIntro()
	{
		yield return new WaitForSeconds(0.01f);
		intro.Play();
	}
	
	// Use this for initialization
	void Start () {
		player = GameObject.Find("m55").GetComponent<Player>();
		
		tryagainButton.gameObject.SetActive(false);
		// UI sizes come from the screen height. At 1080 px the menu font is 54 and the button is
		// 324×81.
		menuButton.GetComponent<Text>().fontSize = (int)(Screen.height*0.05f);
		menuButton.sizeDelta = new Vector2(Screen.height*0.3f,Screen.height*0.075f);
		menuButton.anchoredPosition = new Vector2(Screen.height*-0.01f,0);
		menuButton.gameObject.SetActive(false);
		// Screen.height/5 is integer division before the float assignment. 1080 and 1084 both give
		// 216.
		float fireButtonSize =  Screen.height/5;
		fireButton = GameObject.Find("fireButton").GetComponent<RectTransform>();
		fireButton.sizeDelta = new Vector2(fireButtonSize,fireButtonSize);
		fireButton.anchoredPosition = new Vector2(fireButtonSize*-0.3f,fireButtonSize*0.6f);
		fireButton.gameObject.SetActive(false);
		// Relies on the component order: 0 ambient, 1 siren, 2 intro, 3 outro. At least four
		// AudioSources are needed.
		AudioSource[] auds = GetComponents<AudioSource>();
		ambient = auds[0];
		siren = auds[1];
		outro = auds[3];
		
		intro = auds[2];
		StartCoroutine(DoIntro());
		
		fullRect = new Vector3(2,2,0);
		joystick = GameObject.Find("Joystick");
		// The joystick is half the screen height, its base 40% of that, and the stick 60% of the
		// base.
		float jsSize = Screen.height*0.5f;
		joystick.GetComponent<RectTransform>().sizeDelta = new Vector2(jsSize,jsSize);
		joystick.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
		joystick.transform.FindChild("JoystickBase").GetComponent<RectTransform>().sizeDelta = new Vector2(jsSize*0.4f,jsSize*0.4f);
		joystick.transform.FindChild("JoystickBase").GetComponent<RectTransform>().anchoredPosition = new Vector2(jsSize*-0.15f,jsSize*-0.05f);
		joystick.transform.FindChild("Stick").GetComponent<RectTransform>().sizeDelta = joystick.transform.FindChild("JoystickBase").GetComponent<RectTransform>().sizeDelta*0.6f;
		joystick.transform.FindChild("Stick").GetComponent<RectTransform>().anchoredPosition = new Vector2(jsSize*-0.15f,jsSize*-0.05f);
		
		// The joystick's Awake is called again after its children are resized, and before it is
		// hidden until the intro ends.
		joystick.GetComponent<SimpleJoystick>().Awake();
		joystick.SetActive(false);
		reticle = GameObject.Find("Reticle").transform;
		// Starts invisible; Update grows it toward fullRect after EndScene sets sceneEnded.
		reticle.localScale = Vector3.zero;
		screen = GameObject.Find("screen").GetComponent<RectTransform>();
		screen.sizeDelta = new Vector2(Screen.width,Screen.height);
		screen.anchoredPosition = new Vector2(0,0);
		
		planeicon = GameObject.Find("planeicon").GetComponent<RectTransform>();
		// Integer division again: 1080/10 = 108, so the counter font is 72 and the counter sits
		// 140.4 px from the icon's anchor.
		float planeiconsize = Screen.height/10;
		planeicon.sizeDelta = new Vector2(planeiconsize,planeiconsize);
		planeicon.anchoredPosition = new Vector2(Screen.height*0.01f,0);
		
		planesHit = GameObject.Find("planesHit").GetComponent<RectTransform>();
		planesHit.GetComponent<Text>().fontSize = (int)(planeiconsize/1.5f);
		planesHit.sizeDelta = new Vector2(planeiconsize,planeiconsize);
		planesHit.anchoredPosition = new Vector2(planeiconsize*1.3f ,0);
		
		
		planesHit.gameObject.SetActive(false);
		planeicon.gameObject.SetActive(false);
		
		// With more than one silo, this makes the first plane avoid silos[0]; an empty list throws
		// here.
		lastSelectedSilo = silos[0];
		
		// The overlay fades to clear over 5 s, while the HUD pieces drop to alpha 0 at once so
		// EndScene and FinishLevel can fade them in.
		screen.GetComponent<Image>().CrossFadeAlpha(0,5,false);
		planesHit.GetComponent<Text>().CrossFadeAlpha(0,0,false);
		planeicon.GetComponent<Image>().CrossFadeAlpha(0,0,false);
		menuButton.GetComponent<Text>().CrossFadeAlpha(0,0,false);
		tryagainButton.GetComponent<Text>().CrossFadeAlpha(0,0,false);
		
		// Starts the 7-second intro timer that enables play.
		StartCoroutine(EndScene());
	}
	
	/// <summary>
	/// Each hit stops any iTween on the counter, fades it out in 0.1 s, and changePoints writes the
	/// new count and fades it back after 0.15 s. Overlapping hits each write the count current at
	/// that moment.
	/// </summary>
	public void PlaneHit()
	{
		planeHitCount++;
		iTween.Stop(planesHit.gameObject);
		planesHit.GetComponent<Text>().CrossFadeAlpha(0,0.1f,false);
		StartCoroutine(changePoints());
	}
	
	IEnumerator changePoints()
	{
		yield return new WaitForSeconds(0.15f);
		planesHit.GetComponent<Text>().text = planeHitCount.ToString();
		planesHit.GetComponent<Text>().CrossFadeAlpha(1,0.1f,false);
	}
	
	IEnumerator EndScene()
	{
		// After 7 s, removes the intro truck and soldiers, turns on the controls and HUD, and sets
		// sceneEnded so Update grows the reticle.
		yield return new WaitForSeconds(7);
		isPlaying=true;
		Destroy(GameObject.Find("truck"));
		Destroy(GameObject.Find("soldiers"));
		joystick.SetActive(true);
		fireButton.gameObject.SetActive(true);
		sceneEnded = true;
		planesHit.gameObject.SetActive(true);
		planeicon.gameObject.SetActive(true);
		menuButton.gameObject.SetActive(true);
		planesHit.GetComponent<Text>().CrossFadeAlpha(1,1.5f,false);
		planeicon.GetComponent<Image>().CrossFadeAlpha(1,1.5f,false);
		menuButton.GetComponent<Text>().CrossFadeAlpha(1,1.5f,false);
	}
	
	/// <summary>
	/// Removing the last silo makes the next Update start FinishLevel.
	/// </summary>
	public void RemoveSilo(GameObject s)
	{
		silos.Remove(s);
	}
	
	/// <summary>
	/// The stored score is only raised. Stored 5 with 7 hits saves 7; with 3 hits it stays 5.
	/// </summary>
	IEnumerator FinishLevel()
	{
		if (!PlayerPrefs.HasKey("HighScore"))
		{
			PlayerPrefs.SetInt("HighScore",planeHitCount);
		}
		else
		{
			if (PlayerPrefs.GetInt("HighScore") < planeHitCount)
				PlayerPrefs.SetInt("HighScore",planeHitCount);
		}
		isPlaying=false;
		// Set before the first yield, so the same frame's StartCoroutine call leaves Update in its
		// finished branch and FinishLevel never starts twice.
		gameFinished = true;
		
		joystick.SetActive(false);
		fireButton.gameObject.SetActive(false);
		planesHit.GetComponent<Text>().CrossFadeAlpha(0,1,false);
		planeicon.GetComponent<Image>().CrossFadeAlpha(0,1,false);
		menuButton.GetComponent<Text>().CrossFadeAlpha(0,1,false);
		GameObject[] spits = GameObject.FindGameObjectsWithTag("Spitfire");
		foreach(GameObject go in spits)
		{
			if ( go != null)
			go.GetComponent<Plane>().quieten = true;
		}
		outro.Play();
		// The outro plays for 4 s, then the overlay fades to opaque over 5 s. The HUD is
		// rearranged 3 s into that fade, while it is still hidden.
		yield return new WaitForSeconds(4);
		screen.GetComponent<Image>().CrossFadeAlpha(1,5,false);
		yield return new WaitForSeconds(3);
		// At 1080 px, iconsize is 270 and the counter font is 180. The icon's right pivot and the
		// counter's left pivot put them side by side, 54 px apart, near mid-screen.
		float iconsize=Screen.height/4;
		planeicon.sizeDelta = new Vector2(iconsize,iconsize);
		planeicon.pivot = new Vector2(1,0.5f);
		planeicon.anchoredPosition = new Vector2(Screen.width*0.5f+iconsize*0.1f,Screen.height*-0.3f);
		
		planesHit.GetComponent<Text>().fontSize=(int)(iconsize/1.5f);
		planesHit.sizeDelta = new Vector2(iconsize,iconsize);
		planesHit.pivot = new Vector2(0,0.5f);
		planesHit.anchoredPosition = new Vector2(Screen.width*0.5f+iconsize*0.3f,Screen.height*-0.3f);
		
		menuButton.GetComponent<Text>().fontSize=(int)(Screen.height*0.08f);
		menuButton.sizeDelta = new Vector2(Screen.width*0.5f,Screen.height*0.1f);
		menuButton.pivot = new Vector2(0.5f,0.5f);
		menuButton.anchoredPosition = new Vector2(Screen.width*-0.5f,Screen.height*-0.8f);
		menuButton.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		
		tryagainButton.GetComponent<Text>().fontSize=(int)(Screen.height*0.08f);
		tryagainButton.sizeDelta = new Vector2(Screen.width*0.6f,Screen.height*0.1f);
		tryagainButton.anchoredPosition = new Vector2(Screen.width*-0.5f,Screen.height*-0.6f);
		
		// One second later the score, menu and try-again texts fade in over the dark overlay.
		yield return new WaitForSeconds(1);
		planesHit.GetComponent<Text>().CrossFadeAlpha(1,1,false);
		planeicon.GetComponent<Image>().CrossFadeAlpha(1,1,false);
		menuButton.GetComponent<Text>().CrossFadeAlpha(1,1,false);
		tryagainButton.gameObject.SetActive(true);
		tryagainButton.GetComponent<Text>().CrossFadeAlpha(1,1,false);
		
	}
	
	// Update is called once per frame
	void Update () {
		if (!gameFinished)
		{
			if (sceneEnded)
			{
				// Each frame closes 3.2·deltaTime of the gap to scale 2, about 5% per frame at 60
				// fps. Growth stops once x passes 1.5.
				reticle.localScale = Vector3.Lerp(reticle.localScale, fullRect, Time.deltaTime*3.2f);
				if (reticle.localScale.x > 1.5f)
				{
					sceneEnded = false;
				}
			}
			
			
			
			// Spawning counts down from scene start, not from when isPlaying becomes true.
			if (silos.Count > 0)
			{
				timeOut-=Time.deltaTime;
				if (timeOut<0)
				{
					// The int Random.Range excludes its max, so every index can be picked. With
					// one silo, the repeat check is skipped and that silo is reused.
					GameObject chosenSilo = silos[Random.Range(0,silos.Count)];
					if (silos.Count >1)
						while (lastSelectedSilo == chosenSilo)
							chosenSilo = silos[Random.Range(0,silos.Count)];
					lastSelectedSilo = chosenSilo;
					
					int chosenHeight = heights[Random.Range(0,heights.Length)];
					while (lastSelectedHeight == chosenHeight)
						chosenHeight = heights[Random.Range(0,heights.Length)];
					
					lastSelectedHeight = chosenHeight;
					
					// Spawns at x from -600 to 600 at the chosen height, 1000 units out on z. It
					// aims at the silo's position raised to that same height, so the aim is level,
					// then turns -90° about its own x axis.
					GameObject newSpit = (GameObject)Instantiate(spitfire, new Vector3(Random.Range(-600,601),chosenHeight,1000),Quaternion.identity);
					newSpit.transform.LookAt(new Vector3(chosenSilo.transform.position.x,chosenHeight,chosenSilo.transform.position.z));
					newSpit.transform.Rotate(-90,0,0,Space.Self);
					
					timeOut = timeOutResetTime;
					// The interval drops by 0.25 s per spawn until it reaches 2 s.
					if (timeOutResetTime >2)
						timeOutResetTime-=0.25f;
				}
			}
			else
			{
				// This runs only once, since FinishLevel sets gameFinished before yielding.
				StartCoroutine(FinishLevel());
			}
			
		}
		else
		{
			// Lerping by a deltaTime factor each frame shrinks the reticle and eases the siren and
			// ambient volumes toward zero.
			reticle.localScale = Vector3.Lerp(reticle.localScale, Vector3.zero, Time.deltaTime*3.2f);
			siren.volume = Mathf.Lerp(siren.volume, 0, Time.deltaTime);
			ambient.volume = Mathf.Lerp(ambient.volume, 0, Time.deltaTime);
		}
		
	}
}
