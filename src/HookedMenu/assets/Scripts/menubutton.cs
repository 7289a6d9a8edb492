/*
 * A menu button component whose only member is an empty Main method.
 */
using System;
using UnityEngine;

[Serializable]
public class menubutton : MonoBehaviour
{
	public virtual void Main()
	{
		
	}
}
