/*
 * While isDebugOn is set, each GUI pass counts the loaded objects that FindObjectsOfType returns,
 * grouped by runtime type name, and lists them with the highest count first.
 */
using UnityEngine;
using System.Collections.Generic;

public class DetectLeaks : MonoBehaviour 
{
	public bool isDebugOn = false;

	void OnGUI() 
	{
		if (isDebugOn)
		{
			var data = FindObjectsOfType(typeof(Object));
			Dictionary<string, int> dictionary = new Dictionary<string, int>();
			foreach (var o in data)
			{
				string key = o.GetType().ToString();
				if (dictionary.ContainsKey(key))
				{
					dictionary[key]++;
				}
				else
				{
					dictionary[key] = 1;
				}
			}
			List<KeyValuePair<string, int>> list = new List<KeyValuePair<string, int>>(dictionary);
			// The comparer compares the second pair's count to the first, which reverses the usual
			// order, so counts 3, 7, 1 come out as 7, 3, 1.
			list.Sort(delegate(KeyValuePair<string, int> firstPair, KeyValuePair<string, int> nextPair) { return nextPair.Value.CompareTo(firstPair.Value); });
			foreach (var a in list)
			{
				GUILayout.Label(a.Key + ": " + a.Value);
			}
		}
	}
}
