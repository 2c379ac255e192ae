/*
 * Swings the target's local rotation about the `direct` axis between startAngle and endAngle, with
 * the speed changing by `accelerate` per second. onAnimaStart seeds the speed. Each onUpdate
 * integrates speed and angle with Time.deltaTime. Passing endAngle clamps the angle and switches
 * to OUTRO with negative speed. Passing startAngle either stops the animation or, with loop set,
 * restarts the INTRO swing.
 */
using UnityEngine;

/// <summary>
/// 无限旋转之类的flash效果
/// </summary>
public class LTRotateRevertAnima : LTAnimation
{
	public float startAngle = -20;
	public float endAngle = 20;
    /// <summary>
    /// 是否循环往来转动
    /// </summary>
	public bool loop = false;

	public Vector3 direct = Vector3.forward;
	public float startSpeed = 50;
	
	public float accelerate = 100;

    public float mDeltaTime;
    public float mCurSpeed;
    public float mCurAngle;


    protected override void onUpdate(float deltaTime)
    {
        mDeltaTime = Time.deltaTime;
        // The speed grows in INTRO and shrinks in OUTRO; with accelerate 100 and a 0.02 s frame it
        // changes by 2. Time.deltaTime is used here, not the deltaTime parameter.
        mCurSpeed += (mStatus == AnimaStatus.OUTRO ? -accelerate : accelerate) * mDeltaTime;
        mCurAngle += mCurSpeed * mDeltaTime;

        if (mCurAngle > endAngle)
        {
            mCurAngle = endAngle;
            mDeltaTime = 0;
            mCurSpeed = -startSpeed;
            mStatus = AnimaStatus.OUTRO;
        }
        else if (mCurAngle < startAngle)
        {
            if (!loop)
            {
                stop();
            }
            else
            {
                mCurAngle = startAngle;
                mDeltaTime = 0;
                mCurSpeed = startSpeed;
                mStatus = AnimaStatus.INTRO;
            }
        }

        // The angle is scaled onto the axis vector, so direct (0,0,1) with angle 15 gives euler
        // angles (0,0,15). Any existing rotation on the other axes is overwritten.
        target.transform.localEulerAngles = mCurAngle * direct;
    }

    protected override void onAnimaStart()
    {
        base.onAnimaStart();
        mDeltaTime = 0;
        mCurSpeed = startSpeed;
        if (mStatus == AnimaStatus.INTRO)
        {
        }
        else if (mStatus == AnimaStatus.OUTRO)
        {
        }
    }

    public override void startOutro()
    {
    }

    public override AnimaType getAnimaType()
    {
        return AnimaType.SCALE;
    }
}
