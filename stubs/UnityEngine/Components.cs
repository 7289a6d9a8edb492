// Stand-in for the Unity engine's built-in components and assets (Unity 4.x API): plain fields,
// no rendering, no sound, no physics engine (Engine.cs moves bodies and finds overlaps).
// Not Unity's code: written from the game's scripts' calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture
    {
        /// <summary>
        /// This constructor takes only a name. Unity's Texture2D constructors take a width and a
        /// height, and none takes a name.
        /// </summary>
        public Texture2D(string name) { this.name = name; }
    }

    public class AudioClip : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureOffset, mainTextureScale = new Vector2(1, 1);
        public void SetTextureOffset(string propertyName, Vector2 offset) { if (propertyName == "_MainTex") mainTextureOffset = offset; }
        public void SetTextureScale(string propertyName, Vector2 scale) { if (propertyName == "_MainTex") mainTextureScale = scale; }
        internal Material Copy() { return (Material)MemberwiseClone(); }
    }

    public class Renderer : Component
    {
        public bool enabled = true, castShadows = true;
        Material mat;
        public Material material { get { return mat ?? (mat = new Material()); } }
        internal override Component CloneFor(GameObject go)
        {
            Renderer r = (Renderer)base.CloneFor(go);
            if (mat != null) r.mat = mat.Copy();
            return r;
        }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector3[] normals = new Vector3[0];
        public int vertexCount { get { return vertices.Length; } }
        internal Mesh Copy() { return new Mesh { name = name, vertices = (Vector3[])vertices.Clone(), normals = (Vector3[])normals.Clone() }; }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        bool instanced;
        // as in Unity: the first read of mesh gives this filter its own copy of the shared mesh
        public Mesh mesh
        {
            get { if (!instanced && sharedMesh != null) { sharedMesh = sharedMesh.Copy(); instanced = true; } return sharedMesh; }
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        Rect rect;
        bool rectSet;
        public Rect pixelRect { get { return rectSet ? rect : new Rect(0, 0, Screen.width, Screen.height); } set { rect = value; rectSet = true; } }
        float? aspectSet;
        public float aspect { get { return aspectSet ?? (float)Screen.width / Screen.height; } set { aspectSet = value; } }

        public static Camera main
        {
            get
            {
                // Here any camera tagged MainCamera on an active object counts, whether enabled or
                // not; Unity's Camera.main gives the first enabled one.
                foreach (GameObject go in Engine.SceneObjects())
                    if (go.tag == "MainCamera" && go.camera != null) return go.camera;
                return null;
            }
        }

        // a plain orthographic view looking along +z
        public Ray ScreenPointToRay(Vector3 position)
        {
            float h = orthographicSize, w = h * aspect;
            Vector3 p = transform.position;
            return new Ray(new Vector3(p.x + (position.x / Screen.width * 2 - 1) * w, p.y + (position.y / Screen.height * 2 - 1) * h, p.z));
        }

        internal Vector2 WorldToScreen(Vector3 world)
        {
            float h = orthographicSize, w = h * aspect;
            Vector3 p = transform.position;
            return new Vector2(((world.x - p.x) / w + 1) / 2 * Screen.width, ((world.y - p.y) / h + 1) / 2 * Screen.height);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public bool isKinematic, useGravity = true;

        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } internal set { transform.rotation = value; } }

        // a force on a body of unit mass over this physics step
        public void AddForce(Vector3 force) { if (!isKinematic) velocity = velocity + force * Engine.StepTime(); }

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            // as in Unity: the upwards modifier lowers the centre for the direction only, not for the radius
            float dist = (position - explosionPosition).magnitude;
            if (explosionRadius > 0 && dist > explosionRadius) return;
            float falloff = explosionRadius > 0 ? 1 - dist / explosionRadius : 1;
            AddForce((position - explosionPosition + new Vector3(0, upwardsModifier, 0)).normalized * (explosionForce * falloff));
        }

        public void MovePosition(Vector3 position) { this.position = position; }
        public void MoveRotation(Quaternion rot) { rotation = rot; }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        internal Rigidbody attachedRigidbody
        {
            get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.gameObject.rigidbody; if (r != null) return r; } return null; }
        }
        // axis-aligned bounds in world space: min and max corners
        internal virtual void Bounds(out Vector3 min, out Vector3 max) { Box(Vector3.one, out min, out max); }
        /// <summary>
        /// The box follows position and scale but ignores rotation, unlike Unity, whose collider
        /// bounds enclose the rotated box. Among the colliders here, only MeshCollider turns its
        /// vertices.
        /// </summary>
        internal void Box(Vector3 size, out Vector3 min, out Vector3 max)
        {
            Vector3 c = transform.position;
            Vector3 s = transform.lossyScale;
            Vector3 half = new Vector3(Math.Abs(s.x * size.x), Math.Abs(s.y * size.y), Math.Abs(s.z * size.z)) / 2;
            min = c - half; max = c + half;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override void Bounds(out Vector3 min, out Vector3 max) { Box(size, out min, out max); }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 s = transform.lossyScale;
            float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            Vector3 c = transform.position;
            min = c - new Vector3(r, r, r); max = c + new Vector3(r, r, r);
        }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;
        internal override void Bounds(out Vector3 min, out Vector3 max)
        {
            if (sharedMesh == null || sharedMesh.vertexCount == 0) { base.Bounds(out min, out max); return; }
            Vector3 s = transform.lossyScale, lo = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), hi = -lo;
            foreach (Vector3 v in sharedMesh.vertices)
            {
                Vector3 w = transform.position + transform.rotation * Vector3.Scale(s, v);
                lo = new Vector3(Math.Min(lo.x, w.x), Math.Min(lo.y, w.y), Math.Min(lo.z, w.z));
                hi = new Vector3(Math.Max(hi.x, w.x), Math.Max(hi.y, w.y), Math.Max(hi.z, w.z));
            }
            min = lo; max = hi;
        }
    }
}
