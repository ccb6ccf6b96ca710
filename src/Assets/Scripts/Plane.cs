/*
 * Moves an enemy plane along its local down axis at 40 units per second with a spinning rotor, and
 * removes it once it passes z -500. Player calls GotHit once per volley that hits it, and the
 * tenth hit destroys it. At random, it either explodes whole, with a camera shake within 100 units
 * and debris kept for 10 seconds, or leaves a falling wreck. It then reports to Game through
 * PlaneHit, and Silo reads and lowers its bombCounter.
 */
using UnityEngine;

public class Plane : MonoBehaviour {

	private Game game;
	private WHCameraRandomShaker shaker;
	private Vector3 camPos;
	public GameObject destroyedWhole;
	public GameObject goingdown;
	public GameObject explosionWhole;
	public GameObject explosionGoingDown;
	private Transform rotor;
	private AudioSource engine;
	private AudioSource hit;
	/// <summary>
	/// When set, the engine volume eases toward zero each frame.
	/// </summary>
	public bool quieten = false;
	public int bombCounter = 3;
	private int health = 10;
	
	void Start () {
		game = GameObject.Find("Game").GetComponent<Game>();
		camPos = GameObject.Find("Cam").transform.position;
		shaker = GameObject.Find("Cam").GetComponent<WHCameraRandomShaker>();
		// Expects at least two AudioSources: the first is the engine and the second is the hit
		// sound.
		AudioSource[] a = GetComponents<AudioSource>();
		engine = a[0];
		hit = a[1];
		rotor = transform.FindChild("Rotor");
	}

	void Update()
	{
		rotor.Rotate(Vector3.forward * (Time.deltaTime*1000));
		transform.Translate(Vector3.down * (Time.deltaTime * 40));
		if(transform.position.z < -500)
		{
			Destroy(gameObject);
		}
		if(quieten)
		{
			engine.volume = Mathf.Lerp(engine.volume, 0, Time.deltaTime);
		}
	}

	public void GotHit(string hitname)
	{
		if(health > 0)
		{
			health--;
			hit.Play();
			if(health == 0)
			{
				engine.Stop();
				// With int arguments Random.Range(0, 2) returns 0 or 1, so each outcome has even
				// odds.
				if(Random.Range(0, 2) == 1)
				{
					Instantiate(explosionWhole, transform.position, Quaternion.identity);
					float camDistance = Vector3.Distance(camPos, transform.position);
					if(camDistance < 100)
					{
						// Shake strength falls off linearly with distance; at 40 units the factor
						// is 0.6, giving scales from 0.15 to 0.6.
						float factor = 1f - (camDistance/100f);
						shaker.minScale = 0.25f * factor;
						shaker.maxScale = 1f * factor;
						shaker.doRandomShake();
					}
					Destroy(Instantiate(destroyedWhole, transform.position, transform.rotation), 10f);
				}
				else
				{
					Instantiate(explosionGoingDown, transform.position, Quaternion.identity);
					Instantiate(goingdown, transform.position, transform.rotation);
				}
				game.PlaneHit();
				Destroy(gameObject);
			}
		}
	}
}
