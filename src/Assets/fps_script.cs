/*
 * Shows an averaged frame rate on the attached GUIText. Each frame adds the instantaneous rate
 * scaled by timeScale. Every updateInterval seconds the mean is printed with two decimals and the
 * counters reset.
 */
using System;
using UnityEngine;

[System.Serializable]
public class fps_script : MonoBehaviour
{
    public float updateInterval;
    private float accum;
    private int frames;
    private float timeleft;
    
    public fps_script() {
        this.updateInterval = 0.5f;
    }
    
    public virtual void Start() {
        // Without a GUIText the script disables itself, so Update never runs.
        if (!this.guiText) {
            print("FramesPerSecond needs a GUIText component!");
            enabled = false;
        } else {
            this.timeleft = this.updateInterval;
        }
    }
    
    public virtual void Update() {
        this.timeleft -= UnityEngine.Time.deltaTime;
        this.accum += UnityEngine.Time.timeScale / UnityEngine.Time.deltaTime;
        this.frames = this.frames + 1;
        if (this.timeleft > 0) return;
        guiText.text = (this.accum / this.frames).ToString("f2");
        this.timeleft = this.updateInterval;
        this.accum = 0f;
        this.frames = 0;
    }
}
