/*
 * Moves the target's localScale in a straight line between two scales. The step taken each frame
 * is multiplied by (1 + accelerate), so the motion is frame-based, not time-based. init stores the
 * endpoints and the stopping threshold. onAnimaStart picks the direction from the status. onUpdate
 * steps from the current scale and stops when the scale is close enough to the target or past it.
 * onAnimationEnd snaps the scale to destScale.
 */
using UnityEngine;

/// <summary>
///
/// 通过scale的变化达到view的位置移动
/// </summary>
public class LTScaleAnima : LTAnimation
{
	public Vector3 startScale;
	public Vector3 endScale;

	public float startSpeed;

	public float accelerate ;

	protected float distance;

	protected Vector3 mCurScale;
	protected float mCurSpeed;

	protected Vector3 oriScale;
	protected Vector3 destScale;

	protected Vector3 direct;

    public int limitRate = 1000;

	private float limit;

	public void init(Vector3 startScale, Vector3 endScale, float startSpeed, float accelerate)
	{
		this.mCurScale = new Vector3(startScale.x, startScale.y, startScale.z);
        this.startScale = new Vector3(startScale.x, startScale.y, startScale.z);
        this.endScale = new Vector3(endScale.x, endScale.y, endScale.z);
		this.mCurSpeed = this.startSpeed = startSpeed;
		this.accelerate = accelerate;

		this.distance = (endScale - startScale).sqrMagnitude;
		// limit is the squared span divided by limitRate. From (1,1,1) to (2,2,2) the squared span
		// is 3, so limitRate 1000 gives 0.003. Only init sets limit, so if init is never called,
		// limit keeps its default of 0.
		this.limit = (this.endScale - this.startScale).sqrMagnitude / limitRate;
	}

    protected override void onAnimaStart()
    {
        base.onAnimaStart();

        if (mStatus == AnimaStatus.INTRO)
        {
            oriScale = startScale;
            destScale = endScale;
        }
        else if(mStatus == AnimaStatus.OUTRO)
        {
            oriScale = endScale;
            destScale = startScale;
        }

        mCurScale = oriScale;
        mCurSpeed = startSpeed;

        direct = (destScale - oriScale).normalized;
        target.transform.localScale = oriScale;

    }

    protected override void onAnimationEnd()
    {
        target.transform.localScale = destScale;
        base.onAnimationEnd();
    }

    protected override void onUpdate(float deltaTime)
    {
        if (mStatus == AnimaStatus.INTRO || mStatus == AnimaStatus.OUTRO)
        {
            // The step compounds every frame. startSpeed 0.01 with accelerate 0.1 gives steps of
            // 0.011, 0.0121 and so on.
            mCurSpeed *= ( 1+ accelerate);
            // Each step starts from the transform's live scale, so outside changes to localScale
            // carry into the next step.
            mCurScale = target.transform.localScale + direct * mCurSpeed;

            float sqrLeft = (mCurScale - destScale).sqrMagnitude;

            // The animation ends when the scale is within sqrt(limit) of destScale, or when it has
            // moved at least as far from oriScale as destScale is. The overshoot is replaced by
            // destScale.
            if (sqrLeft <= limit || (destScale - oriScale).sqrMagnitude <= (mCurScale - oriScale).sqrMagnitude)
            {
                target.transform.localScale = destScale;
                stop();
            }
            else
            {
                target.transform.localScale = mCurScale;
            }
        }
        else
        {
            // Any status other than INTRO or OUTRO disables the component.
            if (enabled)
            {
                enabled = false;
            }
        }
    }

    public override AnimaType getAnimaType()
    {
        return AnimaType.POSITION;
    }
}
