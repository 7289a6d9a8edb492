/*
 * Back button that rides along with control_go. Each frame its position is its start position plus
 * control_go's position, and it shows pushed_tex only on frames that received OnTouchHold.
 * Releasing the mouse over it sends MoveDown to the object named SwypeElement and to control_go,
 * then plays the menu click at the origin.
 */
using System;
using UnityEngine;

[System.Serializable]
public class level_select_back_button_levels : MonoBehaviour
{
    public GameObject control_go;
    private GameObject swaip;
    public UnityEngine.Vector3 move_vec;
    private UnityEngine.Vector3 orig_pos;
    private AudioClip click_fx;
    public Texture2D basic_tex;
    public Texture2D pushed_tex;
    private bool touched_down;
    
    public level_select_back_button_levels() {}
    
    public virtual void Start() {
        this.orig_pos = transform.position;
        // Found by name once in Start; OnMouseUp sends to whatever this lookup returned.
        this.swaip = GameObject.Find("SwypeElement");
        this.click_fx = Resources.Load("sounds/menu_click") as AudioClip;
    }
    
    public virtual void Update() {
        // The start position acts as an offset; for example, (1, 2, 0) with control_go at (0, -5,
        // 0) gives (1, -3, 0).
        transform.position = this.orig_pos + this.control_go.transform.position;
        if (this.touched_down) this.renderer.material.mainTexture = this.pushed_tex; else this.renderer.material.mainTexture = this.basic_tex;
        this.touched_down = false;
    }
    
    public virtual void OnMouseDown() {}
    
    public virtual void OnMouseUp() {
        this.swaip.SendMessage("MoveDown");
        this.control_go.SendMessage("MoveDown");
        AudioSource.PlayClipAtPoint(this.click_fx, new UnityEngine.Vector3(0f, 0f, 0f));
    }
    
    public virtual void OnTouchHold() {
        this.touched_down = true;
    }
}
