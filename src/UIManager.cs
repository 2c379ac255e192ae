/*
 * Sits at the root of the UI, whose children are the panels in drawing order, so the last active
 * child is the panel on top.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public static UIManager instance;

    void Awake()
    {
        instance = this;
    }

    public GameObject GetTopPanel()
    {
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            GameObject panel = transform.GetChild(i).gameObject;
            if (panel.activeSelf)
            {
                return panel;
            }
        }
        return null;
    }
}
