/*
 * Rotates the object about the direct axis from 0 toward rotateAngle, with speed changing by
 * accelerate each fixed step, and stops once the full angle is reached. INTRO turns in the
 * positive direction and OUTRO in the negative one, each restarting at 0.
 */
using UnityEngine;

public class LTRotateAnima : LTAnimation {

    public Vector3 direct = Vector3.forward;

	public float rotateAngle;
	public float startSpeed;
	public float accelerate;

	private float mDeltaTime;

	private float mCurSpeed;
	private float mCurAngle;

	#region override
    protected override void onUpdate(float deltaTime)
	{
		mDeltaTime = Time.deltaTime;

		mCurSpeed += (mStatus == AnimaStatus.OUTRO ? -accelerate : accelerate) * mDeltaTime;
		mCurAngle += mCurSpeed * mDeltaTime;

        // Clamping keeps the final pose exact; e.g. rotateAngle 90, startSpeed 45, accelerate 0
        // stops after about 2 s.
        if (Mathf.Abs(mCurAngle) > rotateAngle)
        {
            mCurAngle = Mathf.Sign(mCurAngle) * rotateAngle;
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
		mCurAngle = 0;
    }

    public override LTAnimation.AnimaType getAnimaType()
    {
        return AnimaType.SCALE;
    }
    #endregion
}
