/*
 * Moves forward at speed units a second and is destroyed once its total travel reaches distance.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

	public float distance;
	public float speed = 1000;
	private float flown = 0;

	void Update()
	{
		float step = Time.deltaTime * speed;
		transform.Translate(Vector3.forward * step);
		flown += step;
		if(flown >= distance)
		{
			Destroy(gameObject);
		}
	}
}
