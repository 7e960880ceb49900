/*
 * Scrolls the renderer's main texture sideways, with an offset of speed times the seconds since
 * play began.
 */
using UnityEngine;

public class BackgoundMovement : MonoBehaviour
{
    
    Vector2 offset;

    Renderer render;


	public float speed = 0.05f;


void Start () {
    render = gameObject.GetComponent<Renderer>();
}
void Update() {
    offset = new Vector2(Time.time * speed,0);
    render.material.mainTextureOffset = offset;
}

}
