/*
 * Runs a five-step intro driven by current_step. Step 1 fades first_step[0] out on its own. Steps
 * 2 to 4 advance on any input once the step's earliest end time has passed, and steps 3 and 4
 * scroll bg_move upward while cross-fading one object group into the next. Step 5 marks the intro
 * complete in PlayerPrefs, lowers two stored swipe values, and loads level_sky_01. The flags
 * first_time, first_release and second_release keep one-shot setup from repeating on later frames.
 */
using System;
using UnityEngine;

[System.Serializable]
public class intro_mover : MonoBehaviour
{
    public GameObject[] first_step;
    public GameObject[] second_step;
    public GameObject[] third_step;
    public GameObject[] fourth_step;
    public GameObject[] fifth_step;
    /// <summary>
    /// Entry k sets how long step k + 1 must run before input can end it. Update reads indices up
    /// to 4, so at least five entries are needed.
    /// </summary>
    public float[] step_earliest_end_time;
    public int current_step;
    public GameObject touch_i;
    public GameObject touch_i2;
    public GameObject bg_move;
    public GameObject plaanet;
    public GameObject[] fake_blobes_1;
    public GameObject[] fake_blobes_2;
    public GameObject back_item;
    private float start_time;
    private float next_possible_end_time;
    private float fade_counter;
    /// <summary>
    /// Reset to false whenever input advances the step, so each step's setup block runs exactly
    /// once.
    /// </summary>
    private bool first_time;
    private bool first_release;
    private bool second_release;
    private string intro_completed_text;
    private string swype_db_string;
    private string swype_db_string2;
    private int swype_int;
    private float swype_float;
    
    public intro_mover() {
        this.current_step = 1;
        this.fade_counter = 1f;
        this.first_release = true;
        this.second_release = true;
        this.intro_completed_text = "intro_compeleted";
        this.swype_db_string = "swype_position";
        this.swype_db_string2 = "swype_position2";
    }
    
    public virtual void Start() {
        UnityEngine.Physics.gravity = new UnityEngine.Vector3(0f, -9.81f, 0f);
        this.start_time = UnityEngine.Time.time;
        this.next_possible_end_time = this.start_time + this.step_earliest_end_time[0];
        // Steps 3 and 4 start with their renderers off and are revealed later by Update. The blob
        // groups and fifth_step are deactivated entirely.
        for (int i = 0; i < this.third_step.Length; i++) this.third_step[i].renderer.enabled = false;
        for (int i = 0; i < this.fourth_step.Length; i++) this.fourth_step[i].renderer.enabled = false;
        for (int i = 0; i < this.fake_blobes_1.Length; i++) this.fake_blobes_1[i].active = false;
        for (int i = 0; i < this.fake_blobes_2.Length; i++) this.fake_blobes_2[i].active = false;
        for (int i = 0; i < this.fifth_step.Length; i++) this.fifth_step[i].active = false;
        this.touch_i.renderer.enabled = false;
        this.touch_i2.renderer.enabled = false;
        // back_item is kept only if the completed flag was stored before; on a first run it is
        // deactivated.
        if (UnityEngine.PlayerPrefs.HasKey(this.intro_completed_text)) return;
        this.back_item.active = false;
    }

    public virtual void Update() {
        // anyKey is true on every frame a key is held. Moving next_possible_end_time forward keeps
        // one long press from skipping several steps, as long as the next entry is longer than the
        // hold.
        if (UnityEngine.Input.anyKey && this.current_step > 1 && this.current_step < 5 && UnityEngine.Time.time > this.next_possible_end_time) {
            this.next_possible_end_time = UnityEngine.Time.time + this.step_earliest_end_time[this.current_step];
            this.current_step = this.current_step + 1;
            this.first_time = false;
        }
        int step = this.current_step;
        if (step == 1) {
            // Alpha starts at 1 and drops by 0.15 per second, so step 1 ends by itself after about
            // 6.7 seconds. The color is set before the decrement, so no negative alpha is ever
            // applied.
            this.first_step[0].renderer.material.color = new UnityEngine.Color(1f, 1f, 1f, this.fade_counter);
            this.fade_counter -= 0.15f * UnityEngine.Time.deltaTime;
            if (this.fade_counter >= 0) return;
            // This path does not touch first_time. It is still false from construction, so step
            // 2's setup runs.
            this.next_possible_end_time = UnityEngine.Time.time + this.step_earliest_end_time[this.current_step];
            this.current_step = this.current_step + 1;
        } else if (step == 2) {
            if (!this.first_time) {
                this.first_time = true;
                for (int i = 0; i < this.first_step.Length; i++) this.first_step[i].renderer.enabled = false;
            }
            // Both touch_i hints appear at the same moment that input becomes able to advance the
            // step.
            if (UnityEngine.Time.time <= this.next_possible_end_time) return;
            this.touch_i.renderer.enabled = true;
            this.touch_i2.renderer.enabled = true;
        } else if (step == 3) {
            if (!this.first_time) {
                this.touch_i.renderer.enabled = false;
                this.touch_i2.renderer.enabled = false;
                this.first_time = true;
            }
            if (UnityEngine.Time.time > this.next_possible_end_time) {
                this.touch_i.renderer.enabled = true;
                this.touch_i2.renderer.enabled = true;
            }
            // bg_move rises 4.5 units per second until y reaches 0, while second_step fades out at
            // 0.2 alpha per second. Items at or below 0.01 are skipped, so the last decrement can
            // leave an alpha a little under 0.01.
            if (this.bg_move.transform.position.y < 0) {
                UnityEngine.Vector3 bg_position = this.bg_move.transform.position;
                bg_position.y = this.bg_move.transform.position.y + 4.5f * UnityEngine.Time.deltaTime;
                this.bg_move.transform.position = bg_position;
                for (int i = 0; i < this.second_step.Length; i++) {
                    GameObject item = this.second_step[i];
                    if (item.renderer.material.color.a <= 0.01f) continue;
                    UnityEngine.Color color = item.renderer.material.color;
                    color.a = item.renderer.material.color.a - 0.2f * UnityEngine.Time.deltaTime;
                    item.renderer.material.color = color;
                }
            } else if (this.first_release) {
                this.first_release = false;
                for (int i = 0; i < this.second_step.Length; i++) this.second_step[i].renderer.enabled = false;
                for (int i = 0; i < this.third_step.Length; i++) {
                    GameObject item = this.third_step[i];
                    item.renderer.enabled = true;
                    UnityEngine.Color color = item.renderer.material.color;
                    color.a = 0.01f;
                    item.renderer.material.color = color;
                }
                for (int i = 0; i < this.fake_blobes_1.Length; i++) this.fake_blobes_1[i].active = true;
            } else {
                // third_step then fades in at 0.2 per second, going from 0.01 to 1 in about 5
                // seconds.
                for (int i = 0; i < this.third_step.Length; i++) {
                    GameObject item = this.third_step[i];
                    if (item.renderer.material.color.a >= 1f) continue;
                    UnityEngine.Color color = item.renderer.material.color;
                    color.a = item.renderer.material.color.a + 0.2f * UnityEngine.Time.deltaTime;
                    item.renderer.material.color = color;
                }
            }
        } else if (step == 4) {
            if (!this.first_time) {
                this.touch_i.renderer.enabled = false;
                this.touch_i2.renderer.enabled = false;
                this.first_time = true;
            }
            if (UnityEngine.Time.time > this.next_possible_end_time) {
                this.touch_i.renderer.enabled = true;
                this.touch_i2.renderer.enabled = true;
            }
            // Step 4 repeats the pattern up to y = 25. plaanet and the first blobs move at the
            // same 4.5 units per second, so they keep pace with the background; going from 0 to 25
            // takes about 5.6 seconds.
            if (this.bg_move.transform.position.y < 25) {
                UnityEngine.Vector3 bg_position = this.bg_move.transform.position;
                bg_position.y = this.bg_move.transform.position.y + 4.5f * UnityEngine.Time.deltaTime;
                this.bg_move.transform.position = bg_position;
                UnityEngine.Vector3 planet_position = this.plaanet.transform.position;
                planet_position.y = this.plaanet.transform.position.y + 4.5f * UnityEngine.Time.deltaTime;
                this.plaanet.transform.position = planet_position;
                for (int i = 0; i < this.third_step.Length; i++) {
                    GameObject item = this.third_step[i];
                    if (item.renderer.material.color.a <= 0.01f) continue;
                    UnityEngine.Color color = item.renderer.material.color;
                    color.a = item.renderer.material.color.a - 0.2f * UnityEngine.Time.deltaTime;
                    item.renderer.material.color = color;
                }
                for (int i = 0; i < this.fake_blobes_1.Length; i++) {
                    GameObject blob = this.fake_blobes_1[i];
                    UnityEngine.Vector3 blob_position = blob.transform.position;
                    blob_position.y = blob.transform.position.y + 4.5f * UnityEngine.Time.deltaTime;
                    blob.transform.position = blob_position;
                }
            } else if (this.second_release) {
                this.second_release = false;
                for (int i = 0; i < this.third_step.Length; i++) this.third_step[i].renderer.enabled = false;
                for (int i = 0; i < this.fourth_step.Length; i++) {
                    GameObject item = this.fourth_step[i];
                    item.renderer.enabled = true;
                    UnityEngine.Color color = item.renderer.material.color;
                    color.a = 0.01f;
                    item.renderer.material.color = color;
                }
                for (int i = 0; i < this.fake_blobes_1.Length; i++) this.fake_blobes_1[i].active = false;
                for (int i = 0; i < this.fake_blobes_2.Length; i++) this.fake_blobes_2[i].active = true;
            } else {
                for (int i = 0; i < this.fourth_step.Length; i++) {
                    GameObject item = this.fourth_step[i];
                    if (item.renderer.material.color.a >= 1f) continue;
                    UnityEngine.Color color = item.renderer.material.color;
                    color.a = item.renderer.material.color.a + 0.2f * UnityEngine.Time.deltaTime;
                    item.renderer.material.color = color;
                }
            }
        } else if (step == 5) {
            // The first level's score key is created at 0 only when it is missing. The completed
            // flag is set either way, so the next Start keeps back_item.
            if (!UnityEngine.PlayerPrefs.HasKey("level_sky_01_score")) {
                UnityEngine.PlayerPrefs.SetInt("level_sky_01_score", 0);
                UnityEngine.PlayerPrefs.SetInt(this.intro_completed_text, 1);
            } else {
                UnityEngine.PlayerPrefs.SetInt(this.intro_completed_text, 1);
            }
            // GetFloat and GetInt return 0 for missing keys, so on a fresh install the stored
            // values become -40 and -1.
            this.swype_float = UnityEngine.PlayerPrefs.GetFloat(this.swype_db_string);
            this.swype_float -= 40f;
            UnityEngine.PlayerPrefs.SetFloat(this.swype_db_string, this.swype_float);
            this.swype_int = UnityEngine.PlayerPrefs.GetInt(this.swype_db_string2);
            this.swype_int = this.swype_int - 1;
            UnityEngine.PlayerPrefs.SetInt(this.swype_db_string2, this.swype_int);
            Application.LoadLevel("level_sky_01");
        }
    }
}
