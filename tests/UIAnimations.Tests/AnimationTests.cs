/*
 * Each test drives an LTSlideAnima through its intro, outro or both and asserts position, status,
 * enabled and active state, and the events it raises. It covers the start delay and show timer,
 * the intro and outro started by enabling or disabling, the actions taken once the animation
 * finishes, and a bound target object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static LTAnimation.AnimaStatus;

// LTAnimation's part of every animation, through an LTSlideAnima that takes one frame each way.
public class AnimationTests : Scene
{
    static readonly Vector3 End = new Vector3(10, 0, 0);

    /// <summary>
    /// The caller's set action runs after endPos and startSpeed are given, so it can override them
    /// before the animation runs.
    /// </summary>
    static LTSlideAnima Slide(Action<LTSlideAnima> set = null, GameObject go = null) => Make<LTSlideAnima>(s =>
    {
        s.endPos = End;
        s.startSpeed = 100;
        set?.Invoke(s);
    }, go);

    [Fact]
    public void TimeToShowDelaysAndTimerToEndPlaysTheOutroWithEvents()
    {
        var events = new List<string>();
        var slide = Slide(s =>
        {
            s.timeToShow = 0.25f;
            s.timerToEnd = 0.25f;
        });
        slide.callback += (a, intro, finish) => events.Add((intro ? "intro " : "outro ") + (finish ? "finished" : "started"));
        slide.onTimeReach += (a, show) => events.Add("time " + show);

        slide.startIntro();
        // At 0.125 s a frame, two frames make 0.25 s, exactly timeToShow, and the slide has not
        // moved yet. The third frame brings it to End and raises onTimeReach with true.
        Frames(2, 0.125f);
        Assert.Equal(Vector3.zero, slide.transform.localPosition);
        Assert.Equal(new[] { "intro started" }, events);
        Frames(1, 0.125f);
        Assert.Equal(End, slide.transform.localPosition);
        Assert.Equal("time True", events[1]);
        // The two frames after arrival raise nothing more. The next one, with the 0.25 s of
        // timerToEnd used up, reports the time, the finished intro and the started outro together,
        // in that order.
        Frames(2, 0.125f);
        Assert.Equal(2, events.Count);
        Frames(1, 0.125f);
        Assert.Equal(new[] { "time False", "intro finished", "outro started" }, events.GetRange(2, 3));
        Frames(2, 0.125f);
        Assert.Equal(HIDE, slide.mStatus);
        Assert.Equal(Vector3.zero, slide.transform.localPosition);
        Assert.Equal("outro finished", events[5]);
        Assert.False(slide.enabled);
    }

    [Fact]
    public void EnablingStartsTheIntroAndDisablingTheOutro()
    {
        var shown = Slide(s => s.startOnEnable = true);
        Assert.Equal(INTRO, shown.mStatus);
        Frames(1);
        Assert.Equal(End, shown.transform.localPosition);

        var hidden = Slide(s => s.startOnDisable = true);
        // Setting enabled to false sends OnDisable to an awoken behaviour on an active object, and
        // with startOnDisable that starts the outro.
        hidden.enabled = false;
        Assert.Equal(OUTRO, hidden.mStatus);
        Frames(1);
        Assert.Equal(HIDE, hidden.mStatus);
        Assert.Equal(Vector3.zero, hidden.transform.localPosition);
    }

    // Plays the intro, and the outro too when outro is true, then one frame more.
    static LTSlideAnima Finished(bool outro, Action<LTSlideAnima> set)
    {
        var slide = Slide(set);
        slide.startIntro();
        Frames(2);
        if (outro)
        {
            slide.startOutro();
            Frames(2);
        }
        return slide;
    }

    [Fact]
    public void FinishActionsHideDisableOrRemoveTheAnimation()
    {
        Assert.False(Finished(false, s => s.hideAfterIntro = true).gameObject.activeSelf);
        Assert.False(Finished(false, s => { s.disableAfterIntro = true; s.disableAfterOutro = false; }).enabled);
        Assert.True(Finished(false, s => s.disableAfterOutro = false).enabled);
        // hideAfterFinish hides the object only once the outro has also run, as the next line
        // shows, so finishing here means the end of the outro.
        Assert.False(Finished(true, s => s.hideAfterFinish = true).gameObject.activeSelf);
        Assert.True(Finished(false, s => s.hideAfterFinish = true).gameObject.activeSelf);

        var removed = Finished(false, s => s.removeAnimaAfterFinished = true);
        // Destroy takes the component off its object, yet the position it reached stays at End.
        Assert.Null(removed.GetComponent<LTSlideAnima>());
        Assert.Equal(End, removed.transform.localPosition);
    }

    [Fact]
    public void BindTargetAnimatesAnotherObject()
    {
        GameObject other = Build("other");
        var slide = Slide();
        slide.bindTarget(other);
        slide.startIntro();
        Frames(1);
        Assert.True(other.activeSelf);
        Assert.Equal(End, other.transform.localPosition);
        Assert.Equal(Vector3.zero, slide.transform.localPosition);
    }
}
