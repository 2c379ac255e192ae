/*
 * The tests register AtlasMap assets under the atlas folder and check that ImageUtil finds sprites
 * across all of them. They also check that SetSprite clears the image and warns for an unknown
 * name, and that ImageSpriteAnimation steps through atlas sprites. Warnings are read by swapping
 * Console.Error, where Debug.LogWarning writes.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ImageTests : Scene
{
    // ImageUtil keeps what it loaded; emptying its cache makes it load this test's atlases.
    public ImageTests()
    {
        // The field is found by its name and cast to IDictionary. If it is renamed or changes
        // type, every test here fails in the constructor.
        var cache = typeof(ImageUtil).GetField("imageCache", BindingFlags.NonPublic | BindingFlags.Static);
        ((IDictionary)cache.GetValue(null)).Clear();
    }

    static void Atlas(string name, params string[] sprites)
    {
        // Resources.Add trims the trailing slash, so the folder is stored without it.
        Resources.Add("UI/Atals/", new AtlasMap
        {
            mAtalsName = name,
            Sprites = sprites.Select(s => new Sprite { name = s }).ToList()
        });
    }

    static string Warnings(Action action)
    {
        TextWriter console = Console.Error;
        var warnings = new StringWriter();
        Console.SetError(warnings);
        try
        {
            action();
        }
        finally
        {
            // This runs in finally so that an action that throws does not leave later error output
            // redirected.
            Console.SetError(console);
        }
        return warnings.ToString();
    }

    [Fact]
    public void ImageUtilFindsSpritesInEveryAtlas()
    {
        Atlas("icons", "icon_home", "icon_shop");
        Atlas("cards", "card_ace");
        Image image = Make<Image>(i => { });

        image.SetSprite("card_ace");
        Assert.Equal("card_ace", image.sprite.name);
        Assert.Equal("icon_home", ImageUtil.GetSprite("icon_home").name);
        Assert.True(ImageUtil.HasImage("icon_shop"));
        Assert.Equal(new[] { "card_ace" }, ImageUtil.GetSpritesAt("cards").Select(s => s.name));
        // The names are sorted because the test does not depend on the order in which
        // GetSpriteWithPrefix returns them.
        Assert.Equal(new[] { "icon_home", "icon_shop" }, ImageUtil.GetSpriteWithPrefix("icon_").Select(s => s.name).OrderBy(n => n));
    }

    [Fact]
    public void AnUnknownSpriteIsNullAndClearsTheImageWithAWarning()
    {
        Atlas("icons", "icon_home");
        Image image = Make<Image>(i => { });
        image.SetSprite("icon_home");

        Assert.Contains("missing", Warnings(() => image.SetSprite("missing")));
        Assert.Null(image.sprite);
        Assert.Null(ImageUtil.GetSprite("missing"));
        Assert.False(ImageUtil.HasImage("missing"));
    }

    [Fact]
    public void NoAtlasUnderTheFolderGivesAWarning()
    {
        Assert.NotEmpty(Warnings(() => Assert.Null(ImageUtil.GetSprite("icon_home"))));
    }

    static Image Animated(Action<ImageSpriteAnimation> set, string sprite = null)
    {
        GameObject go = Build();
        Image image = go.AddComponent<Image>();
        // A sprite built here is in no atlas, so it shows whether the animation replaced it.
        image.sprite = sprite == null ? null : new Sprite { name = sprite };
        Make(set, go);
        return image;
    }

    [Fact]
    public void ImageSpriteAnimationPlaysThePrefixedSpritesOnce()
    {
        Atlas("hand", "finger0", "finger1", "finger2", "thumb");
        Image image = Animated(a =>
        {
            a.m_fps = 10;
            a.m_loop = false;
        });

        var shown = new System.Collections.Generic.List<string>();
        // Twenty frames of 0.06 s cover 1.2 s. With m_fps 10 a sprite lasts 0.1 s, so consecutive
        // frames can show the same sprite, and only changes are recorded. The expected list ends
        // on finger0 with m_loop off, and thumb never appears.
        for (int i = 0; i < 20; i++)
        {
            Frames(1, 0.06f);
            string name = image.sprite?.name;
            if (shown.Count == 0 || shown[shown.Count - 1] != name) shown.Add(name);
        }
        Assert.Equal(new[] { null, "finger1", "finger2", "finger0" }, shown);
    }

    [Fact]
    public void APrefixThatMatchesNoSpriteLeavesTheImage()
    {
        Atlas("hand", "finger0", "finger1");
        Image image = Animated(a => a.imagePrefix = "nothing", "kept");
        Frames(10, 0.5f);
        Assert.Equal("kept", image.sprite.name);
    }
}
