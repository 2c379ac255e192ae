/*
 * Serializable entry pairing an LTAnimation with show and end timers.
 */
using UnityEngine;

[System.Serializable]
public class AnimaItem
{
    public LTAnimation anima;
    public float timerToShow;
    public float timerToEnd;
    public bool useGroupStatus;
}
