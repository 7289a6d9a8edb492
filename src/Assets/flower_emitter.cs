/*
 * Spawns copies of flower_object from this object's position. Each gap is spawnTime plus up to a
 * third of a second. Each copy is scattered randomly within ±25 on x, offset by pos_change on z,
 * and given the fixed rotation set in Start.
 */
using System;
using UnityEngine;

[System.Serializable]
public class flower_emitter : MonoBehaviour
{
    public float spawnTime;
    public float pos_change;
    public GameObject flower_object;
    private Quaternion d_rotation;
    private float next_fire;
    private UnityEngine.Vector3 start_position;
    
    public flower_emitter() {
        this.spawnTime = 1f;
        this.d_rotation = Quaternion.identity;
    }
    
    public virtual void Start() {
        this.next_fire = UnityEngine.Time.time + this.spawnTime + UnityEngine.Random.value / 3f;
        this.d_rotation.eulerAngles = new UnityEngine.Vector3(0f, 90f, 270f);
    }
    
    public virtual void Update() {
        if (UnityEngine.Time.time > this.next_fire) {
            this.next_fire = UnityEngine.Time.time + this.spawnTime + UnityEngine.Random.value / 3f;
            // 25 - Range(0, 50) gives an x offset between -25 and +25; for example, a roll of 10
            // gives +15.
            UnityEngine.Object.Instantiate(this.flower_object, transform.position + new UnityEngine.Vector3(25f - UnityEngine.Random.Range(0f, 50f), 0f, this.pos_change), this.d_rotation);
        }
    }
}
