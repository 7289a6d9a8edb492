using UnityEngine;



public class cancel_button : MonoBehaviour  
{
GameObject[] gos_skip;



GameObject[] gos_menu;

void Start () 
	{

	
	gos_skip=GameObject.FindGameObjectsWithTag("SkipMenu");
	gos_menu=GameObject.FindGameObjectsWithTag("PauseMenu");
	
	hide_pausemenu();


	}
	

void Update () {
	
	}
	

public void show_pausemenu()
	{
	foreach(GameObject ua in gos_menu)
		ua.active=true;		
	
	}
	
public void hide_pausemenu()
	{
	foreach(GameObject ua in gos_menu)
		ua.active=false;		
	}



public void show_skipmenu()
	{
	foreach(GameObject ua in gos_skip)
		ua.active=true;		
	}
	
public void hide_skipmenu()
	{
	foreach(GameObject ua in gos_skip)
		ua.active=false;		
		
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
