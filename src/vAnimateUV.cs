/*
 * Scrolls texture offsets each frame: speed times deltaTime accumulates into one offset, applied
 * to every named texture property of the renderer's material.
 */
using UnityEngine;

public class vAnimateUV : MonoBehaviour
{
    public Vector2 speed;
    public Renderer _renderer;
    Vector2 offSet;
    public string[] textureParameters = new string[] { "_MainTex" };


    void Update()
    {
        offSet.x += speed.x * Time.deltaTime;
        offSet.y += speed.y * Time.deltaTime;

        for (int i = 0; i < textureParameters.Length; i++)
            _renderer.material.SetTextureOffset(textureParameters[i], offSet);
    }
}
