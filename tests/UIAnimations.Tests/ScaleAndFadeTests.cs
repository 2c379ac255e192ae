/*
 * The tests run frames and read localScale or the alpha of the Image's canvas renderer to check
 * LTScaleAnima, LTScaleBoundAnima's overshoot, LTStarAnima's speeding growth, LTAlphaAnima with
 * revert and acceleration, and LTFlickerAnima's count of flickers. Faded adds the Image before the
 * animation, so GetComponent<Graphic> finds it as a subclass.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static LTAnimation.AnimaStatus;

public class ScaleAndFadeTests : Scene
{
    static readonly Vector3 Two = new Vector3(2, 2, 2);

    [Fact]
    public void ScaleAnimaScalesToEndScaleAndBack()
    {
        var scale = Make<LTScaleAnima>(s =>
        {
            s.startScale = Vector3.one;
            s.endScale = Two;
            s.startSpeed = 0.05f;
            s.accelerate = 0.1f;
        });

        scale.startIntro();
        Frames(30);
        Assert.Equal(SHOW, scale.mStatus);
        Assert.Equal(Two, scale.transform.localScale);

        scale.startOutro();
        Frames(30);
        Assert.Equal(HIDE, scale.mStatus);
        Assert.Equal(Vector3.one, scale.transform.localScale);
    }

    static (float most, float leastAfterMost) Track(LTAnimation anima, LTAnimation.AnimaStatus running)
    {
        // least is reset whenever x sets a new high, so it ends as the lowest x after the last
        // peak. The loop stops when the status leaves running, or after 300 frames.
        float most = 0, least = float.MaxValue;
        for (int i = 0; i < 300 && anima.mStatus == running; i++)
        {
            Frames(1);
            float x = anima.transform.localScale.x;
            least = x > most ? float.MaxValue : Mathf.Min(least, x);
            most = Mathf.Max(most, x);
        }
        return (most, least);
    }

    [Fact]
    public void ScaleBoundAnimaOvershootsAndSettlesThenSwellsAndShrinks()
    {
        var bound = Make<LTScaleBoundAnima>(s =>
        {
            s.startScale = Vector3.one;
            s.endScale = Two;
            s.BounceFactor = 0.5f;
            s.startSpeed = 0.02f;
        });

        bound.startIntro();
        var (most, least) = Track(bound, INTRO);
        Assert.Equal(SHOW, bound.mStatus);
        // With start 1, end 2 and BounceFactor 0.5, the peak 2.5 is the end plus half the
        // distance. The dip 1.75 is the end minus half of that overshoot.
        Near(2.5f, most);
        Near(1.75f, least);
        Near(2, bound.transform.localScale.x, 0.25f);

        bound.startOutro();
        (most, _) = Track(bound, OUTRO);
        Assert.Equal(HIDE, bound.mStatus);
        // The outro first swells to 3 before it shrinks back to startScale 1.
        Near(3, most);
        Assert.Equal(Vector3.one, bound.transform.localScale);
    }

    [Fact]
    public void StarAnimaGrowsFasterAndFasterToEndScale()
    {
        var star = Make<LTStarAnima>(s =>
        {
            s.endScale = new Vector3(3, 3, 3);
            s.accelerate = 6;
        });

        star.startIntro();
        Frames(1, 0.1f);
        float first = star.transform.localScale.x - 1;
        Frames(1, 0.1f);
        // The growth in the second frame must exceed that of the first, so the rate rises from
        // frame to frame.
        Assert.True(star.transform.localScale.x - 1 - first > first);
        Frames(20, 0.1f);
        Assert.Equal(SHOW, star.mStatus);
        Assert.Equal(new Vector3(3, 3, 3), star.transform.localScale);
    }

    static T Faded<T>(System.Action<T> set) where T : LTAlphaAnima, new()
    {
        GameObject go = Build();
        go.AddComponent<Image>();
        return Make<T>(a =>
        {
            a.endAlpha = 1;
            a.startSpeed = 2;
            set(a);
        }, go);
    }

    [Fact]
    public void AlphaAnimaFadesInAndOutAndRevertKeepsGoing()
    {
        var fade = Faded<LTAlphaAnima>(a => { });
        Graphic graphic = fade.GetComponent<Graphic>();

        fade.startIntro();
        Frames(1, 0.1f);
        // 0.2 is startSpeed 2 times the 0.1 s frame, so six frames are enough to reach 1.
        Near(0.2f, graphic.canvasRenderer.GetAlpha());
        Frames(5, 0.1f);
        Assert.Equal(SHOW, fade.mStatus);
        Assert.Equal(1, graphic.canvasRenderer.GetAlpha());

        fade.startOutro();
        Frames(6, 0.1f);
        Assert.Equal(HIDE, fade.mStatus);
        Assert.Equal(0, graphic.canvasRenderer.GetAlpha());

        fade.revert = true;
        fade.startIntro();
        var ends = new List<float>();
        for (int i = 0; i < 30; i++)
        {
            Frames(1, 0.1f);
            // Only frames at exactly 0 or 1 are kept. With revert on, the first four ends
            // alternate 1, 0, 1, 0 and the animation never settles.
            if (graphic.canvasRenderer.GetAlpha() == 0 || graphic.canvasRenderer.GetAlpha() == 1) ends.Add(graphic.canvasRenderer.GetAlpha());
        }
        Assert.Equal(new float[] { 1, 0, 1, 0 }, ends.GetRange(0, 4));
        Assert.Contains(fade.mStatus, new[] { INTRO, OUTRO });

        // Starting at speed 0 with accelerate 2, the fade still has to reach alpha 0 within 12
        // frames of the outro.
        var speedingUp = Faded<LTAlphaAnima>(a => { a.startSpeed = 0; a.accelerate = 2; });
        speedingUp.startIntro();
        Frames(10, 0.1f);
        speedingUp.startOutro();
        Frames(12, 0.1f);
        Assert.Equal(HIDE, speedingUp.mStatus);
        Assert.Equal(0, speedingUp.GetComponent<Graphic>().canvasRenderer.GetAlpha());
    }

    [Theory]
    [InlineData(false, new[] { true, false, true, false, true }, SHOW, 1)]
    [InlineData(true, new[] { true, false, true, false, true, false }, HIDE, 0)]
    public void FlickerAnimaFlickersTimesThenRests(bool startAtIntro, bool[] starts, LTAnimation.AnimaStatus rest, float alpha)
    {
        var flicker = Faded<LTFlickerAnima>(a =>
        {
            a.startSpeed = 10;
            a.startAtIntro = startAtIntro;
        });
        var started = new List<bool>();
        flicker.callback += (anima, intro, finish) =>
        {
            // Only starts are recorded: true for an intro, false for an outro.
            if (!finish) started.Add(intro);
        };

        flicker.startIntro();
        Frames(100, 0.05f);
        // Both cases start with an intro and then alternate. Five starts end on an intro at alpha
        // 1 and SHOW, six end on an outro at alpha 0 and HIDE, depending on startAtIntro.
        Assert.Equal(starts, started);
        Assert.Equal(rest, flicker.mStatus);
        Assert.Equal(alpha, flicker.GetComponent<Graphic>().canvasRenderer.GetAlpha());
    }
}
