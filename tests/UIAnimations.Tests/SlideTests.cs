using UnityEngine;
using Xunit;
using static LTAnimation.AnimaStatus;

public class SlideTests : Scene
{
    [Fact]
    public void SlideAnimaGoesToEndPosAndBackSpeedingUpEachFrame()
    {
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
}
