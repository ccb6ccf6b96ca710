// A small working replacement for the camera shaker asset: a random shake that settles back to rest.
using UnityEngine;

public class WHCameraRandomShaker : MonoBehaviour
{
	public float minScale, maxScale;
	float shake;
	Vector3 rest;

	public void doRandomShake()
	{
		if (shake <= 0)
			rest = transform.localPosition;
		shake = Random.Range(minScale, maxScale);
	}

	void Update()
	{
		if (shake <= 0)
			return;
		shake -= Time.deltaTime * 2;
		transform.localPosition = shake > 0 ? rest + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0) * shake : rest;
	}
}
