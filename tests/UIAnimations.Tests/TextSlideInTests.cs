/*
 * Runs LTTextSlideIn on a GameObject that carries an Image, so a Graphic exists whose canvas
 * renderer alpha is checked as it fades along with the slide. The tests cover distance mode, time
 * mode and a start delay.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static LTTextSlideIn.STATUS;

public class TextSlideInTests : Scene
{
    static LTTextSlideIn Text(System.Action<LTTextSlideIn> set)
    {
        GameObject go = Build();
        go.AddComponent<Image>();
        return Make<LTTextSlideIn>(t =>
        {
            t.endPos = new Vector3(100, 0, 0);
            t.timeCount = 1;
            set(t);
        }, go);
    }

    [Fact]
    public void IntroAndOutroFromCodeSlideAndFadeBothWays()
    {
        LTTextSlideIn text = Text(t =>
        {
            t.mSlideMode = LTTextSlideIn.SLIDEMODE.DISTANCE;
            t.startSpeed = 50;
        });
        Graphic graphic = text.GetComponent<Graphic>();

        text.startIntro();
        Frames(5, 0.1f);
        Near(new Vector3(37.5f, 0, 0), text.transform.localPosition);
        // Alpha follows the fraction of the way to endPos: 37.5 of 100 gives 0.375, and on the
        // outro 62.5 gives 0.625.
        Near(0.375f, graphic.canvasRenderer.GetAlpha());
        Frames(6, 0.1f);
        Assert.Equal(Show, text.mStatus);
        Assert.Equal(new Vector3(100, 0, 0), text.transform.localPosition);
        Assert.Equal(1, graphic.canvasRenderer.GetAlpha());

        text.startOutro();
        Frames(5, 0.1f);
        Near(new Vector3(62.5f, 0, 0), text.transform.localPosition);
        Near(0.625f, graphic.canvasRenderer.GetAlpha());
        Frames(6, 0.1f);
        Assert.Equal(Hide, text.mStatus);
        Assert.Equal(Vector3.zero, text.transform.localPosition);
        Assert.Equal(0, graphic.canvasRenderer.GetAlpha());
    }

    [Fact]
    public void StartOnEnableSlidesInOnActivationAfterTheDelayAndTimeModeSpeedsUpBothWays()
    {
        LTTextSlideIn text = Text(t =>
        {
            t.startOnEnable = true;
            t.timeToStart = 0.25f;
            t.maxSpeed = 1;
        });

        Frames(2, 0.125f);
        // Two 0.125 s frames only use up the 0.25 s timeToStart, so the text has not moved yet.
        Assert.Equal(Vector3.zero, text.transform.localPosition);
        Frames(4, 0.125f);
        // Four frames after the delay, which is 0.5 s of movement, the text is expected at 25 of
        // its 100 units.
        Near(new Vector3(25, 0, 0), text.transform.localPosition);
        Frames(5, 0.125f);
        Assert.Equal(Show, text.mStatus);
        Assert.Equal(new Vector3(100, 0, 0), text.transform.localPosition);

        text.startOutro();
        Frames(6, 0.125f);
        // Six 0.125 s frames into the outro, the text has come back 25 units, from 100 to 75.
        Near(new Vector3(75, 0, 0), text.transform.localPosition);
    }
}
