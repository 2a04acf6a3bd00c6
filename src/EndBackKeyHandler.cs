/*
 * Loads the Main scene when Escape, the Android back key, is pressed.
 */
using UnityEngine;

public class EndBackKeyHandler : MonoBehaviour 
{

	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("Main");
		}
	}
}
