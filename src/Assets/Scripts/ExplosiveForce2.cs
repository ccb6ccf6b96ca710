/*
 * On start, pushes each rigidbody within 10 units outward with a random explosion force and upward
 * lift.
 */
using UnityEngine;

public class ExplosiveForce2 : MonoBehaviour {
	void Start () {
        Collider[] colliders = Physics.OverlapSphere(transform.position, 10);
		foreach(Collider hit in colliders)
		{
			if (hit && hit.GetComponent<Rigidbody>())
				hit.GetComponent<Rigidbody>().AddExplosionForce(Random.Range(600, 800), transform.position, 10, Random.Range(10,15));
		}
	}
	void Update () {
	}
}
