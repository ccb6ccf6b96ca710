/*
 * Animates the falling wreck that Plane spawns. Each frame it keeps moving along its local down
 * axis at 40 units per second, eases its rotation toward a nose-down attitude, and spins the child
 * "plane" at 100 degrees per second in a randomly chosen direction. When that child drops below y
 * 0, it spawns a dirt impact at ground level, leaves debris for 10 seconds, shakes the camera by
 * distance as Plane does, and removes itself.
 */
using UnityEngine;

public class PlaneGoingDown : MonoBehaviour {

	private WHCameraRandomShaker shaker;
	private Vector3 camPos;
	private Quaternion down;
	public GameObject destroyed;
	public GameObject dirtImpact;
	private Transform plane;
	private bool impactGround = false;
	private float rotation = 100;
	
	void Start () {
		camPos = GameObject.Find("Cam").transform.position;
		shaker = GameObject.Find("Cam").GetComponent<WHCameraRandomShaker>();
		if(Random.Range(0, 2) == 1)
		{
			rotation = -100;
		}
		// The target attitude is the current rotation turned to face a direction 0.5 down for
		// every 1 forward, about 26.6 degrees below level.
		down = transform.localRotation * Quaternion.LookRotation(new Vector3(0, -0.5f, 1f));
		plane = transform.FindChild("plane");
	}

	void Update()
	{
		transform.Translate(Vector3.down * (Time.deltaTime * 40));
		// Lerping by deltaTime covers only a fraction of the remaining turn each frame, so the
		// nose drops gradually.
		transform.localRotation = Quaternion.Lerp(transform.localRotation, down, Time.deltaTime);
		plane.localRotation = plane.localRotation * Quaternion.Euler(0,rotation*Time.deltaTime,0);
		// impactGround keeps the impact effects from being created twice.
		if(plane.position.y < 0 && !impactGround)
		{
			impactGround = true;
			ParticleSystem part = (Instantiate(dirtImpact, new Vector3(transform.position.x, 0, transform.position.z), Quaternion.LookRotation(Vector3.up)) as GameObject).GetComponent<ParticleSystem>();
			part.startSize = 20f;
			Destroy(Instantiate(destroyed, transform.position, transform.rotation), 10f);
			float camDistance = Vector3.Distance(camPos, transform.position);
			if(camDistance < 100)
			{
				float factor = 1f - (camDistance/100f);
				shaker.minScale = 0.25f * factor;
				shaker.maxScale = 1f * factor;
				shaker.doRandomShake();
			}
			Destroy(gameObject);
			
		}
	}

}
