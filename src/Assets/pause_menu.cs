/*
 * Gathers the PauseMenu-tagged objects on Awake and hides them, and pauseStart shows them. While
 * enabled, any frame with time running hides them and the SkipMenu objects, then turns this script
 * off.
 */
using UnityEngine;



public class pause_menu : MonoBehaviour  
{
GameObject[] gos_menu;

void Awake () 
	{
	gos_menu=GameObject.FindGameObjectsWithTag("PauseMenu");
	hide_pausemenu();
	}
	

void Update () {
	if (Time.timeScale>0)
		{
		hide_pausemenu();
		foreach(GameObject go in GameObject.FindGameObjectsWithTag("SkipMenu"))
			go.active=false;
		enabled=false;
		}
	}
	

public void pauseStart()
	{
	foreach(GameObject go in gos_menu)
		go.active=true;		
	}
	
void hide_pausemenu()
	{
	foreach(GameObject go in gos_menu)
		go.active=false;		
	}
}
