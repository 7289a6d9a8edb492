/*
 * Caches the objects tagged SkipMenu and PauseMenu in Start and hides the pause menu right away.
 * On release it hides the skip menu and shows the pause menu.
 */
using UnityEngine;



public class cancel_button : MonoBehaviour  
{
GameObject[] gos_skip;



GameObject[] gos_menu;

void Start () 
	{

	
	// These arrays are filled only here, and FindGameObjectsWithTag returns only active objects.
	// Objects inactive or created after Start are never toggled.
	gos_skip=GameObject.FindGameObjectsWithTag("SkipMenu");
	gos_menu=GameObject.FindGameObjectsWithTag("PauseMenu");
	
	hide_pausemenu();


	}
	

void Update () {
	
	}
	

public void show_pausemenu()
	{
	foreach(GameObject go in gos_menu)
		go.active=true;		
	
	}
	
public void hide_pausemenu()
	{
	foreach(GameObject go in gos_menu)
		go.active=false;		
	}



public void show_skipmenu()
	{
	foreach(GameObject go in gos_skip)
		go.active=true;		
	}
	
public void hide_skipmenu()
	{
	foreach(GameObject go in gos_skip)
		go.active=false;		
		
	}
	
	
	
public void OnMouseDown()
		{
		}
	
	
public void OnMouseUp()
		{
		
		hide_skipmenu();
		show_pausemenu();
		}
	
	
	
}
