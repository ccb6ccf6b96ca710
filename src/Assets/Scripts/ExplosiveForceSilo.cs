/*
 * On start, blasts each rigidbody within 10 units outward; any whose name starts with "bomb" is
 * first set off through its Bomb component.
 */
using UnityEngine;

public class ExplosiveForceSilo : MonoBehaviour {
	void Start () {
		Collider[] colliders = Physics.OverlapSphere(transform.position,10);
		foreach(Collider hit in colliders)
		{
			if (hit  && hit.GetComponent<Rigidbody>())
			{
				if (hit.name.StartsWith("bomb"))
				{
					hit.gameObject.GetComponent<Bomb>().BlowUp();
				}
				hit.GetComponent<Rigidbody>().AddExplosionForce(Random.Range(500,700),transform.position,10,Random.Range(7,10));
			}
		}
	}
	
	void Update () {
	}
}
