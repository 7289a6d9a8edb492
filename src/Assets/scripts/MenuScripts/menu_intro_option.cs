/*
 * Loads the level_intro scene as soon as the object is pressed.
 */
using UnityEngine;

[System.Serializable]
public class menu_intro_option : MonoBehaviour
{

	public virtual void OnMouseDown()
	{
		Application.LoadLevel("level_intro");
	}
}
