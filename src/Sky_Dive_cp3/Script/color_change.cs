/*
 * Sets the material color to magenta once in Start.
 */
using UnityEngine;

public class color_change : MonoBehaviour {
	
	Color chosen_color;	
	
	

	void Start () 
		{
		this.transform.renderer.material.color=Color.magenta;
		}
	
	
}
