/*
 * Quits the application when a click or tap on its collider is released.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour {

	void OnMouseUp()
	{
		Application.Quit();
	}
}
