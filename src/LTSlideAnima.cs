/*
 * Moves the target's localPosition in a straight line, from startPos to endPos in INTRO or back
 * again in OUTRO. The step taken each frame is multiplied by (1 + accelerate), so the motion
 * depends on frame count, not time. init stores the endpoints. onAnimaStart chooses the direction
 * and places the target. onUpdate stops once the squared distance travelled reaches the squared
 * length of the path.
 */
using UnityEngine;

/// <summary>
/// 移动动画。通过Update里轮询位置，实现系统滚动。释放后根据当前移动速度，返回灵活的弹簧动画
/// 该类的使用与TweenPostion一致
/// </summary>
public class LTSlideAnima : LTAnimation
{
	public Vector3 startPos;
	public Vector3 endPos;

	public float startSpeed;

	public float accelerate;

	protected float distance;

	protected Vector3 mCurPos;
	protected float mCurSpeed;

	protected Vector3 oriPos;
	protected Vector3 destPos;

	protected Vector3 direct;

	public void init(Vector3 startPos, Vector3 endPos, float startSpeed, float accelerate)
	{
		this.mCurPos = new Vector3(startPos.x, startPos.y, startPos.z);
        this.startPos = new Vector3(startPos.x, startPos.y, startPos.z);
        this.endPos = new Vector3(endPos.x, endPos.y, endPos.z);

        this.mCurSpeed = this.startSpeed = startSpeed;
		this.accelerate = accelerate;

		this.distance = (endPos - startPos).sqrMagnitude;
	}

    protected override void onAnimaStart()
    {
        base.onAnimaStart();

        if (mStatus == AnimaStatus.INTRO)
        {
            oriPos = startPos;
            destPos = endPos;
        }
        else if(mStatus == AnimaStatus.OUTRO)
        {
            oriPos = endPos;
            destPos = startPos;
        }

        mCurPos = oriPos;
        mCurSpeed = startSpeed;
		
		direct = (destPos - oriPos).normalized;
		target.transform.localPosition = oriPos;

		// The squared path length is recomputed on every start, so fields set directly, without
		// calling init, still work.
		distance = (destPos - oriPos).sqrMagnitude;

    }

	protected override void onUpdate(float deltaTime)
	{
        if (mStatus == AnimaStatus.INTRO || mStatus == AnimaStatus.OUTRO)
		{
            mCurSpeed *= (1 + accelerate);
            // Each step starts from the transform's actual position, so outside moves carry into
            // the next step.
            mCurPos = target.transform.localPosition + direct * mCurSpeed;
            float sqrMoved = (mCurPos - oriPos).sqrMagnitude;
            // Both sides are squared lengths. An overshoot is replaced by destPos before stopping.
            if (sqrMoved >= distance)
			{
				target.transform.localPosition = destPos;
				stop();
			}
			else
			{
				target.transform.localPosition = mCurPos;
			}
		}
		else
		{
			// Any status other than INTRO or OUTRO disables the component.
			enabled = false;
		}
	}

	public override AnimaType getAnimaType()
	{
		return AnimaType.POSITION;
	}
}
