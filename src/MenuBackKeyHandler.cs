/*
 * Quits the application when Escape, the Android back key, is pressed.
 */
using UnityEngine;

public class MenuBackKeyHandler : MonoBehaviour 
{

	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			Application.Quit();
		}
	}
}
