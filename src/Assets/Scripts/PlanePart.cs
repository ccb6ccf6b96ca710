/*
 * Handles a debris piece: on its first collision with an object named "Terrain" it plays its sound
 * and spawns a dirt impact facing up at the first contact point, sized by maxSize.
 */
using UnityEngine;

public class PlanePart : MonoBehaviour {
	
	public GameObject dirtImpact;
	private bool impactGround = false;
	public float maxSize;
	
	void Start () {
	}

	void Update()
	{

	}

	void OnCollisionEnter(Collision col)
	{
		if(col.collider.name.Equals("Terrain") && !impactGround)
		{
			GetComponent<AudioSource>().Play();
			impactGround = true;
			ParticleSystem part = (Instantiate(dirtImpact, col.contacts[0].point, Quaternion.LookRotation(Vector3.up)) as GameObject).GetComponent<ParticleSystem>();
			part.startSize = maxSize;
		}
	}

}
