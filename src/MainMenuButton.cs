/*
 * Loads the Menu scene when a click or tap on its collider is released.
 */
using UnityEngine;

public class MainMenuButton : MonoBehaviour 
{
	void OnMouseUp()
	{
		Application.LoadLevel("Menu");
	}
}
