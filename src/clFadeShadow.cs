using UnityEngine;

/// <summary>
/// The dark cover behind a popup. Asked to fade out, it fades its sprite and then destroys itself.
/// </summary>
[RequireComponent(typeof(SpriteRenderer))]
public class clFadeShadow : MonoBehaviour
{
    public float fadeTime = 0.3f;

    private bool isFadingOut;
    private float fadeElapsedTime;
    private float startAlpha;

    public void RequestfadeOut()
    {
        isFadingOut = true;
        fadeElapsedTime = 0;
        startAlpha = GetComponent<SpriteRenderer>().color.a;
    }

    void Update()
    {
        if (!isFadingOut)
            return;
        fadeElapsedTime += Time.deltaTime;
        SpriteRenderer sprite = GetComponent<SpriteRenderer>();
        Color color = sprite.color;
        color.a = Mathf.Lerp(startAlpha, 0, fadeElapsedTime / fadeTime);
        sprite.color = color;
        if (fadeElapsedTime >= fadeTime)
        {
            isFadingOut = false;
            Destroy(gameObject);
        }
    }
}
