/*
 * Stretches the sprite to fill the main orthographic camera's view, at Start and on each Resize
 * call.
 */
using UnityEngine;

public class ResizeBackground : MonoBehaviour
{
    void Start()
    {
        Resize();
    }

    public void Resize()
    {
        SpriteRenderer rend = GetComponent<SpriteRenderer>();
        if (rend == null)
            return;

        transform.localScale = new Vector3(1f, 1f, 1f);

        float width = rend.sprite.bounds.size.x;
        float height = rend.sprite.bounds.size.y;

        float worldHeight = Camera.main.orthographicSize * 2.0f;
        // The width follows the screen aspect: an orthographicSize of 5 gives a height of 10, and
        // a 1920x1080 screen gives a width of about 17.78.
        float worldWidth = worldHeight / Screen.height * Screen.width;

        Vector3 scale = transform.localScale;
        // The x and y scales are set separately, so the sprite's own aspect ratio is not kept.
        scale.x = worldWidth / width;
        transform.localScale = scale;

        scale = transform.localScale;
        scale.y = worldHeight / height;
        transform.localScale = scale;
    }
}
