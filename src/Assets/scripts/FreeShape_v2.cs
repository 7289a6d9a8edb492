/*
 * Morphs this object's mesh toward the target_shape mesh assigned in the inspector, blending
 * vertices and normals with weight current. current moves toward max while any key is held and
 * toward min otherwise. The mesh and collider are rebuilt only on frames where current actually
 * changed.
 */
using UnityEngine;

public class FreeShape_v2 : MonoBehaviour {

	private Mesh second_mesh;
	/// <summary>
	/// Once current rests at min or max, the flag stays false and the rebuild is skipped. At the
	/// default start of 0, nothing is rebuilt until a key is pressed.
	/// </summary>
	private bool changed_mesh = false;
	
	public float max = 1.0f;
	public float min = 0.0f;
	public float current = 0.0f;
	public float shape_speed = 1.0f;
	
	public Mesh target_shape;
	
	private Vector3[] start_vertices;
	private Vector3[] start_normals;
	
	private Vector3[] end_vertices;
	private Vector3[] end_normals;
	
	// Use this for initialization
	public void Start () {
		second_mesh = target_shape;
		
		// Reading mesh gives this object its own instance, so the blended vertices written through
		// sharedMesh do not alter the asset.
		Mesh present_mesh = GetComponent<MeshFilter>().mesh;
		start_vertices = present_mesh.vertices;
		start_normals = present_mesh.normals;
		
		end_vertices = second_mesh.vertices;
		end_normals = second_mesh.normals;
	}
	
	public void Update () {
		
		if (Input.anyKey) {
			if (current < max) {
				current += shape_speed * Time.deltaTime;
				changed_mesh = true;
			}
		} else {
			if (current > min) {
				current -= shape_speed * Time.deltaTime;
				changed_mesh = true;
			}
		}
		if (changed_mesh) {
			Mesh present_shape = GetComponent<MeshFilter>().sharedMesh;
			Vector3[] final_vertices = new Vector3[present_shape.vertexCount];
			Vector3[] final_normals = new Vector3[present_shape.vertexCount];
			
			// target_shape must have at least this mesh's vertex count, with vertices in the same
			// order.
			for( int i = 0 ; i < final_vertices.Length ; i++ )
			{
			   final_vertices[i] = Vector3.Lerp((start_vertices[i]), (end_vertices[i]), current);
			   final_normals[i] = Vector3.Lerp((start_normals[i]), (end_normals[i]), current);
			}
			present_shape.vertices = final_vertices;
			present_shape.normals = final_normals;
			
			// Clearing before reassigning makes the MeshCollider rebuild from the edited vertices.
			GetComponent<MeshCollider>().sharedMesh = null;
			GetComponent<MeshCollider>().sharedMesh = GetComponent<MeshFilter>().sharedMesh;
			
			changed_mesh = false;
		}
	}
}
