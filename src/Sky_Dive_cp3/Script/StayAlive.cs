/*
 * The first instance survives scene loads through the static flag, and the object of every later
 * instance is destroyed.
 */
using UnityEngine;

public class StayAlive : MonoBehaviour {

	static bool inited_audio = false;

	
	 void Awake()
	 {
		if(!inited_audio)
		{
		inited_audio=true;
		DontDestroyOnLoad (this);
		}
	 	else
		 Destroy(this.gameObject);
	 }
}
