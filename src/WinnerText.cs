/*
 * Shows the player that the saved Winner preference names, or Player 0 when none is saved.
 */
using UnityEngine;

public class WinnerText : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		int playerID = 0;
		if (PlayerPrefs.HasKey("Winner"))
		{
			playerID = PlayerPrefs.GetInt("Winner");
		}
		GetComponent<TextMesh>().text = "Player " + playerID + " wins";
	}
}
