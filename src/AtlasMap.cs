/*
 * A sprite atlas asset under the resources folder "UI/Atals/": its name and its sprites, which
 * ImageUtil loads.
 */
using System.Collections.Generic;
using UnityEngine;

public class AtlasMap : ScriptableObject
{
    public string mAtalsName;

    public List<Sprite> Sprites = new List<Sprite>();
}
