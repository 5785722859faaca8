/*
 * Plays a sprite-sheet animation by picking a frame from elapsed game time each Update and
 * shifting the main texture's offset and scale to that cell.
 */
using System;
using UnityEngine;

[Serializable]
public partial class CT01_AnimationSpriteSheet : MonoBehaviour
{
    public int uvX, uvY;
    public float fps;

    public CT01_AnimationSpriteSheet()
    {
        this.uvX = 4;
        this.uvY = 2;
        this.fps = 24f;
    }

    public virtual void Update()
    {
        int frame = (int)(Time.time * this.fps);
        frame %= this.uvX * this.uvY;
        Vector2 size = new Vector2(1f / this.uvX, 1f / this.uvY);
        int column = frame % this.uvX;
        int row = frame / this.uvX;
        // Rows count down from the top of the texture; with the default 4 by 2 grid, frame 5 is
        // column 1, row 1, giving offset (0.25, 0).
        Vector2 offset = new Vector2(column * size.x, 1f - size.y - row * size.y);
        this.renderer.material.SetTextureOffset("_MainTex", offset);
        this.renderer.material.SetTextureScale("_MainTex", size);
    }

    public virtual void Main()
    {
    }
}
