using UnityEngine;

[System.Serializable]
public class level_select_count_orbs : MonoBehaviour
{
	/// GameObject stuff
	
	public GameObject control_go;
	
	/// Movement		
	private Vector3 orig_pos;
	
	public virtual void countOrbs (){}
	
	
	/// ============= Unity Scripts ==============
	/// 
	

	// Use this for initialization
	public virtual void Start () 
	{
		orig_pos = transform.position;
	}
		
	// Update is called once per frame
	public virtual void Update () 
	{
		// The start position is kept as an offset, so this follows control_go every frame.
		transform.position = orig_pos + control_go.transform.position;
	}
}
