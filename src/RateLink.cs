/*
 * On release, opens the store URL for the running platform; the Windows and macOS editors use the
 * Android URL.
 */
using UnityEngine;

public class RateLink : MonoBehaviour {
	public string urlAndroid;
	public string urlWindowsPhone;
	public string urlWindows8;
	public string urlIOS;

	void OnMouseUp()
	{
		string url = string.Empty;
		if (Application.platform == RuntimePlatform.Android) 
		{
			url = urlAndroid;
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			url = urlIOS;
		}
		else if (Application.platform == RuntimePlatform.WP8Player) 
		{
			url = urlWindowsPhone;
		}
		else if (Application.platform == RuntimePlatform.WindowsPlayer) 
		{
			url = urlWindows8;
		}
		else if (Application.platform == RuntimePlatform.WindowsEditor ||
		         Application.platform == RuntimePlatform.OSXEditor) 
		{
			url = urlAndroid;
		}
		
		// On a platform not listed above, url stays empty and nothing is opened.
		if(url != string.Empty)
		{
			Application.OpenURL(url);
		}
	}
}
