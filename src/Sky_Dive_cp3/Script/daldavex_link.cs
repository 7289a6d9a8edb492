/*
 * Opens a fixed web address through Application.OpenURL when released.
 */
using UnityEngine;

public class daldavex_link : MonoBehaviour {

	public void OnMouseUp()
		{
		Application.OpenURL("http://www.daldavex.example/");
		}
}
