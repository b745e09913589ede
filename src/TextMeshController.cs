/*
 * Shows myText on this object's TextMesh as a floating label that rises until its world y reaches
 * 2, then drifts upward and fades for two seconds before destroying itself.
 */
using UnityEngine;
using System.Collections;
public class TextMeshController : MonoBehaviour
{
    private Vector3 startingSize;
    public string myText;
    public virtual void Start()
    {
        startingSize = transform.localScale;
        ((TextMesh)GetComponent(typeof(TextMesh))).text = myText;
        StartCoroutine(scaleUp());
    }

    public virtual IEnumerator scaleUp()
    {
        // The step is per frame rather than scaled by time, so rise speed follows the frame rate;
        // an object starting at y 2 or above skips this phase.
        while (transform.position.y < 2)
        {
            float risingY = transform.position.y + 0.025f;
            Vector3 risingPosition = transform.position;
            risingPosition.y = risingY;
            transform.position = risingPosition;
            yield return null;
        }
        float t = 2;
        while (t > 0)
        {
            t -= Time.deltaTime;
            float driftY = transform.position.y + 0.010f;
            Vector3 driftPosition = transform.position;
            driftPosition.y = driftY;
            transform.position = driftPosition;
            // Alpha drops 0.02 per frame, so an opaque label reaches zero after 50 frames, which
            // at 60 frames per second is about 0.8 seconds.
            float fadedAlpha = GetComponent<Renderer>().material.color.a - 0.02f;
            Color fadedColor = GetComponent<Renderer>().material.color;
            fadedColor.a = fadedAlpha;
            GetComponent<Renderer>().material.color = fadedColor;
            if (t <= 0)
            {
                Destroy(gameObject);
            }
            yield return null;
        }
    }
}
