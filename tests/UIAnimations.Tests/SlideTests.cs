/*
 * Drives the slide and round animation components through whole intros and outros with
 * fixed-length frames, then checks position, scale, rotation and status against numbers worked out
 * by hand. Each component is built inactive and its fields are filled in the Make callback before
 * activation, so it wakes with its settings already in place. Loops that step one frame at a time
 * track the lowest or highest value seen, because a bounce, a shrink or a turn happens partway
 * through and is undone by the end.
 */
using UnityEngine;
using Xunit;
using static LTAnimation.AnimaStatus;

public class SlideTests : Scene
{
    [Fact]
    public void SlideAnimaGoesToEndPosAndBackSpeedingUpEachFrame()
    {
        // The expected positions move 5.5 and then 6.05 units, each step 1.1 times the one before
        // (5 × 1.1 = 5.5, 5.5 × 1.1 = 6.05), which checks that the step grows every frame.
        var slide = Make<LTSlideAnima>(s => s.init(new Vector3(-100, 0, 0), Vector3.zero, 5, 0.1f));
        slide.startIntro();
        Frames(1);
        Near(new Vector3(-94.5f, 0, 0), slide.transform.localPosition);
        Frames(1);
        Near(new Vector3(-88.45f, 0, 0), slide.transform.localPosition);
        Frames(60);
        Assert.Equal(SHOW, slide.mStatus);
        Assert.Equal(Vector3.zero, slide.transform.localPosition);

        slide.startOutro();
        Frames(60);
        Assert.Equal(HIDE, slide.mStatus);
        Assert.Equal(new Vector3(-100, 0, 0), slide.transform.localPosition);
    }

    [Fact]
    public void SlideAnima2MovesPerSecondAndHorizonKeepsItsOwnY()
    {
        GameObject go = Build();
        // The start y of 30 differs from endPos.y of 0, and with horizon set the asserts expect y
        // to stay at 30.
        go.transform.localPosition = new Vector3(0, 30, 0);
        var slide = Make<LTSlideAnima2>(s =>
        {
            s.endPos = new Vector3(100, 0, 0);
            s.startSpeed = 100;
            s.accelerate = 200;
            s.horizon = true;
        }, go);

        slide.startIntro();
        Frames(1, 0.1f);
        // With 0.1 s frames the first step is 12, which matches the speed first rising by 200 ×
        // 0.1 to 120 and then moving 120 × 0.1.
        Near(new Vector3(12, 30, 0), slide.transform.localPosition);
        Frames(10, 0.1f);
        Assert.Equal(SHOW, slide.mStatus);
        Assert.Equal(new Vector3(100, 30, 0), slide.transform.localPosition);
    }

    [Fact]
    public void SlideBoundAnimaBouncesBackFromTheEndAndStopsOnIt()
    {
        var slide = Make<LTSlideBoundAnima>(s =>
        {
            s.endPos = new Vector3(100, 0, 0);
            s.startSpeed = 300;
            s.accelerate = 2000;
            s.boundIntro = true;
            s.boundFactory = -0.5f;
            s.startOnEnable = true;
        });

        slide.startIntro();
        bool arrived = false;
        float leastAfter = 100;
        // The cap of 300 frames makes a run that never leaves INTRO fail on the asserts instead of
        // looping without end.
        for (int i = 0; i < 300 && slide.mStatus == INTRO; i++)
        {
            Frames(1);
            float x = slide.transform.localPosition.x;
            // The minimum is only taken after x first equals 100 exactly, so it measures how far
            // the bounce carries back from the end.
            leastAfter = arrived ? Mathf.Min(leastAfter, x) : leastAfter;
            arrived |= x == 100;
        }
        Assert.Equal(SHOW, slide.mStatus);
        Assert.InRange(leastAfter, 60, 80);
        Assert.Equal(new Vector3(100, 0, 0), slide.transform.localPosition);

        Frames(1);
        slide.startOutro();
        Frames(30);
        Assert.Equal(HIDE, slide.mStatus);
        Assert.Equal(Vector3.zero, slide.transform.localPosition);
    }

    [Fact]
    public void SlideScaleAnimaScalesOnTheWayAndRevertProgressComesBack()
    {
        var slide = Make<LTSlideScaleAnima>(s =>
        {
            s.endPos = new Vector3(100, 0, 0);
            s.startSpeed = 100;
            s.endScale = new Vector3(2, 2, 2);
        });

        slide.startIntro();
        Frames(11, 0.1f);
        Assert.Equal(SHOW, slide.mStatus);
        Assert.Equal(new Vector3(2, 2, 2), slide.transform.localScale);

        slide.revertProgress = 0.3f;
        slide.startOutro();
        float least = 2;
        // The scale is sampled every frame of the outro: the test expects it to dip close to 1,
        // read 1 + 2/7 after the sixth frame, and be back at 2 once hidden.
        for (int i = 0; i < 11; i++)
        {
            Frames(1, 0.1f);
            least = Mathf.Min(least, slide.transform.localScale.x);
            if (i == 5) Near(1 + 2 / 7f, slide.transform.localScale.x);
        }
        Assert.Equal(HIDE, slide.mStatus);
        Assert.Equal(Vector3.zero, slide.transform.localPosition);
        Assert.InRange(least, 1, 1.1f);
        Assert.Equal(new Vector3(2, 2, 2), slide.transform.localScale);
    }

    [Fact]
    public void SlideScaleRotAnimaTurnsOnTheWayAndEndsUnturned()
    {
        var slide = Make<LTSlideScaleRotAnima>(s =>
        {
            s.endPos = new Vector3(100, 0, 0);
            s.startSpeed = 100;
            s.rotaTotal = 90;
        });

        slide.startIntro();
        float most = 0;
        for (int i = 0; i < 11; i++)
        {
            Frames(1, 0.1f);
            most = Mathf.Max(most, slide.transform.localEulerAngles.y);
        }
        Assert.Equal(SHOW, slide.mStatus);
        Assert.InRange(most, 45, 90);
        Assert.Equal(Vector3.zero, slide.transform.localEulerAngles);
    }

    [Fact]
    public void RoundAnimaCirclesClockwiseAroundTheTagsMidpoint()
    {
        GameObject tag1 = Build("tag1"), tag2 = Build("tag2");
        tag1.transform.localPosition = new Vector3(100, 0, 0);
        tag2.transform.localPosition = new Vector3(300, 0, 0);
        // The tags are 200 apart, and the test expects the clockwise path to reach y −100, half
        // that distance, and to end back at the origin.
        var round = Make<LTRoundAnima>(r =>
        {
            r.useTag = true;
            r.tag1 = tag1;
            r.tag2 = tag2;
            r.minRadio = 0;
            r.radioAccelerate = 0;
            r.rotateSpeed = 180;
            r.angleCount = 180;
            r.xRate = 2;
        });

        round.startIntro();
        float lowest = 0;
        for (int i = 0; i < 70; i++)
        {
            Frames(1);
            lowest = Mathf.Min(lowest, round.transform.localPosition.y);
        }
        Assert.Equal(SHOW, round.mStatus);
        Near(-100, lowest, 0.5f);
        Near(Vector3.zero, round.transform.localPosition);
    }

    [Fact]
    public void RoundAnimaWithOneTagCirclesThatTag()
    {
        GameObject tag = Build("tag");
        tag.transform.localPosition = new Vector3(50, 50, 0);
        // After 90 degrees counterclockwise at minRadio 10, the object is expected 10 units
        // straight above the single tag, at (50, 60).
        var round = Make<LTRoundAnima>(r =>
        {
            r.useTag = true;
            r.tag1 = tag;
            r.minRadio = 10;
            r.radioAccelerate = 0;
            r.rotateSpeed = 180;
            r.angleCount = 90;
            r.isClockwise = false;
        });

        round.startIntro();
        Frames(40);
        Near(new Vector3(50, 60, 0), round.transform.localPosition);
    }
}
