/*
 * Gives the object a texture and a colour once, when it starts. The texture is one of two chosen
 * at random from the pair that matches sphere_color. The colour is the inspector tint, or a random
 * pale colour when the tint is left at white.
 */
using UnityEngine;

[System.Serializable]
public class ScaleTexture : MonoBehaviour
{
	public colors_usable sphere_color;
	
	public Texture2D green_tex;
	public Texture2D green_tex2;
	public Texture2D blue_tex;
	public Texture2D blue_tex2;
	public Texture2D purple_tex;
	public Texture2D purple_tex2;
	public Texture2D red_tex;
	public Texture2D red_tex2;
	public Texture2D weird_tex;
	public Texture2D weird_tex2;
	
	public Color tint = Color.white;
	

	// Use this for initialization
	public void Start ()
	{
		
		int random_tex ;
		
		// The integer overload excludes its upper bound, so this yields 0 or 1, a coin flip
		// between the pair. If sphere_color matches none of the five branches, the texture is left
		// unchanged.
		random_tex =Random.Range(0,2);
		if(sphere_color == colors_usable.greenish)
		{
			
			if(random_tex == 0)
				renderer.material.mainTexture = green_tex;
			else
				renderer.material.mainTexture = green_tex2;
			
		}
		else if(sphere_color == colors_usable.blueish)
		{
			
			if(random_tex == 0)
				renderer.material.mainTexture = blue_tex;
			else
				renderer.material.mainTexture = blue_tex2;
			
		}
		
		else if(sphere_color == colors_usable.purplish)
		{
			
			if(random_tex == 0)
				renderer.material.mainTexture = purple_tex;
			else
				renderer.material.mainTexture = purple_tex2;
			
		}
		
		else if(sphere_color == colors_usable.reddish)
		{
			
			if(random_tex == 0)
				renderer.material.mainTexture = red_tex;
			else
				renderer.material.mainTexture = red_tex2;
			
		}
		
		
		else if(sphere_color == colors_usable.weird)
		{
			
			if(random_tex == 0)
				renderer.material.mainTexture = weird_tex;
			else
				renderer.material.mainTexture = weird_tex2;
			
		}
		
		// White works as the "no tint chosen" value, so an exact white tint can't be requested.
		// Instead, each channel is drawn from 0.8 to 1.0, which gives a slightly varied
		// near-white.
		if(tint == Color.white)
		renderer.material.color = new Color(Random.Range(0.8f,1.0f),Random.Range(0.8f,1.0f),Random.Range(0.8f,1.0f));
		else
			renderer.material.color = tint;
		
		
	}
}
