/*
 * Spins the child "Rotor" starting at 1000 degrees per second, slowing by factor degrees per
 * second each second, and stops when the speed reaches 0; a factor of 250 stops it after 4
 * seconds.
 */
using UnityEngine;

public class SlowRotor : MonoBehaviour {
	
	private Transform rotor;
	private float rotateSpeed = 1000;
	public float factor;
	
	void Start () {
		rotor = transform.FindChild("Rotor");
	}

	void Update()
	{
		if(rotateSpeed > 0)
		{
			rotateSpeed -= Time.deltaTime * factor;
			rotor.Rotate(Vector3.forward * (Time.deltaTime*rotateSpeed));
		}
	}
}
