/*
 * Once at start, stretches the sprite's x scale so its width spans the main camera's view; y scale
 * stays at 2.
 */
using UnityEngine;

public class Scale : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
		Resize ();
    }
    
    // Update is called once per frame
    void Update()
    {

    }
    
    void Resize()
    {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        if (spriteRenderer == null)
        {
            return;
        }

        transform.localScale = new Vector3(2, 2, 1);
        float width = spriteRenderer.sprite.bounds.size.x;
        float height = spriteRenderer.sprite.bounds.size.y;
        float worldScreenHeight = Camera.main.orthographicSize * 2f;
        // Orthographic size 5 on a 1920×1080 screen gives a height of 10 and a width of 10 / 1080
        // × 1920 ≈ 17.8 world units.
        float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;
        Vector3 xWidth = transform.localScale;
        xWidth.x = worldScreenWidth / width;
        transform.localScale = xWidth;
    }
}
