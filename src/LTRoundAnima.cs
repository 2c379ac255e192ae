/*
 * Moves the target's local x and y around origon on a circle, stretched into an ellipse by xRate
 * and yRate. The radius changes by radioAccelerate per second and is clamped to [minRadio,
 * maxRadio], and the angular speed grows by accelerate. onAwake can derive the centre and radius
 * from two tag objects. onAnimaStart and reset seed the angle, speed, radius and travelled angle.
 * Each onUpdate then calls setPosition, which stops once the travelled angle reaches angleCount.
 * INTRO grows the radius and OUTRO shrinks it; they also turn in opposite directions for the same
 * isClockwise.
 */
using UnityEngine;

/// <summary>
/// 类似圆周运动的动画
/// </summary>
public class LTRoundAnima : LTAnimation
{
    public Vector2 origon = Vector2.zero;
    public float radio = 1;
    public float rotateSpeed = 100;
    public float angleCount = 360;
    public float startAngle = 0;
    public float minRadio = 100;
    public float maxRadio = 300;
    public float radioAccelerate = 100;
    public bool stopBaseOnRadio = false;
    public float xRate = 1, yRate = 1;
    public bool useTag = false;
    public GameObject tag1, tag2;
    public bool isClockwise = true;


    public float accelerate;

    private float rotatedAngle = 0;
    private float mDeltaTime;
    private float mCurSpeed = 0;
    private float mCurAngle; 
    private Vector3 mCurPos;
    private float mCurRadio;

    private float posX;
    private float posY;

    public override void onAwake()
    {
        if (useTag)
        {
            var pos1 = tag1 != null ? tag1.transform.localPosition : Vector3.zero;
            var pos2 = tag2 != null ? tag2.transform.localPosition : Vector3.zero;

            // With only one tag set, both points coincide, giving origon at that tag and radio 0.
            // With neither tag set, both points are zero.
            if (tag1 == null)
            {
                pos1 = pos2;
            }

            if (tag2 == null)
            {
                pos2 = pos1;
            }

            // The centre is the midpoint and the radius is half the distance, so tags at (0,0) and
            // (6,8) give origon (3,4) and radio 5.
            origon = new Vector2((pos1.x + pos2.x) / 2, (pos1.y + pos2.y) / 2);
            radio = Mathf.Sqrt((pos1.x - pos2.x) * (pos1.x - pos2.x) + (pos1.y - pos2.y) * (pos1.y - pos2.y)) / 2;
        }
    }

    protected override void onAnimaStart()
    {
        base.onAnimaStart();
        if (mStatus == AnimaStatus.INTRO)
        {
            mCurAngle = startAngle;
        }
        else  if (mStatus == AnimaStatus.OUTRO)
        {
            // OUTRO always begins at angle 0, not at startAngle.
            mCurAngle = 0;
        }
        mDeltaTime = 0;
        rotatedAngle = 0;
        mCurSpeed = rotateSpeed;
        mCurRadio = radio;
        // mDeltaTime is 0 here, so this call places the target on the circle without advancing the
        // speed, radius or angle.
        setPosition();
    }

    public override void reset()
    {
        base.reset();
        mCurAngle = startAngle;
        mDeltaTime = 0;
        mCurSpeed = rotateSpeed;
        rotatedAngle = 0;
        mCurRadio = radio;
    }

    protected override void onUpdate(float deltaTime)
    {
        // Time.deltaTime is stored for setPosition; the deltaTime parameter is not used.
        mDeltaTime = Time.deltaTime;

        setPosition();
    }

    private void setPosition()
    {
        // rotatedAngle sums the unsigned step of every frame regardless of direction, so an
        // angleCount of 360 stops after one full turn.
        if (rotatedAngle >= angleCount)
        {
            stop();
            return;
        }

        mCurSpeed += accelerate * mDeltaTime;

        if (mStatus == AnimaStatus.INTRO)
        {
            mCurRadio += radioAccelerate * mDeltaTime;
        }
        else
        {
            mCurRadio -= radioAccelerate * mDeltaTime;
        }

        // The radius is clamped. With stopBaseOnRadio set, stop is called, but the position for
        // this frame is still computed and written below.
        if (mCurRadio > maxRadio)
        {
            mCurRadio = maxRadio;

            if (stopBaseOnRadio)
            {
                stop();
            }
        }
        else if (mCurRadio < minRadio)
        {
            mCurRadio = minRadio;

            if (stopBaseOnRadio)
            {
                stop();
            }
        }

        // The degrees advanced this frame are speed times frame time; for example, 100 deg/s over
        // 0.02 s gives 2 degrees.
        var stepAngle = mDeltaTime * mCurSpeed;
        rotatedAngle += stepAngle;

        if (mStatus == AnimaStatus.INTRO)
        {
            if (isClockwise)
            {
                mCurAngle += -1 * stepAngle;
                // An overshooting step snaps the angle to the exact end. Clockwise from startAngle
                // 0 with angleCount 360, it ends at -360.
                if (rotatedAngle > angleCount)
                {
                    mCurAngle = startAngle - angleCount;
                }
            }
            else
            {
                mCurAngle += stepAngle;
                if (rotatedAngle > angleCount)
                {
                    mCurAngle = angleCount + startAngle;
                }
            }
        }
        else
        {
            if (isClockwise)
            {
                mCurAngle += stepAngle;
            }
            else
            {
                mCurAngle += -1 * stepAngle;
            }

            // In OUTRO, an overshoot snaps back to startAngle.
            if (rotatedAngle > angleCount)
            {
                mCurAngle = startAngle;
            }
        }

        // The polar-to-cartesian conversion works in degrees. xRate and yRate scale each axis, so
        // yRate 0.5 flattens the circle vertically.
        posX = mCurRadio * Mathf.Cos(mCurAngle * Mathf.Deg2Rad) * xRate;
        posY = mCurRadio * Mathf.Sin(mCurAngle * Mathf.Deg2Rad) * yRate;

        posX += origon.x;
        posY += origon.y;

        // Only x and y are replaced; the target's z position is kept.
        mCurPos = target.transform.localPosition;
        mCurPos.x = posX;
        mCurPos.y = posY;
        target.transform.localPosition = mCurPos;
    }

    public override AnimaType getAnimaType()
    {
        return AnimaType.POSITION;
    }
}
