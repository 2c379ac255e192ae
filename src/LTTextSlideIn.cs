/*
 * Slides a UI element's local position between startPos and endPos while fading its Graphic's
 * alpha, forward for the intro and backward for the outro. Awake fixes the distance and an
 * acceleration for the chosen mode. startIntro or startOutro set the origin and destination and
 * enable the component, and Update calls slide each frame while the status is Intro or Outro.
 * slide waits out the delay, turns elapsed time into a progress fraction, and at 1 snaps to the
 * destination, switches the status to Show or Hide and disables itself.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 文本飞到目标点特效
/// </summary>
[AddComponentMenu("LTUI/Anima/LTTextSlideIn")]
public class LTTextSlideIn : MonoBehaviour
{

    public Vector3 startPos;

    public Vector3 endPos;

    /// <summary>
    /// 延时时间
    /// </summary>
    public float timeToStart;

    /// <summary>
    /// 花费的总时间
    /// </summary>
    public float timeCount;


    /// <summary>
    /// 最低速度如果移动方式是通过时间控制，则是从多远的速度开始
    /// 如果是通过距离控制，那么就是一开始多远
    /// </summary>
    public float startSpeed;

    /// <summary>
    /// 速度如果移动方式是通过时间控制，则是运动完成的时候多远
    /// 如果是通过距离控制，那么就是运动结束的时候的速度
    /// </summary>
    public float maxSpeed;

    public float startAlpha = 0.0f;
    public float endAlpha = 1.0f;

    public bool resetOnEnable = true;

    public bool startOnEnable = false;


    //总经历
    private Vector3 difference;
    private float startTime;
    private float elapsedTime;
    //加速度
    private float slideAcceleration;



    private float destAlpha;
    private Vector3 destPos;
    private float oriAlpha;
    private Vector3 oriPos;
    /// <summary>
    /// 两点直接的距离
    /// </summary>
    private float distance;
    private Graphic widget;
    private float speed;

    public STATUS mStatus = STATUS.Hide;

    public SLIDEMODE mSlideMode = SLIDEMODE.TIME;



    void Awake()
    {
        // Computed once from the inspector values, so later changes to startPos or endPos do not
        // change DISTANCE-mode progress.
        this.distance = (endPos - startPos).sqrMagnitude;
        this.distance = Mathf.Sqrt(distance);
        this.startTime = timeToStart;
        widget = gameObject.GetComponent<Graphic>();
        switch (mSlideMode)
        {
            case SLIDEMODE.TIME:
                // For example, maxSpeed 10, startSpeed 2 and timeCount 4 give 2. Both formulas
                // divide by timeCount, so it must be above zero.
                slideAcceleration = (maxSpeed - startSpeed) / timeCount;
                break;
            case SLIDEMODE.DISTANCE:
                // Solves distance = startSpeed·t + a·t²/2 for a at t = timeCount, so the element
                // arrives exactly at the end: distance 100, startSpeed 20 and timeCount 2 give a =
                // 2·(100−40)/4 = 30. ACCELERATE leaves the acceleration at zero, and slide handles
                // it like DISTANCE.
                slideAcceleration = 2.0f * (distance - startSpeed * timeCount) / (Mathf.Pow(timeCount, 2));
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// 移动方式
    /// 通过时间控制     根据时间计算出当前的位置           实现
    /// 通过距离控制     根据距离是的加速度慢慢变小的移动   实现
    /// </summary>
    public enum SLIDEMODE
    {
        TIME,
        DISTANCE,
        ACCELERATE
    }

    public enum STATUS
    {
        Intro,
        Outro,
        Hide,
        Show
    }

    void OnEnable()
    {
        if (resetOnEnable)
        {
            this.reset();
        }

        if (startOnEnable)
        {
            startIntro();
        }

    }

    void Update()
    {
        switch (mStatus)
        {
            case STATUS.Intro:
            case STATUS.Outro:
                slide();
                break;
            default:
                break;
        }

    }

    private void reset()
    {
        speed = startSpeed;
        startTime = timeToStart;
        elapsedTime = 0.0f;
        destPos = endPos;
        oriPos = startPos;
        destAlpha = endAlpha;
        oriAlpha = startAlpha;
        mStatus = STATUS.Hide;
    }

    private void slide()
    {
        float deltaT = Time.deltaTime;
        // The delay counts down only once per reset, because startIntro and startOutro do not
        // restore startTime.
        if (startTime > 0)
        {
            startTime = startTime - deltaT;
            return;
        }

        elapsedTime += deltaT;
        Vector3 pos;
        float alpha;
        float progress;
        if (mSlideMode == SLIDEMODE.TIME)
        {
            // Speed grows by slideAcceleration each second, from startSpeed to maxSpeed at
            // timeCount.
            speed = speed + slideAcceleration * deltaT;
            progress = speed * elapsedTime / timeCount;
        }
        else
        {
            // Progress is the distance travelled over the whole distance. With the numbers above,
            // t = 1 gives 20 + 15 = 35, so progress is 0.35.
            float moved = startSpeed * elapsedTime + slideAcceleration * Mathf.Pow(elapsedTime, 2) / 2;
            progress = moved / distance;
        }

        pos = Vector3.Lerp(oriPos, destPos, progress);
        alpha = Mathf.Lerp(oriAlpha, destAlpha, progress);

        if (Mathf.Abs(progress) >= 1f)
        {
            transform.localPosition = destPos;
            if (widget != null)
            {
                // A zero duration applies the alpha at once, and true makes it ignore the time
                // scale.
                widget.CrossFadeAlpha(destAlpha, 0, true);
            }
            if (mStatus == STATUS.Intro)
            {
                mStatus = STATUS.Show;
            }
            else if (mStatus == STATUS.Outro)
            {
                mStatus = STATUS.Hide;
            }

            enabled = false;
        }
        else
        {
            transform.localPosition = pos;
            if (widget != null)
            {
                widget.CrossFadeAlpha(alpha, 0, true);
            }
        }
    }


    public void startIntro()
    {
        enabled = true;
        mStatus = STATUS.Intro;
        elapsedTime = 0.0f;
        destPos = endPos;
        destAlpha = endAlpha;
        oriPos = startPos;
        oriAlpha = startAlpha;
        speed = startSpeed;
        difference = destPos - oriPos;
        transform.localPosition = oriPos;
        if (widget != null)
        {
            widget.CrossFadeAlpha(oriAlpha, 0f, true);
        }
    }

    public void startOutro()
    {
        enabled = true;
        mStatus = STATUS.Outro;
        elapsedTime = 0.0f;
        destPos = startPos;
        destAlpha = startAlpha;
        oriPos = endPos;
        oriAlpha = endAlpha;

        speed = startSpeed;
        difference = destPos - oriPos;
        transform.localPosition = oriPos;
        if (widget != null)
        {
            widget.CrossFadeAlpha(oriAlpha, 0f, true);
        }
    }
}
