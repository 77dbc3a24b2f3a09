/*
 * Each test resets the engine and puts one script on a lone object. It then drives the script with
 * Engine.Step at chosen frame lengths and checks the scale, rotation, position, color or lifetime
 * against worked values. The assembly attribute runs every test class in turn, because all of them
 * share the engine's static state.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The scripts that need nothing but their own object, run through Engine.Step.</summary>
public class ScriptTests
{
    static T Make<T>() where T : Component, new()
    {
        Engine.Reset();
        // The new object joins Engine.objects, and its script runs Start on the first Step.
        return new GameObject(typeof(T).Name).AddComponent<T>();
    }

    [Fact]
    public void PounceGrowsToMaxShrinksToMinThenStays()
    {
        var pounce = Make<Pounce>();
        float top = 0;
        for (int i = 0; i < 40; i++)
        {
            Engine.Step(1f / 60);
            top = System.Math.Max(top, pounce.transform.localScale.x);
        }
        float end = pounce.transform.localScale.x;
        Engine.Step(1f / 60);
        Assert.InRange(top, 1.2f, 1.22f);
        Assert.InRange(end, 0.98f, 1f);
        Assert.Equal(end, pounce.transform.localScale.x);
    }

    [Fact]
    public void RotateObjectTurnsSevenDegreesASecondAboutUp()
    {
        var rotate = Make<RotateObject>();
        for (int i = 0; i < 60; i++)
            Engine.Step(1f / 60);
        Assert.Equal(7f, rotate.transform.eulerAngles.y, 3);
        Assert.Equal(0f, rotate.transform.eulerAngles.x);
        Assert.Equal(0f, rotate.transform.eulerAngles.z);
    }

    [Fact]
    public void TranslateObjectPingPongsXBetweenMinusAndPlusSeven()
    {
        var translate = Make<TranslateObject>();
        translate.transform.position = new Vector3(0, 3, 2);
        // Reset zeroed the clock, so Time.time reaches 4, then 7, then 8. Only x moves, and y and
        // z keep their values.
        Engine.Step(4f);
        Assert.Equal(1f, translate.transform.position.x, 4);
        Engine.Step(3f);
        Assert.Equal(7f, translate.transform.position.x, 4);
        Engine.Step(1f);
        Assert.Equal(5f, translate.transform.position.x, 4);
        Assert.Equal(3f, translate.transform.position.y);
        Assert.Equal(2f, translate.transform.position.z);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void AutoDestructActsOnceTheTimerRunsOut(bool onlydeactivate)
    {
        var timed = Make<autoDestruct>();
        timed.onlydeactivate = onlydeactivate;
        timed.timer = 1f;
        Engine.Step(0.6f);
        Assert.True(timed.gameObject.activeSelf);
        Assert.Contains(timed.gameObject, Engine.objects);
        // The clock passes the 1-second timer during this second step of 0.6 s. A destroyed object
        // leaves Engine.objects at the end of the same step.
        Engine.Step(0.6f);
        Assert.Equal(!onlydeactivate, timed.gameObject.activeSelf);
        Assert.Equal(onlydeactivate, Engine.objects.Contains(timed.gameObject));
    }

    [Fact]
    public void LooppositionRisesWhileFadingThenRestartsOpaque()
    {
        Engine.Reset();
        var image = new GameObject("hint").AddComponent<RawImage>();
        image.gameObject.AddComponent<loopposition>();
        image.transform.localPosition = new Vector3(0, -160, 0);
        // Over 42 frames, y rises 2.4 per frame from -160 to -59.2, and alpha falls to 1 - 42 ×
        // 0.018 = 0.244. The 43rd frame puts both back at their start values.
        for (int i = 0; i < 42; i++)
            Engine.Step(1f / 60);
        Assert.Equal(-59.2f, image.transform.localPosition.y, 2);
        Assert.Equal(1f - 42 * 0.018f, image.color.a, 3);
        Engine.Step(1f / 60);
        Assert.Equal(-160f, image.transform.localPosition.y);
        Assert.Equal(1f, image.color.a);
    }
}
