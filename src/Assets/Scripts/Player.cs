/*
 * Controls the player's four-barrel turret. Every frame the guns ease toward a recoil or rest
 * position, and while Game.isPlaying the joystick turns the base and tilts the rotaters within
 * limits. While fire is held, each volley fires all four bullet chains and raycasts from the
 * camera through the reticle to damage a Plane. It also shows muzzle flashes, spawns bullets from
 * two barrels and plays the shot sound. FlashOff hides the flashes 0.03 seconds later, and
 * ShootPressed sets the fire state from the UI.
 */
using UnityEngine;
using System.Collections;
using CnControls;
using System.Collections.Generic;

public class Player : MonoBehaviour {
	
	private bool android = true;
	private Transform mainCamera;
	private Transform reticle;
	private float sensitivity = 0.05f;
	private bool flashOn;
	public BulletChain[] bulletchains;
	public GameObject metalImpact;
	public LayerMask shootable;
	public GameObject bullet;
	private Transform[] bulletDirection = new Transform[4];
	private Transform[] muzzleFlashes = new Transform[4];
	private float bulletTimer = 0;
	private Transform turretbase;
	private Transform rotaters;
	private float joystickX;
	private float joystickY;
	private Transform beam;
	private GameObject muzzlelight;
	private AudioSource shot;
	private Transform cam;
	private Game game;
	private Vector3[] gunCurrentPos = new Vector3[4];
	/// <summary>
	/// The recoil pose is the rest pose moved 0.07 up and 0.2 forward in local space; guns ease
	/// toward it while flashOn is set.
	/// </summary>
	private Vector3[] gunFirePos = new Vector3[4];
	public Transform[] guns;
	private bool fired = false;

	void Start () {
		android = true;
		reticle = GameObject.Find("Reticle").transform;
		mainCamera = Camera.main.transform;
		game = GameObject.Find("Game").GetComponent<Game>();
		turretbase = transform.FindChild("turretbase");
		rotaters = turretbase.FindChild("rotaters");
		cam = GameObject.Find("Cam").transform;
		// guns, bulletchains and the scene objects bulletDirection1 to bulletDirection4 must each
		// supply at least four entries.
		for(int i=0;i<4;i++)
		{
			gunCurrentPos[i] = guns[i].localPosition;
			gunFirePos[i] = gunCurrentPos[i] + new Vector3(0,0.07f,0.2f);
		}
		beam = GameObject.Find("beam").transform;
		for(int i=0;i<4;i++)
		{
			bulletDirection[i] = GameObject.Find("bulletDirection"+ (i+1)).transform;
			muzzleFlashes[i] = bulletDirection[i].FindChild("muzzleflash");
			muzzleFlashes[i].gameObject.SetActive(false);
		}
		
		muzzlelight = GameObject.Find("muzzlelight");
		muzzlelight.SetActive(false);
		AudioSource[] a = GetComponents<AudioSource>();
		shot = a[0];
	}

	public void ShootPressed(bool pressed)
	{
		fired = pressed;
	}

	void Update()
	{
		for(int i=0;i<4;i++)
		{
			guns[i].localPosition = Vector3.Lerp(guns[i].localPosition, (flashOn) ? gunFirePos[i] : gunCurrentPos[i], Time.deltaTime*15);
		}
		if(!game.isPlaying)
		{
			return;
		}

		joystickX = CnInputManager.GetAxis("Horizontal");
		joystickY = CnInputManager.GetAxis("Vertical");
		// At full stick deflection the turret turns about 42 degrees per second.
		float moveSpeed = Time.deltaTime*42;
		
		turretbase.Rotate(Vector3.forward * (moveSpeed*-joystickX));
		if(joystickY > 0)
		{
			Quaternion q = rotaters.localRotation;
			// Limits use the x component of the rotaters' quaternion, not an angle: tilting up is
			// allowed only while x is above 0.4, and tilting down only while x is below 0.84.
			if(q.x > 0.4f)
			{
				rotaters.Rotate(Vector3.left * (moveSpeed*joystickY));
			}
		}
		if(joystickY < 0)
		{
			Quaternion q = rotaters.localRotation;
			if(q.x < 0.84f)
			{
				rotaters.Rotate(Vector3.left * (moveSpeed*joystickY));
			}
		}

		if(fired)
		{
			bulletTimer+=Time.deltaTime;
			// A volley fires once more than 0.11 seconds have built up, about nine per second;
			// resetting to 0 discards any overshoot.
			if(bulletTimer>0.11f)
			{
				for(int i=0;i<4;i++)
				{
					bulletchains[i].Fire();
				}
				bulletTimer = 0;
				// Bullets fly 500 units when the ray hits nothing, or stop at the hit distance
				// otherwise.
				float range = 500;
				RaycastHit hit;
	
				if(Physics.Raycast(mainCamera.position,reticle.position - mainCamera.position,out hit,1000, shootable))
				{
					range = hit.distance;
					// Every collider on the shootable layers is expected to carry a Plane
					// component.
					hit.collider.GetComponent<Plane>().GotHit(hit.collider.name);
					Instantiate(metalImpact,hit.point,Quaternion.LookRotation(hit.normal));	
				}
				for(int i=0;i<4;i++)
				{
					muzzleFlashes[i].localEulerAngles = new Vector3(0,0,Random.Range(1f,360f));
					float flashSize = Random.Range(14,24);
					muzzleFlashes[i].localScale = new Vector3(flashSize,flashSize,0);
					muzzleFlashes[i].gameObject.SetActive(true);
					// Aims at a point 1000 times the camera-to-reticle offset away, so the barrels
					// converge on the reticle line.
					Vector3 ahead =  mainCamera.position + (reticle.position - mainCamera.position) * 1000;
					// All four barrels flash, but only the first two spawn bullet objects.
					if(i<2)
					{
						GameObject b = Instantiate(bullet,bulletDirection[i].position,bulletDirection[i].rotation)as GameObject;
						b.GetComponent<Bullet>().distance = range;
						b.transform.LookAt( ahead);
					}
				}
				
				if(!android)
					muzzlelight.SetActive(true);	

				flashOn = true;
				StartCoroutine(FlashOff());
				// PlayOneShot lets each shot overlap the previous one instead of restarting it.
				GetComponent<AudioSource>().PlayOneShot(shot.clip);
			}
		}
	}

	IEnumerator FlashOff()
	{
		yield return new WaitForSeconds(0.03f);
		flashOn = false;
		for(int i=0;i<4;i++)
		{
			muzzleFlashes[i].gameObject.SetActive(false);
		}
		muzzlelight.SetActive(false);
	}
}
