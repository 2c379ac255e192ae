// The start: does the engine's part. It builds a small scene, a UI root with one panel holding an
// image that slides in and fades in, runs frames of 1/60 s and prints what the scripts did.
using System;
using UnityEngine;
using UnityEngine.UI;

GameObject Build(string name, Transform parent)
{
    var go = new GameObject(name);
    go.SetActive(false);
    go.transform.parent = parent;
    return go;
}

GameObject root = Build("UIRoot", null);
root.AddComponent<UIManager>();
GameObject panel = Build("Panel", root.transform);
GameObject picture = Build("Image", panel.transform);
Image image = picture.AddComponent<Image>();

LTSlideAnima slide = picture.AddComponent<LTSlideAnima>();
slide.startPos = new Vector3(-400, 0, 0);
slide.endPos = Vector3.zero;
slide.startSpeed = 4;
slide.accelerate = 0.05f;

LTAlphaAnima fade = picture.AddComponent<LTAlphaAnima>();
fade.startAlpha = 0;
fade.endAlpha = 1;
fade.startSpeed = 1.5f;

root.SetActive(true);
panel.SetActive(true);
picture.SetActive(true);
Console.WriteLine("top panel: " + UIManager.instance.GetTopPanel());

slide.startIntro();
fade.startIntro();
int frame = 0;
while ((slide.mStatus != LTAnimation.AnimaStatus.SHOW || fade.mStatus != LTAnimation.AnimaStatus.SHOW) && frame < 600)
{
    Engine.RunFrame(1 / 60f);
    frame++;
    if (frame % 5 == 0)
    {
        Console.WriteLine($"frame {frame,3}: position {picture.transform.localPosition}, alpha {image.canvasRenderer.GetAlpha():F2}");
    }
}
Console.WriteLine($"frame {frame,3}: slide {slide.mStatus} at {picture.transform.localPosition}, fade {fade.mStatus} at alpha {image.canvasRenderer.GetAlpha():F2}");
