/*
 * Each test runs frames of set length and reads one Euler angle to check a rotating animation.
 * LTRotateAnima and CardAnima turn about z to rotateAngle and back, and LTRotateRevertAnima
 * swings, once or looping. LTShakeAnima rocks about y with rests, and LTRotateGUI spins, stops at
 * an angle and spins free again.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static LTAnimation.AnimaStatus;

public class RotateTests : Scene
{
    // The angle about the axis, in -180..180.
    static float Angle(Component c, Vector3 axis)
    {
        // Dot with a unit axis picks out that axis's Euler angle, which lies in 0..360. So 350
        // becomes -10.
        float angle = Vector3.Dot(c.transform.localEulerAngles, axis);
        return angle > 180 ? angle - 360 : angle;
    }

    [Fact]
    public void RotateAnimaTurnsByRotateAngleAndTheOutroTurnsBackTheSameWay()
    {
        var rotate = Make<LTRotateAnima>(r =>
        {
            r.rotateAngle = 90;
            r.accelerate = 360;
        });

        rotate.startIntro();
        Frames(1, 0.1f);
        // 3.6 is accelerate 360 times 0.1 s times 0.1 s.
        Near(3.6f, Angle(rotate, Vector3.forward));
        Frames(6, 0.1f);
        Assert.Equal(SHOW, rotate.mStatus);
        Near(90, Angle(rotate, Vector3.forward));

        rotate.startOutro();
        Frames(1, 0.1f);
        // The outro's first frame reads -3.6 and its end reads -90, the intro's values negated.
        Near(-3.6f, Angle(rotate, Vector3.forward));
        Frames(6, 0.1f);
        Assert.Equal(HIDE, rotate.mStatus);
        Near(-90, Angle(rotate, Vector3.forward));
    }

    [Fact]
    public void CardAnimaCallsTheHalfEventAtHalfAndAtTheEnd()
    {
        var card = Make<CardAnima>(r =>
        {
            r.rotateAngle = 180;
            r.startSpeed = 360;
        });
        var events = new List<int>();
        var angles = new List<float>();
        card.SetHalfEvent(times => events.Add(times));

        card.startIntro();
        for (int i = 0; i < 8; i++)
        {
            int before = events.Count;
            Frames(1, 0.1f);
            // An angle is kept only for frames in which the half event fired, so angles[0] and
            // angles[1] belong to events 1 and 2.
            if (events.Count > before) angles.Add(Angle(card, Vector3.forward));
        }
        Assert.Equal(new[] { 1, 2 }, events);
        Assert.Equal(SHOW, card.mStatus);
        Near(90, angles[0]);
        Near(180, angles[1]);

        card.startOutro();
        Frames(3, 0.1f);
        Near(-90, Angle(card, Vector3.forward));
        Frames(3, 0.1f);
        Assert.Equal(HIDE, card.mStatus);
    }

    [Fact]
    public void RotateRevertAnimaSwingsAndStopsBackPastStartAngleUnlessLooping()
    {
        LTRotateRevertAnima Swing(bool loop) => Make<LTRotateRevertAnima>(r => r.loop = loop);
        var once = Swing(false);
        var looping = Swing(true);
        once.startIntro();
        looping.startIntro();

        float most = 0, least = 0;
        for (int i = 0; i < 120; i++)
        {
            Frames(1);
            most = Mathf.Max(most, Angle(looping, Vector3.forward));
            least = Mathf.Min(least, Angle(looping, Vector3.forward));
        }
        Assert.Equal(HIDE, once.mStatus);
        // The once-only swing ends at -20 or below, while the looping one is still in its intro or
        // outro.
        Assert.True(Angle(once, Vector3.forward) <= -20);
        Assert.Contains(looping.mStatus, new[] { INTRO, OUTRO });
        Near(20, most);
        Near(-20, least);
    }

    [Fact]
    public void ShakeAnimaRocksRestsAndStopsAtAngleAfterOutro()
    {
        var shake = Make<LTShakeAnima>(r =>
        {
            r.startSpeed = 200;
            r.timeBeteenTimes = 1;
            r.timeBetween = 0.5f;
            r.angleAfterOutro = 5;
        });

        shake.startIntro(false);
        float most = 0, least = 0;
        int rest = 0, longestRest = 0;
        for (int i = 0; i < 60; i++)
        {
            Frames(1, 0.05f);
            float angle = Angle(shake, Vector3.up);
            most = Mathf.Max(most, angle);
            least = Mathf.Min(least, angle);
            rest = angle == 0 ? rest + 1 : 0;
            longestRest = System.Math.Max(longestRest, rest);
        }
        Near(20, most);
        Near(-20, least);
        // 9 to 11 frames of 0.05 s at angle 0 is about 0.5 s, the value given to timeBetween.
        Assert.InRange(longestRest, 9, 11);

        shake.startOutro();
        // The outro needs no frame here: the status stays SHOW and the angle is already
        // angleAfterOutro.
        Assert.Equal(SHOW, shake.mStatus);
        Near(5, Angle(shake, Vector3.up));
    }

    [Fact]
    public void RotateGuiSpinsStopsAtAnAngleAndSpinsFreeAgain()
    {
        var gui = Make<LTRotateGUI>(r => r.Speed = 90);
        Frames(10, 0.1f);
        // Speed 90 for ten frames of 0.1 s is one second, or 90 degrees.
        Near(90, Angle(gui, Vector3.forward));

        gui.RotateTo(45);
        Frames(10, 0.1f);
        Near(45, Angle(gui, Vector3.forward));

        gui.RotateToAtLeastRound(90, 180);
        Frames(20, 0.1f);
        // After 2 s the angle must still differ from 90 to one decimal place. Ten more frames
        // bring it there.
        Assert.NotEqual(90, Angle(gui, Vector3.forward), 1);
        Frames(10, 0.1f);
        Near(90, Angle(gui, Vector3.forward));

        gui.RotateTo(45);
        Frames(10, 0.1f);
        Near(45, Angle(gui, Vector3.forward));

        gui.RotateFree();
        Frames(1, 0.1f);
        float from = Angle(gui, Vector3.forward);
        Frames(1, 0.1f);
        // The angle is measured from the second frame after RotateFree. Speed 90 over 0.1 s adds 9
        // degrees.
        Near(from + 9, Angle(gui, Vector3.forward));
    }
}
