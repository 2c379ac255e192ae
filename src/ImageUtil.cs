/*
 * Keeps a static name-to-sprite dictionary built from every AtlasMap asset loaded from Resources,
 * along with the list of those maps. Each lookup reads the dictionary first, and on a miss it
 * calls LoadAll and tries once more. LoadAll returns at once when an earlier load already filled
 * the cache, so misses after a successful load cost only the dictionary check.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public static class ImageUtil
{

    private static List<AtlasMap> atlasMapCache = new List<AtlasMap>();
    private static Dictionary<string, __ImageCache> imageCache = new Dictionary<string, __ImageCache>();

    private static bool HasLoaded = false;

    internal static void LoadAll()
    {
        if (HasLoaded && imageCache.Count > 0)
        {
            //已经加载过图片资源了的话，不重新加载，重新加载，耗时较多
            return;
        }
        float started = Time.realtimeSinceStartup;

        AtlasMap[] maps = Resources.LoadAll<AtlasMap>("UI/Atals/");
        if (maps == null || maps.Length == 0)
        {
            Log.w("在Images下面没有找到图片资源");
            // Returning here leaves HasLoaded false, so every later cache miss tries the Resources
            // load again.
            return;
        }
        if (maps.Length > 0)
            atlasMapCache.Clear();
        foreach (var map in maps)
        {
            //缓存文件夹
            atlasMapCache.Add(map);
            //缓存图片
            foreach (var item in map.Sprites)
            {
                if(item == null)
                {
                    continue;
                }
                var cache = new __ImageCache();
                cache.spriteName = item.name;
                cache.sprite = item;
                // Keys are sprite names across all atlases, so a sprite in a later atlas replaces
                // an earlier one with the same name.
                imageCache[item.name] = cache;
            }
        }

        float ended = Time.realtimeSinceStartup;
        Log.d("加载图片资源，使用了 " + (ended - started) + "s");
        HasLoaded = true;
    }

    public static void SetSprite(this Image image, string spriteName)
    {
        //先从本地找
        __ImageCache cache = null;
        // A null spriteName makes TryGetValue throw ArgumentNullException.
        if(!imageCache.TryGetValue(spriteName,out cache))
        {
            //本地没有重新载入
            LoadAll();
            imageCache.TryGetValue(spriteName, out cache);
        }

        //本地还是没有
        if(cache == null)
        {
            Log.w("在Images文件夹下面没有找到:" + spriteName + "的图片资源,尝试更新图片资源或者检查是否资源丢失");
            // Clearing the sprite stops the image from still showing its previous sprite.
            image.sprite = null;
        }
        else
        {
            image.sprite = cache.sprite;
        }
    }

    public static bool HasImage(string imageName)
    {
        return GetSprite(imageName) != null;
    }

    /// <summary>
    /// 获取图片
    /// </summary>
    /// <param name="imageName">图片名称，只能是精灵</param>
    public static Sprite GetSprite(string imageName)
    {
        __ImageCache cache = null;
        if (!imageCache.TryGetValue(imageName, out cache))
        {
            LoadAll();
            imageCache.TryGetValue(imageName, out cache);
        }

        if (cache == null)
            return null;
        return cache.sprite;
    }

    public static List<Sprite> GetSpritesAt(string folderName)
    {
        LoadAll();
        foreach (var item in atlasMapCache)
        {
            // Matches atlases by mAtalsName and returns the first match, or null when no atlas
            // matches.
            if(item.mAtalsName == folderName)
            {
                return item.Sprites;
            }
        }
        return null;
    }

    /// <summary>
    /// 获取以某个字符开头的图片
    /// </summary>
    /// <param name="prefix">string 字符串</param>
    public static List<Sprite> GetSpriteWithPrefix(string prefix)
    {
        List<Sprite> list = new List<Sprite>();

        LoadAll();

        // Walks every cached name. Dictionary order is unspecified, so the returned list has no
        // guaranteed order.
        var it = imageCache.Keys.GetEnumerator();
        while (it.MoveNext())
        {
            if (it.Current.StartsWith(prefix))
            {
                list.Add(imageCache[it.Current].sprite);
            }
        }

        return list;
    }
}

class __ImageCache
{
    public string spriteName;
    public Sprite sprite;
}
