/*
 * Slides the target in a straight line using time-based motion. A velocity vector starts at
 * startSpeed along the path and gains accelerate units per second, and the position is integrated
 * with Time.deltaTime. Only CURVE.LINE advances the position; CURVE.COS leaves it where it is.
 * Positions are written through mTrans. LTSlideScaleAnima builds on the mCurPos, oriPos and
 * distance fields kept here.
 */
using System;
using UnityEngine;

/// <summary>
/// 移动动画。通过Update里轮询位置，实现系统滚动。释放后根据当前移动速度，返回灵活的弹簧动画
/// </summary>
public class LTSlideAnima2 : LTAnimation
{

    public Vector3 startPos;
    public Vector3 endPos;

    public float startSpeed;

    public float accelerate;

    public bool horizon = false;

    protected float distance;

    protected Vector3 mCurPos;
    protected Vector3 speed;

    protected Vector3 oriPos;
    protected Vector3 destPos;

    protected Vector3 direct;

    private float mDeltaTime;

    public void init(Vector3 startPos, Vector3 endPos, float startSpeed, float accelerate)
    {
        this.mCurPos = new Vector3(startPos.x, startPos.y, startPos.z);
        this.startPos = new Vector3(startPos.x, startPos.y, startPos.z);
        this.endPos = new Vector3(endPos.x, endPos.y, endPos.z);

        this.startSpeed = startSpeed;
        this.accelerate = accelerate;
    }

    protected override void onAnimaStart()
    {
        base.onAnimaStart();

        if (mStatus == AnimaStatus.INTRO)
        {
            oriPos = startPos;
            destPos = endPos;
        }
        else if (mStatus == AnimaStatus.OUTRO)
        {
            oriPos = endPos;
            destPos = startPos;
        }

        if (horizon)
        {
            // With horizon set, the y of both endpoints is pinned to this component's own
            // transform, while the motion is applied to mTrans.
            oriPos.y = this.transform.localPosition.y;
            destPos.y = this.transform.localPosition.y;
        }

        mCurPos = oriPos;
        // For example, start (0,0,0), end (3,4,0) and startSpeed 10 give a velocity of (6,8,0).
        speed = (destPos - oriPos).normalized * startSpeed;

        direct = (destPos - oriPos).normalized;
        target.transform.localPosition = oriPos;

        distance = (destPos - oriPos).sqrMagnitude;
    }

    protected override void onUpdate(float deltaTime)
    {
        try
        {
            mDeltaTime = Time.deltaTime;
            // With accelerate 5 and a 0.02 s frame, the velocity gains 0.1 along direct.
            speed = speed + this.accelerate * mDeltaTime * direct;

            switch (this.mCurve)
            {
                case CURVE.LINE:
                    // mCurPos is integrated on its own and is never read back from the transform.
                    mCurPos += mDeltaTime * speed;
                    break;
                case CURVE.COS:
                    break;
            }

            float sqrMoved = (mCurPos - oriPos).sqrMagnitude;
            // distance is a squared length, so it is compared with the squared distance moved.
            // Identical endpoints give 0, so the animation stops on the first frame.
            if (sqrMoved >= distance)
            {
                this.mTrans.localPosition = destPos;
                stop();
            }
            else
            {
                this.mTrans.localPosition = mCurPos;
            }
        }
        catch (Exception ex)
        {
             // Exceptions are caught and logged, so onUpdate runs again on the next frame rather
             // than rethrowing.
             Log.e(target + "__onUpdate Error : " + ex.Message);
        }
    }

    public override AnimaType getAnimaType()
    {
        return AnimaType.POSITION;
    }
}
