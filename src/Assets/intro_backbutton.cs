/*
 * Back button for the intro. It shows pushed_tex on frames that received OnTouchHold and basic_tex
 * otherwise. Releasing the mouse over it loads the level_select scene.
 */
using System;
using UnityEngine;

[System.Serializable]
public class intro_backbutton : MonoBehaviour
{
    public Texture2D basic_tex;
    public Texture2D pushed_tex;
    private bool touched_down;
    
    public intro_backbutton() {}
    
    public virtual void Update() {
        if (this.touched_down) this.renderer.material.mainTexture = this.pushed_tex; else this.renderer.material.mainTexture = this.basic_tex;
        // Cleared every frame, so the pushed look lasts only while OnTouchHold keeps arriving.
        this.touched_down = false;
    }
    
    public virtual void OnMouseDown() {}
    
    public virtual void OnMouseUp() {
        Application.LoadLevel("level_select");
    }
    
    public virtual void OnTouchHold() {
        this.touched_down = true;
    }
}
