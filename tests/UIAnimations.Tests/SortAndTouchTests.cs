/*
 * Checks that SortItem orders GameObjects by local position in each SortDirect direction. Also
 * checks that a TouchListener under a UIManager root reports key presses and horizontal swipes
 * only while no later sibling panel is shown.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SortAndTouchTests : Scene
{
    [Theory]
    [InlineData(SortDirect.BottomToTop, "b a c")]
    [InlineData(SortDirect.TopToBottm, "c a b")]
    [InlineData(SortDirect.LeftToRight, "a c b")]
    [InlineData(SortDirect.RightToLeft, "b c a")]
    public void SortItemsSortByPosition(SortDirect direct, string order)
    {
        SortItem Item(string name, float x, float y)
        {
            GameObject go = Build(name);
            go.transform.localPosition = new Vector3(x, y, 0);
            return new SortItem { obj = go, dirct = direct };
        }
        // Positions a(0,20), b(30,0), c(10,40): sorting by y ascending gives b a c and by x
        // ascending gives a c b, and the other two rows are these orders reversed.
        var items = new List<SortItem> { Item("a", 0, 20), Item("b", 30, 0), Item("c", 10, 40) };
        items.Sort();
        Assert.Equal(order, string.Join(" ", items.Select(i => i.obj.name)));
        Assert.Equal(0, items[0].CompareTo(items[0]));
    }

    readonly List<bool> calls = new List<bool>();
    GameObject other;

    // A UI root with the listener's panel and, after it, another panel that is hidden.
    void Panels()
    {
        GameObject root = Build("root");
        root.AddComponent<UIManager>();
        GameObject panel = Build("panel", root.transform);
        other = Build("other", root.transform);
        // Activating the root last starts every component together, as a scene load does, and
        // calls records each listener argument in order.
        Make<TouchListener>(l => l.mOnSliderListener = calls.Add, panel);
        root.SetActive(true);
    }

    static void Swipe(float toX, float toY = 100)
    {
        Input.SetTouches(new Touch { phase = TouchPhase.Began, position = new Vector2(100, 100) });
        Frames(1);
        Input.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(toX, toY) });
        Frames(2);
    }

    static void KeysAndSwipes()
    {
        Input.PressKey(KeyCode.D);
        Frames(1);
        Input.PressKey(KeyCode.A);
        Frames(1);
        Swipe(70);
        Swipe(130);
    }

    [Fact]
    public void KeysAndSwipesCallTheListener()
    {
        Panels();
        KeysAndSwipes();
        // D and the leftward swipe from 100 to 70 report true, while A and the rightward swipe
        // report false.
        Assert.Equal(new[] { true, false, true, false }, calls);
    }

    [Fact]
    public void NothingIsCalledWhileAnotherPanelIsOnTop()
    {
        Panels();
        other.SetActive(true);
        KeysAndSwipes();
        Assert.Empty(calls);
    }

    [Fact]
    public void ShortOrVerticalSwipesCallNothing()
    {
        Panels();
        // A 15-unit move, and a 30-unit move that also rises 60, are both expected to be ignored.
        Swipe(85);
        Swipe(70, 160);
        Assert.Empty(calls);
    }
}
