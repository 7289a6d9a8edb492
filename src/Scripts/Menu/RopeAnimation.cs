/*
 * Loops the material's main texture through the frames array, one frame every 1/framesPerSecond
 * seconds.
 */
using UnityEngine;

[System.Serializable]
public class RopeAnimation : MonoBehaviour
{
	public Texture2D[] frames;
	public float framesPerSecond = 8; 

	public void Update() 
	{
		// At 8 fps and 2.3 s the index is 18; with 4 frames, 18 % 4 picks frame 2. An empty array
		// makes the modulo throw.
		int index = (int)(Time.time * framesPerSecond);
		index = index % frames.Length;
		renderer.material.mainTexture = frames[index];
	}
}
