/*
 * Sets this object's TextMesh to 8, but only when the active scene is level_select; in other
 * scenes the text stays as it was.
 */
using System;
using UnityEngine;

[Serializable]
public class orb_price_change : MonoBehaviour
{
	public virtual void Start()
	{
		if (Application.loadedLevelName == "level_select")
		{
			this.GetComponent<TextMesh>().text = "8";
		}
	}
	
	public virtual void Main()
	{
		
	}
}
