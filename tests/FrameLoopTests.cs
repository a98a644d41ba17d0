/*
 * Checks that ImageAlphaSinusEffect sets its Image's alpha each frame to the absolute sine of
 * twice the elapsed time. It also checks that the effect leaves green unchanged and stops updating
 * once its object is inactive. The constructor resets the game, so every test starts from a fresh
 * loop.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FrameLoopTests
{
    public FrameLoopTests()
    {
        FreshGame.Reset();
    }

    [Fact]
    public void AlphaEffectPulsesItsImageFromStartOnEachFrame()
    {
        GameObject go = new GameObject("Pulse", typeof(RectTransform));
        Image image = go.AddComponent<Image>();
        image.color = new Color(0.2f, 0.4f, 0.6f, 1f);
        go.AddComponent<ImageAlphaSinusEffect>().Image = image;

        Assert.Equal(1f, image.color.a);

        PlayerLoop.RunFrame();
        Assert.Equal(Mathf.Abs(Mathf.Sin(2f * Time.deltaTime)), image.color.a, 4);

        for (int i = 1; i < 15; i++)
        {
            PlayerLoop.RunFrame();
        }
        // After 15 frames the elapsed time is 15 × FrameStep, so the expected alpha is |sin(30 ×
        // FrameStep)|.
        Assert.Equal(Mathf.Abs(Mathf.Sin(2f * 15 * PlayerLoop.FrameStep)), image.color.a, 4);
        Assert.Equal(0.4f, image.color.g);

        go.SetActive(false);
        float paused = image.color.a;
        PlayerLoop.RunFrame();
        Assert.Equal(paused, image.color.a);
    }
}
