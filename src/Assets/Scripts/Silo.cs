/*
 * Runs a bombing run whenever a collider whose name starts with "bomber" enters the trigger. The
 * silo records that collider as the drop point and its parent as the plane, and hides the
 * collider. It then makes up to three drops 0.12 seconds apart, spawning a bomb only while that
 * plane exists and its bombCounter is above 0. After the run it resets and waits 2 seconds.
 */
using UnityEngine;

public class Silo : MonoBehaviour {

	public GameObject bomb;
	public bool bombed = false;
	private Transform bomber;
	public float timeOut = 0;
	private GameObject bombingPlane;
	public int bombCounter = 3;

	void Start () {
	
	}

	void Update()
	{
		if(timeOut >= 0)
		{
			// timeOut counts down each frame and is the gap between drops or the pause after a
			// run.
			timeOut -= Time.deltaTime;
		}
		if(bombed)
		{
			if(bombCounter > 0 && bomber != null && timeOut < 0)
			{
			// A drop still counts toward the three even when the plane is gone or out of bombs.
			if(bombingPlane != null && bombingPlane.GetComponent<Plane>().bombCounter>0)
				{
					Instantiate(bomb, bomber.position, bomber.rotation);
					bombingPlane.GetComponent<Plane>().bombCounter--;
				}
				bombCounter--;
				timeOut = 0.12f;
			}
			else if(bombCounter==0)
			{
				bombed = false;
				bombCounter = 3;	
				timeOut = 2;
			}
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.name.StartsWith("bomber"))
		{
			 bombingPlane = col.transform.parent.gameObject;
			col.gameObject.SetActive(false);
			bomber = col.transform;
			if(!bombed)
			{
				bombed = true;
			}
		}
	}
}
