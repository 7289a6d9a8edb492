/*
 * Spins the object about x at rotate_speed degrees per second, rebuilding all three Euler angles
 * each frame with y and z held fixed.
 */
using System;
using UnityEngine;

[System.Serializable]
public class intro_monster : MonoBehaviour
{
    private float current_rot;
    public float rotate_speed;
    
    public intro_monster() {
        this.rotate_speed = 20f;
    }
    
    public virtual void Update() {
        this.current_rot -= this.rotate_speed * UnityEngine.Time.deltaTime;
        transform.eulerAngles = new UnityEngine.Vector3(this.current_rot, -90f, 90f);
    }
}
