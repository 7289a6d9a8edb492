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
		foreach(GameObject ua in GameObject.FindGameObjectsWithTag("SkipMenu"))
			ua.active=false;
		enabled=false;
		}
	}
	

public void pauseStart()
	{
	foreach(GameObject ua in gos_menu)
		ua.active=true;		
	}
	
void hide_pausemenu()
	{
	foreach(GameObject ua in gos_menu)
		ua.active=false;		
	}
}
