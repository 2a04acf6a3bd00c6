using UnityEngine;

/// <summary>
/// Starts the Main scene on click release.
/// </summary>
public class PlayButton : MonoBehaviour 
{
	void OnMouseUp()
	{
		Application.LoadLevel("Main");
	}
}
