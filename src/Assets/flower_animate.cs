/*
 * Animates one falling flower. Start picks a random texture and stretches the x scale by that
 * texture's aspect_r entry, then randomizes the sway phase and the fall speed. Update drops the
 * flower, sways it around its spawn x, spins it about y, and destroys it once it falls below y =
 * -22.
 */
using System;
using UnityEngine;

[System.Serializable]
public class flower_animate : MonoBehaviour
{
    public float falling_speed;
    public float rotate_speed;
    public Texture2D[] tex;
    public float[] aspect_r;
    private float rotate_right;
    private float orig_x;
    private float x_variation;
    
    public flower_animate() {
        falling_speed = 2f;
        rotate_speed = 2f;
    }
    
    public virtual void Start() {
        // The int overload of Range excludes its upper bound, so index stays inside tex; aspect_r
        // needs at least as many entries as tex.
        int index = UnityEngine.Random.Range(0, this.tex.Length);
        this.renderer.material.mainTexture = this.tex[index];
        UnityEngine.Vector3 scale = transform.localScale;
        scale.x = transform.localScale.x * this.aspect_r[index];
        transform.localScale = scale;
        this.orig_x = transform.position.x;
        this.x_variation = UnityEngine.Random.value;
        // Adds between -0.25 and +0.25 to the fall speed; for example, a random value of 0.9 gives
        // (0.9 - 0.5) / 2 = +0.2.
        this.falling_speed += (UnityEngine.Random.value - 0.5f) / 2f;
    }
    
    public virtual void Update() {
        UnityEngine.Vector3 position = transform.position;
        position.y = transform.position.y - this.falling_speed * UnityEngine.Time.deltaTime;
        transform.position = position;
        position = transform.position;
        // The sway reaches 1 unit either side of orig_x, and x_variation shifts the phase so
        // flowers spawned together don't sway in step.
        position.x = this.orig_x + UnityEngine.Mathf.Sin(UnityEngine.Time.time / 2f + this.x_variation);
        transform.position = position;
        transform.Rotate(UnityEngine.Vector3.up * (UnityEngine.Time.deltaTime * this.rotate_speed));
        if (transform.position.y >= -22f) return;
        UnityEngine.Object.Destroy(gameObject);
    }
}
