using UnityEngine;

/// <summary>
/// 类似圆周运动的动画
/// </summary>
public class LTRoundAnima : LTAnimation
{
    public Vector2 origon = Vector3.zero;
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

    private float tempX;
    private float tempY;

    float AngleToRadio = Mathf.PI / 180;

    public override void onAwake()
    {
        if (useTag)
        {
            var tempP1 = tag1 != null ? tag1.transform.localPosition : Vector3.zero;
            var tempP2 = tag2 != null ? tag2.transform.localPosition : Vector3.zero;

            if (tag1 == null)
            {
                tempP1 = tempP2;
            }

            if (tag2 == null)
            {
                tempP2 = tempP1;
            }

            origon = new Vector2((tempP1.x + tempP2.x) / 2, (tempP1.y + tempP2.y) / 2);
            radio = Mathf.Sqrt((tempP1.x - tempP2.x) * (tempP1.x - tempP2.x) + (tempP1.y - tempP2.y) * (tempP1.y - tempP2.y)) / 2;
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
            mCurAngle = 0;
        }
        mDeltaTime = 0;
        rotatedAngle = 0;
        mCurSpeed = rotateSpeed;
        mCurRadio = radio;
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
        mDeltaTime = Time.deltaTime;

        setPosition();
    }

    private void setPosition()
    {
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

        var temp = mDeltaTime * mCurSpeed;
        rotatedAngle += temp;

        if (mStatus == AnimaStatus.INTRO)
        {
            if (isClockwise)
            {
                mCurAngle += -1 * temp;
                if (rotatedAngle > angleCount)
                {
                    mCurAngle = startAngle - angleCount;
                }
            }
            else
            {
                mCurAngle += temp;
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
                mCurAngle += temp;
            }
            else
            {
                mCurAngle += -1 * temp;
            }

            if (rotatedAngle > angleCount)
            {
                mCurAngle = startAngle;
            }
        }

        tempX = mCurRadio * Mathf.Cos(mCurAngle * AngleToRadio) * xRate;
        tempY = mCurRadio * Mathf.Sin(mCurAngle * AngleToRadio) * yRate;

        tempX += origon.x;
        tempY += origon.y;

        mCurPos = target.transform.localPosition;
        mCurPos.x = tempX;
        mCurPos.y = tempY;
        target.transform.localPosition = mCurPos;
    }

    public override AnimaType getAnimaType()
    {
        return AnimaType.POSITION;
    }
}
