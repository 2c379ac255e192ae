/*
 * Grows the target's scale from startScale toward endScale. The speed rises by accelerate per
 * second, and each step uses the deltaTime parameter. Only INTRO initializes the speed, endpoints
 * and direction. onUpdate steps from the current scale and stops once the next step would reach or
 * pass destScale.
 */
using UnityEngine;
/// <summary>
/// view的放大动画。中途会变换速度变化。速度起始慢，而后快，显示预设的终止状态。可以看做是开始变大，然后消失（层级在底层）
/// </summary>
public class LTStarAnima : LTAnimation
{
	public float startSpeed;
	public float accelerate;

	protected float mCurSpeed;
    public Vector3 mCurScale;

    protected Vector3 oriScale;
	protected Vector3 destScale;

    public Vector3 startScale = Vector3.one;
    public Vector3 endScale = Vector3.one;

	protected Vector3 direct;

	private Vector3 nextScale;

	private float distance;

	protected override void onAnimaStart()
	{
		base.onAnimaStart();
		if (mStatus == AnimaStatus.INTRO)
        {
			mCurSpeed = startSpeed;
			oriScale = startScale;
			destScale = endScale;
			
			direct = (destScale - oriScale).normalized;

			distance = (destScale - oriScale).magnitude;

			mTrans.localScale = oriScale;
		}
	}

	protected override void onUpdate(float deltaTime)
	{
		mCurSpeed += accelerate * deltaTime;
		mCurScale = mTrans.localScale;
		nextScale = mCurScale + direct * mCurSpeed * deltaTime;

		// Real lengths are compared here, not squared ones; the animation stops when the next step
		// would go at least distance from oriScale.
		if (distance <= (nextScale - oriScale).magnitude)
		{
            mTrans.localScale = mCurScale;
            // On arrival, mCurScale becomes destScale, and the final assignment below snaps the
            // target to it.
            mCurScale = destScale;
			stop();
		}
		else
		{
			mCurScale = nextScale;
		}
		mTrans.localScale = mCurScale;
	}

	public override AnimaType getAnimaType()
	{
		return AnimaType.SCALE;
	}
}
