/*
 * Fire jumps the chain to its rest position plus feed, and Update eases it back toward rest each
 * frame.
 */
using UnityEngine;

public class BulletChain : MonoBehaviour {

	public Vector3 feed = new Vector3(0, 0.03f, 0);
	private Vector3 rest;

	void Start () {
		rest = transform.localPosition;
	}

	void Update()
	{
		transform.localPosition = Vector3.Lerp(transform.localPosition, rest, Time.deltaTime*15);
	}

	public void Fire()
	{
		transform.localPosition = rest + feed;
	}
}
