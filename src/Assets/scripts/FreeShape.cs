/*
 * Morphs this object's mesh toward the mesh of the scene object "test_02" by blending vertices and
 * normals with weight current. current rises toward max while any key is held and falls toward min
 * otherwise. Every frame the vertices are rewritten and the collider is refreshed to match.
 */
using UnityEngine;

public class FreeShape : MonoBehaviour {
	
	private GameObject objWithMesh;
	private MeshFilter mf;
	private Mesh second_mesh;
	
	public float max = 1.0f;
	public float min = 0.0f;
	public float current = 0.0f;
	public float change_speed = 1.0f;
	
	private Vector3[] start_vertices;
	private Vector3[] start_normals;
	
	private Vector3[] end_vertices;
	private Vector3[] end_normals;
	
	// Use this for initialization
	public void Start () {
		// Start requires that a scene object with this name exists and has a MeshFilter.
		objWithMesh = GameObject.Find("test_02");
		mf = objWithMesh.GetComponent<MeshFilter>();
		second_mesh = mf.mesh;
		
		// Reading mesh gives this object its own mesh instance, so the later sharedMesh writes
		// change only this object, not the shared asset.
		Mesh own_mesh = GetComponent<MeshFilter>().mesh;
		start_vertices = own_mesh.vertices;
		start_normals = own_mesh.normals;
		
		end_vertices = second_mesh.vertices;
		end_normals = second_mesh.normals;
	}
	
	public void Update () {
		
		if (Input.anyKey) {
			if (current < max)
				current += change_speed * Time.deltaTime;
	
			Mesh mesh = GetComponent<MeshFilter>().sharedMesh;
			Vector3[] vertices = new Vector3[mesh.vertexCount];
			Vector3[] normals = new Vector3[mesh.vertexCount];
			
			// Start and end arrays are indexed up to this mesh's vertex count, so the target needs
			// at least as many vertices, in matching order.
			for( int i = 0 ; i < vertices.Length ; i++ )
			{
			   // A weight of 0 gives the original shape and 1 gives the target. At 0.5 each vertex
			   // sits midway between the two.
			   vertices[i] = Vector3.Lerp((start_vertices[i]), (end_vertices[i]), current);
			   normals[i] = Vector3.Lerp((start_normals[i]), (end_normals[i]), current);
			}
			mesh.vertices = vertices;
			mesh.normals = normals;
			
			// Clearing and then reassigning the collider's mesh makes the collider pick up the
			// edited vertices.
			GetComponent<MeshCollider>().sharedMesh = null;
			GetComponent<MeshCollider>().sharedMesh = GetComponent<MeshFilter>().sharedMesh;
		} else {
			// This branch repeats the same blend while current falls back toward min.
			if (current > min)
				current -= change_speed * Time.deltaTime;

			Mesh mesh2 = GetComponent<MeshFilter>().sharedMesh;
			Vector3[] vertices2 = new Vector3[mesh2.vertexCount];
			Vector3[] normals2 = new Vector3[mesh2.vertexCount];
			
			for( int i = 0 ; i < vertices2.Length ; i++ )
			{
			   vertices2[i] = Vector3.Lerp((start_vertices[i]), (end_vertices[i]), current);
			   normals2[i] = Vector3.Lerp((start_normals[i]), (end_normals[i]), current);
			}
			mesh2.vertices = vertices2;
			mesh2.normals = normals2;
			
			GetComponent<MeshCollider>().sharedMesh = null;
			GetComponent<MeshCollider>().sharedMesh = GetComponent<MeshFilter>().sharedMesh;
		}
	}
}
