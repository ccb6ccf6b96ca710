/*
 * On any collision, a hit Silo is removed through Game and destroyed; BlowUp then spawns the
 * explosion once, guarded by blownUp, and destroys the bomb.
 */
using UnityEngine;

public class Bomb : MonoBehaviour {

	public GameObject explosion;
	private bool blownUp = false;

	void OnCollisionEnter(Collision col)
	{
		if(col.collider.GetComponent<Silo>())
		{
			GameObject.Find("Game").GetComponent<Game>().RemoveSilo(col.collider.gameObject);
			Destroy(col.collider.gameObject);
		}
		BlowUp();
	}

	public void BlowUp()
	{
		if(!blownUp)
		{
			blownUp = true;
			Instantiate(explosion, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
	}
}
