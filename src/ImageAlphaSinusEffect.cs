/*
 * Pulses the assigned Image's alpha as |sin(2t)|, t being the time since Start, while keeping its
 * RGB, so the alpha goes 0 to 1 and back every π/2 ≈ 1.57 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageAlphaSinusEffect : MonoBehaviour
{
    public Image Image;
    private float currentAlpha;

    void Start()
    {
        currentAlpha = 0;
        UpdateImageColor();
    }

    // Update is called once per frame
    void Update()
    {
        currentAlpha += Time.deltaTime;
        UpdateImageColor();
    }

    void UpdateImageColor()
    {
        Image.color = new Color(Image.color.r, Image.color.g, Image.color.b, Mathf.Abs(Mathf.Sin(currentAlpha*2.0f)));
    }
}
