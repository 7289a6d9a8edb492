/*
 * Drives a physics gear through its rigidbody. Each fixed step it may rotate about z, then slides
 * back and forth between min_place and max_place along x or y. current_place tracks the travel
 * itself, not the real position, and go_up flips once it passes a bound. Within 3 units of either
 * bound the speed is scaled down linearly, so the gear eases in and out of each turn.
 */
using System;
using UnityEngine;

[System.Serializable]
public class gears : MonoBehaviour
{
    public bool clockwise;
    public float rotate_speed;
    public bool auto_rotate;
    public float max_place;
    public float min_place;
    public float current_place;
    public float movement_speed;
    public bool side_ways;
    public bool go_up;
    public bool stand_still;
    
    public gears() {
        this.clockwise = true;
        this.rotate_speed = 20f;
        this.max_place = 15f;
        this.min_place = 6f;
        this.current_place = 14.4f;
        this.movement_speed = 2f;
        this.side_ways = true;
        this.go_up = true;
    }
    
    public virtual void Start() {
    }
    
    /// <summary>
    /// The step is rotate_speed degrees per second about z, negated when clockwise. Multiplying
    /// rigidbody.rotation by the step applies it in the body's own frame.
    /// </summary>
    public virtual void rotateGear() {
        UnityEngine.Vector3 euler_step;
        UnityEngine.Quaternion rotation_step;
        if (this.clockwise) {
            euler_step = new UnityEngine.Vector3(0f, 0f, this.rotate_speed * -UnityEngine.Time.deltaTime);
            rotation_step = UnityEngine.Quaternion.Euler(euler_step);
        } else {
            euler_step = new UnityEngine.Vector3(0f, 0f, this.rotate_speed * UnityEngine.Time.deltaTime);
            rotation_step = UnityEngine.Quaternion.Euler(euler_step);
        }
        rigidbody.MoveRotation(rigidbody.rotation * rotation_step);
    }
    
    public virtual void FixedUpdate() {
        if (this.auto_rotate) this.rotateGear();
        // Without auto_rotate, the gear turns only on steps where some key or mouse button is
        // held.
        if (!this.auto_rotate && UnityEngine.Input.anyKey) this.rotateGear();
        if (this.stand_still) return;
        if (this.go_up) {
            // The bound is checked after the increment, so current_place can end slightly past
            // max_place on the step that flips go_up. The next steps then bring it back down.
            if (this.current_place < this.max_place) {
                this.current_place += this.movement_speed * UnityEngine.Time.deltaTime;
                if (this.current_place > this.max_place) this.go_up = false;
            }
        } else if (this.current_place > this.min_place) {
            this.current_place -= this.movement_speed * UnityEngine.Time.deltaTime;
            if (this.current_place < this.min_place) this.go_up = true;
        }
        // go_up picks the direction as positive or negative, and side_ways picks the axis as x or
        // y.
        UnityEngine.Vector3 velocity;
        if (this.side_ways) {
            if (this.go_up) {
                velocity = new UnityEngine.Vector3(this.movement_speed, 0f, 0f);
                // Easing multiplies the speed by distance / 3 near a bound. For example,
                // current_place 14.4 with max_place 15 gives 0.6 / 3 = 0.2, so the gear moves at
                // 20% of movement_speed. Both checks can apply at once only when the bounds are
                // under 6 units apart.
                if (UnityEngine.Mathf.Abs(this.max_place - this.current_place) / 3f < 1f) velocity *= UnityEngine.Mathf.Abs(this.max_place - this.current_place) / 3f;
                if (UnityEngine.Mathf.Abs(this.min_place - this.current_place) / 3f < 1f) velocity *= UnityEngine.Mathf.Abs(this.min_place - this.current_place) / 3f;
            } else {
                velocity = new UnityEngine.Vector3(-this.movement_speed, 0f, 0f);
                if (UnityEngine.Mathf.Abs(this.max_place - this.current_place) / 3f < 1f) velocity *= UnityEngine.Mathf.Abs(this.max_place - this.current_place) / 3f;
                if (UnityEngine.Mathf.Abs(this.min_place - this.current_place) / 3f < 1f) velocity *= UnityEngine.Mathf.Abs(this.min_place - this.current_place) / 3f;
            }
        } else if (this.go_up) {
            velocity = new UnityEngine.Vector3(0f, this.movement_speed, 0f);
            if (UnityEngine.Mathf.Abs(this.max_place - this.current_place) / 3f < 1f) velocity *= UnityEngine.Mathf.Abs(this.max_place - this.current_place) / 3f;
            if (UnityEngine.Mathf.Abs(this.min_place - this.current_place) / 3f < 1f) velocity *= UnityEngine.Mathf.Abs(this.min_place - this.current_place) / 3f;
        } else {
            velocity = new UnityEngine.Vector3(0f, -this.movement_speed, 0f);
            if (UnityEngine.Mathf.Abs(this.max_place - this.current_place) / 3f < 1f) velocity *= UnityEngine.Mathf.Abs(this.max_place - this.current_place) / 3f;
            if (UnityEngine.Mathf.Abs(this.min_place - this.current_place) / 3f < 1f) velocity *= UnityEngine.Mathf.Abs(this.min_place - this.current_place) / 3f;
        }
        // The velocity is in units per second, so scaling it by deltaTime gives this step's
        // offset.
        rigidbody.MovePosition(rigidbody.position + velocity * UnityEngine.Time.deltaTime);
    }
}
