/*
 * Swaps a GUITexture between normalTex and hoverTex as the mouse enters and leaves, and logs
 * clicks.
 */
using UnityEngine;

public class UIButtons : MonoBehaviour {
    public Texture2D normalTex;
    public Texture2D hoverTex;

    public virtual void OnMouseEnter(){
        guiTexture.texture = hoverTex;
    }

    public virtual void OnMouseExit(){
        guiTexture.texture = normalTex;
    }

    public virtual void OnMouseDown(){
        Debug.Log("clicked");
    }
}
