using UnityEngine;

/// <summary>
/// Moves on from the splash to the Menu after timeOut seconds.
/// </summary>
public class SplashTimeout : MonoBehaviour 
{
	public float timeOut = 3f;
	
	private float _timer;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (_timer < timeOut)
		{
			_timer += Time.deltaTime;
		}
		else
		{
			Application.LoadLevel("Menu");
		}
	}
}
