/*
 * Tints its GUIText yellow while the mouse is held on it and white again on release.
 */
using UnityEngine;

public class GameButton : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseDown()
	{
		GetComponent<GUIText>().color = Color.yellow;
	}
	
	void OnMouseUp()
	{
		if (name.Equals("tryagainButton"))
		{
		}
		else if (name.Equals("menuButton"))
		{
		}
		GetComponent<GUIText>().color = Color.white;
	}
}
