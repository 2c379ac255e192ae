/*
 * Turns A and D key presses and single-finger horizontal swipes into calls to mOnSliderListener: D
 * or a leftward swipe passes true, and A or a rightward swipe passes false. It responds only while
 * UIManager's top panel is the owner container. The swipe state carries over between frames until
 * the finger lifts.
 */
using UnityEngine;

public delegate void OnSliderEvent(bool left);

public class TouchListener : MonoBehaviour
{

    private Vector2 touchStart = Vector2.zero;
    public OnSliderEvent mOnSliderListener = null;
    private bool activeT = false;
    private float angleValue = 0.6f;
    private float length = 20;
    private bool startTouch = false;
    private GameObject ownerContainer;

    private bool lockPos = false;
    void Awake()
    {
        // A container registered before Awake is kept; otherwise the component's own GameObject
        // becomes the owner.
        if (ownerContainer == null)
        {
            ownerContainer = gameObject;
        }
    }

    public void RegisterOwnerContainer(GameObject container)
    {
        ownerContainer = container;
    }

    protected virtual void Update()
    {
        if (UIManager.instance.GetTopPanel()!= ownerContainer)
        {
            //只有当前窗口激活的时候才能响应
            lockPos = true;
            return;
        }

        if (Input.GetKeyDown(KeyCode.A))
        {
            if (mOnSliderListener != null)
            {
                mOnSliderListener(false);
            }
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {
            if (mOnSliderListener != null)
            {
                mOnSliderListener(true);
            }
        }
        int touchCount = Input.touchCount;
        // When no finger is down, or on the first active frame after the panel lost focus,
        // detection is armed again and the start point is forgotten.
        if (touchCount == 0 || lockPos)
        {
            touchStart = Vector2.zero;
            activeT = true;
            startTouch = false;
            lockPos = false;
        }
        else if (touchCount == 1 && activeT)
        {
            Touch theTouch = Input.GetTouch(0);
            if (!startTouch)
            {
                // A gesture counts only if its first tracked frame is in the Began phase, so a
                // finger that was already down when detection was armed is ignored until it lifts.
                if (theTouch.phase == TouchPhase.Began)
                {
                    startTouch = true;
                }
                else
                {
                    startTouch = false;
                    return;
                }
            }
            if (touchStart != Vector2.zero)
            {
                Vector2 touchPos = theTouch.position;
                // The dot product with up is the cosine of the angle from vertical, so keeping it
                // within ±0.6 accepts drags within about 37° of horizontal.
                float cosToUp = Vector2.Dot(Vector2.up, (touchPos - touchStart).normalized);
                if (cosToUp > -angleValue && cosToUp < angleValue)
                {
                    // A drag of at least length (20) pixels fires once, and activeT then stays
                    // false until every finger lifts.
                    if (touchStart.x - touchPos.x >= length)
                    {
                        if (mOnSliderListener != null)
                        {
                            mOnSliderListener(true);
                        }
                        activeT = false;
                        return;
                    }
                    else if (touchPos.x - touchStart.x >= length)
                    {
                        if (mOnSliderListener != null)
                        {
                            mOnSliderListener(false);
                        }
                        activeT = false;
                        return;
                    }
                }
            }
            else
            {
                // The first tracked frame only stores the start point, and Vector2.zero marks it
                // as not yet set.
                touchStart = theTouch.position;
            }
        }
    }
}
