/*
 * Wraps PlayerPrefs to save and load float, int, string and bool values by key. Bools are stored
 * as int 1 or 0, and values of any other type are ignored on save.
 */
using UnityEngine;
using System;

public class PersistentData
{
	public static void saveData(string key, object o)
	{
		if (o is float)
		{
			PlayerPrefs.SetFloat(key, (float)o);
		}
		else if(o is int)
		{
			PlayerPrefs.SetInt(key, (int)o);
		}
		else if(o is string)
		{
			PlayerPrefs.SetString(key, (string)o);
		}
		else if(o is bool)
		{
			PlayerPrefs.SetInt(key, ((bool)o) ? 1 : 0);
		}
		else
		{
			//Error
		}
	}

	public static T loadData<T>(string key)
	{
		if (PlayerPrefs.HasKey(key))
		{
			if (typeof(T) == typeof(float))
			{
				return (T)Convert.ChangeType(PlayerPrefs.GetFloat(key), typeof(T)) ;
			}
			else if (typeof(T) == typeof(int))
			{
				return (T)Convert.ChangeType(PlayerPrefs.GetInt(key), typeof(T)) ;
			}
			else if (typeof(T) == typeof(string))
			{
				return (T)Convert.ChangeType(PlayerPrefs.GetString(key), typeof(T)) ;
			}
			else if (typeof(T) == typeof(bool))
			{
				// A stored bool comes back as an int and is converted, so 1 gives true and 0 gives
				// false.
				return (T)Convert.ChangeType(PlayerPrefs.GetInt(key), typeof(T)) ;
			}
		}
		else
		{
			//Error
		}
		// Missing keys and unsupported types fall through to the type's default: 0, false or null.
		return default(T);
	}
}
