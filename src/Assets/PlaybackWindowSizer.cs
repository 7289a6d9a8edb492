/*
 * Draws, in the editor only, a marker for each listed resolution so the game view can be resized
 * to match it: a 5x5 box just inside the point (width, height) with a right-aligned size label
 * beside it, plus the current screen size in the top-left corner. ExecuteInEditMode lets it draw
 * outside play mode too.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class PlaybackWindowSizer : MonoBehaviour {
    static KeyValuePair<int, int>[] resolutions = 
    {
        new KeyValuePair<int, int>(320, 240),
        new KeyValuePair<int, int>(400, 240),
        new KeyValuePair<int, int>(800, 480),
        new KeyValuePair<int, int>(854, 480),
        new KeyValuePair<int, int>(960, 540),
        new KeyValuePair<int, int>(1024, 600),
        new KeyValuePair<int, int>(800, 600),
        new KeyValuePair<int, int>(1200, 800),
        new KeyValuePair<int, int>(1200, 800),
        new KeyValuePair<int, int>(1024, 768),
        new KeyValuePair<int, int>(960, 640)
    };

    void OnGUI() {
        // only editor platforms
        if (Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor)
            return;

        var headerStyle = new GUIStyle { alignment = TextAnchor.LowerRight }; 

        foreach (var resolution in resolutions) {
            // The 50x15 label area ends 5 pixels left of the corner, so the right-aligned text
            // sits beside the box.
            GUILayout.BeginArea(new Rect(resolution.Key - 55, resolution.Value - 15, 50, 15));
            GUILayout.BeginHorizontal();                                      
            GUILayout.FlexibleSpace();                                        
            GUILayout.Label(resolution.Key + "x" + resolution.Value, headerStyle, GUILayout.ExpandHeight(true));
            GUILayout.EndHorizontal();
            GUILayout.EndArea();

            GUI.Box(new Rect(resolution.Key - 7, resolution.Value - 7, 5, 5), string.Empty);
        }

        GUI.Label(new Rect(0, 0, 50, 20), Screen.width + "x" + Screen.height);
    }
}
