using TMPro;
using UnityEngine;

/// <summary>
/// A floating text: shows its text, rises, and is destroyed after a short life.
/// </summary>
[RequireComponent(typeof(TextMeshPro))]
public class clTextParticle : MonoBehaviour
{
    public float riseSpeed = 2.0f;
    public float lifeTime = 1.5f;

    public void ActivateWithText(string aText)
    {
        GetComponent<TextMeshPro>().text = aText;
        Destroy(gameObject, lifeTime);
    }

    void Update()
    {
        transform.localPosition = transform.localPosition + new Vector3(0, riseSpeed * Time.deltaTime, 0);
    }
}
