/*
 * Flips an Image through the sprites ImageUtil returns for imagePrefix at m_fps frames per second,
 * either looping or stopping after one pass.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ImageSpriteAnimation : MonoBehaviour {

    public string imagePrefix = "finger";
    public int m_fps = 5;
    public bool m_loop = true;

    List<Sprite> m_spriteList = new List<Sprite>();
    Image m_image;

    bool m_play = false;

    int m_curIndex = 0;
    float m_delta = 0;

    void Awake() {
        m_image = GetComponent<Image>();
        m_spriteList = ImageUtil.GetSpriteWithPrefix(imagePrefix);
        if (m_spriteList.Count > 0) {
            m_play = true;
        }
    }

    void Update() {
        if (m_play && m_fps > 0) {
            m_delta += Time.deltaTime;
            // Advances at most one frame per Update and keeps the remainder; at m_fps 5 a frame
            // changes once m_delta exceeds 0.2 s.
            if (1.0f / m_fps < m_delta) {
                m_delta -= 1.0f / m_fps;
                m_curIndex++;
                if (m_curIndex < m_spriteList.Count) {
                    m_image.sprite = m_spriteList[m_curIndex];
                }
                else {
                    // Wrapping shows sprite 0 again, and with m_loop false playback then halts on
                    // it.
                    m_curIndex = 0;
                    m_play = m_loop;
                    m_image.sprite = m_spriteList[m_curIndex];
                }
            }
        }
    }
}
