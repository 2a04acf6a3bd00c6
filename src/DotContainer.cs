using UnityEngine;

/// <summary>
/// Mirrors the number of direct children every frame, for viewing in the inspector.
/// </summary>
public class DotContainer : MonoBehaviour 
{

	public int dotsCount;

	// Update is called once per frame
	void Update () 
	{
		dotsCount = transform.childCount;
	}
}
