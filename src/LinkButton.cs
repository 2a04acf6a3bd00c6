/*
 * On release, opens appLink if it is set and waits appOpenTimeout seconds. If OnApplicationPause
 * fired during the wait, url is not opened; otherwise url is opened.
 */
using UnityEngine;
using System.Collections;

public class LinkButton : MonoBehaviour 
{
	public string url;
	public string appLink;
	public float appOpenTimeout = 1f;

	private bool _leftApp;

	void OnMouseUp()
	{
		StartCoroutine(openLink());
	}
	void OnApplicationPause(bool pauseStatus)
	{
		_leftApp = true;
	}
	IEnumerator openLink()
	{
		_leftApp = false;
		if(appLink != null && appLink != string.Empty)
		{
			print("hello");
			Application.OpenURL(appLink);
		}

		yield return new WaitForSeconds(appOpenTimeout);
		
		if (_leftApp)
		{
			_leftApp = false;
		}
		else
		{
			Application.OpenURL(url);
		}
	}
}
