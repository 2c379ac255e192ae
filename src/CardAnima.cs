/*
 * Rotates the object about the direct axis from 0 toward rotateAngle, with speed changing by
 * accelerate each fixed step. Progress is reported through the half event: 1 when the angle first
 * reaches half of rotateAngle, and 2 when it passes the full angle, after which the animation
 * stops. INTRO turns in the positive direction and OUTRO in the negative one, each restarting at
 * angle 0.
 */
using UnityEngine;

public class CardAnima : LTAnimation {

    public Vector3 direct = Vector3.forward;

	public float rotateAngle;
	public float startSpeed;
	public float accelerate;

    private bool halfReached = false;
    private float absAngle = 0;

	private float mDeltaTime;

	private float mCurSpeed;
	private float mCurAngle;

    #region 卡牌事件
    public delegate void OnHalfEvent(int times);
    private OnHalfEvent mHalfEvent;

    public void SetHalfEvent(OnHalfEvent evt) {
        mHalfEvent = evt;
    }
    #endregion

	#region override
    protected override void onUpdate(float deltaTime)
	{
		mDeltaTime = Time.deltaTime;

		mCurSpeed += (mStatus == AnimaStatus.OUTRO ? -accelerate : accelerate) * mDeltaTime;
		mCurAngle += mCurSpeed * mDeltaTime;

        absAngle = Mathf.Abs(mCurAngle);

        if (absAngle > rotateAngle)
        {
            mCurAngle = Mathf.Sign(mCurAngle) * rotateAngle;
            if (mHalfEvent != null) {
                mHalfEvent(2);
            }
        }
        if (!halfReached)
        {
            // Snaps to exactly half so the callback fires at that pose; e.g. startSpeed 90,
            // accelerate 0, rotateAngle 180 gives event 1 after about 1 s and the stop after about
            // 2 s.
            if (absAngle >= rotateAngle / 2)
            {
                mCurAngle = Mathf.Sign(mCurAngle) * rotateAngle / 2;
                if (mHalfEvent != null) {
                    mHalfEvent(1);
                }
                halfReached = true;
            }
        }
        target.transform.localEulerAngles = mCurAngle * direct;

        if (Mathf.Abs(mCurAngle) >= rotateAngle)
        {
            stop();
        }

	}


    protected override void onAnimaStart()
    {
        base.onAnimaStart();

        if (mStatus == AnimaStatus.INTRO)
        {
			mCurSpeed = startSpeed;
        }else if(mStatus == AnimaStatus.OUTRO){
			mCurSpeed = -startSpeed;
		}
        halfReached = false;
		mCurAngle = 0;
    }

    public override LTAnimation.AnimaType getAnimaType()
    {
        return AnimaType.SCALE;
    }
    #endregion
}
