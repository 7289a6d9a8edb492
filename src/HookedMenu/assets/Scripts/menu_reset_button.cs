/*
 * On click, it deletes every PlayerPrefs key and reloads level_select, which recreates missing
 * star keys as locked.
 */
using System;
using UnityEngine;

[Serializable]
public class menu_reset_button : MonoBehaviour
{
	public virtual void OnMouseDown()
	{
		PlayerPrefs.DeleteAll();
		Application.LoadLevel("level_select");
	}
	
	public virtual void Main()
	{
		
	}
}
