/*
 * Orders list entries by the local position of their GameObjects along the axis and direction
 * given in dirct, so a list of them can be sorted by where the items sit on screen.
 */
using UnityEngine;

public enum SortDirect
{
    BottomToTop,
    TopToBottm,
    LeftToRight,
    RightToLeft
}

public class SortItem : System.IComparable<SortItem>
{
    public int index = 0;

    public GameObject obj;

    public float height = 0;

    public float width = 0;

    public SortDirect dirct;

    public int CompareTo(SortItem item)
    {
        // Only this item's dirct is read. Equal coordinates return 0. For
        // TopToBottm, y 50 against y 10 gives −1, so the higher item comes first.
        switch (dirct)
        {
            case SortDirect.BottomToTop:
                if (obj.transform.localPosition.y < item.obj.transform.localPosition.y)
                    return -1;
                else
                    return obj.transform.localPosition.y == item.obj.transform.localPosition.y ? 0 : 1;
            case SortDirect.TopToBottm:
                if (obj.transform.localPosition.y > item.obj.transform.localPosition.y)
                    return -1;
                else
                    return obj.transform.localPosition.y == item.obj.transform.localPosition.y ? 0 : 1;
            case SortDirect.LeftToRight:
                if (obj.transform.localPosition.x < item.obj.transform.localPosition.x)
                    return -1;
                else
                    return obj.transform.localPosition.x == item.obj.transform.localPosition.x ? 0 : 1;
            case SortDirect.RightToLeft:
                if (obj.transform.localPosition.x > item.obj.transform.localPosition.x)
                    return -1;
                else
                    return obj.transform.localPosition.x == item.obj.transform.localPosition.x ? 0 : 1;
            default:
                break;
        }
        return 0;
    }
}
