/*
 * Hides the object unless the saved Winner preference exists and equals its playerID.
 */
using UnityEngine;

public class WinnerCrown : MonoBehaviour 
{
	public int playerID = -1;
	// Use this for initialization
	void Start () 
	{
		if (PlayerPrefs.HasKey("Winner"))
		{
			if (PlayerPrefs.GetInt("Winner") == playerID)
			{
				
			}
			else
			{
				gameObject.SetActive(false);
			}
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
}
