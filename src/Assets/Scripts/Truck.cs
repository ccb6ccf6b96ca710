/*
 * Turns the six children wheel1 to wheel6 at -200 degrees per second about x, and moves the truck
 * 10 units per second by passing transform.right to Translate.
 */
using UnityEngine;

public class Truck : MonoBehaviour {
	
	private Transform[] wheels;
	
	void Start () {
		wheels = new Transform[6];
		for(int i=0;i<6;i++)
		{
			wheels[i] = transform.FindChild("wheel" + (i+1));
		}
	}

	void Update()
	{
		for(int i =0;i<6;i++)
		{
			wheels[i].Rotate(-200 * Time.deltaTime, 0, 0);
		}
		transform.Translate(transform.right * (10 * Time.deltaTime));
	}
}
