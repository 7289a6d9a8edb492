/*
 * Animates a sprite sheet by moving and scaling the material's main texture each frame, so that
 * only the grid cell for the current time is shown.
 */
using System;
using UnityEngine;

[Serializable]
public class Animationtest : MonoBehaviour
{
    public int colCount;

    public int rowCount;

    public int rowNumber;

    public int colNumber;

    public int totalCells;

    public int fps;

    private Vector2 offset;

    public Animationtest()
    {
        colCount = 4;
        rowCount = 4;
        totalCells = 4;
        fps = 10;
    }

    public virtual void Update()
    {
        SetSpriteAnimation(colCount, rowCount, rowNumber, colNumber, totalCells, fps);
    }

    public virtual void SetSpriteAnimation(int colCount, int rowCount, int rowNumber, int colNumber, int totalCells, int fps)
    {
        // The frame number comes from elapsed game time and wraps over totalCells; with fps 10 and
        // totalCells 4, Time.time 1.25 gives 12 % 4 = 0.
        int index = (int)(Time.time * fps);
        index %= totalCells;
        Vector2 size = new Vector2(1.0f / colCount, 1.0f / rowCount);
        int uIndex = index % colCount;
        int vIndex = index / colCount;
        // Cells run left to right and then down, and y is flipped because texture v grows upward;
        // colNumber and rowNumber shift the start cell. On a 4x4 grid, index 5 gives u 1, v 1 and
        // offset (0.25, 0.5).
        offset = new Vector2((uIndex + colNumber) * size.x, 1 - size.y - (vIndex + rowNumber) * size.y);
        renderer.material.SetTextureOffset("_MainTex", offset);
        renderer.material.SetTextureScale("_MainTex", size);
    }

    public virtual void Main()
    {
    }
}
