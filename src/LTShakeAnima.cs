/*
 * Swings the target's local rotation back and forth about `direction` between minAngle and
 * maxAngle at a constant angular speed. After a set number of reversals, it holds a zero rotation
 * for timeBetween seconds. onAnimaStart reads the starting angle from the current rotation.
 * startOutro stops the animation and leaves the target at angleAfterOutro.
 */
using UnityEngine;

/// <summary>
/// run后的扫描
/// </summary>
public class LTShakeAnima : LTAnimation
{
	public float startSpeed = 10;

	public float minAngle = -20;
	public float maxAngle = 20;

    public int timeBeteenTimes;

	public Vector3 direction = Vector3.up;

    public float angleAfterOutro = 0;
	
	public float timeBetween;
	private float mTimeBetween;
	private float mCurSpeed;
	private float mCurAngle;

    private float mTimeBetweenTimes;

    private float mDeltaTime;

    public override void onAwake()
    {
        base.onAwake();
    }

	protected override void onAnimaStart()
    {
        base.onAnimaStart();
		mCurSpeed = startSpeed;
        // The starting angle is the current euler rotation projected onto direction, so euler
        // (0,30,0) with Vector3.up gives 30. eulerAngles lies in 0 to 360, so a tilt of -10 reads
        // as 350 and is clamped to maxAngle on the first frame.
        mCurAngle = Vector3.Dot(target.transform.localRotation.eulerAngles, direction);
	}

	protected override void onUpdate(float deltaTime)
	{
        mDeltaTime = Time.deltaTime;
		// During a pause, the rotation is held at zero. The method returns before the angle
		// advances, so the swing resumes from the angle where it reversed.
		if (mTimeBetween > 0)
		{
            mTimeBetween -= mDeltaTime;

            target.transform.localRotation = Quaternion.AngleAxis(0, direction);
            return;
		}

        mCurAngle += mCurSpeed * mDeltaTime;
		
		if (mCurAngle > maxAngle)
		{
			mCurAngle = maxAngle;
			mCurSpeed *= -1;

            // mTimeBetweenTimes counts the reversals left before the next pause. It starts at 0,
            // so the first reversal pauses. With timeBeteenTimes 2, every third reversal after
            // that also pauses.
            if (mTimeBetweenTimes > 0)
            {
                mTimeBetweenTimes--;
            }
            else
            {
                mTimeBetween = timeBetween;
                mTimeBetweenTimes = timeBeteenTimes;
            }
		}
		else if (mCurAngle < minAngle)
		{
			mCurAngle = minAngle;
			mCurSpeed *= -1;

            if (mTimeBetweenTimes > 0)
			{
                mTimeBetweenTimes--;
            }
            else
            {
			    mTimeBetween = timeBetween;
                mTimeBetweenTimes = timeBeteenTimes;
            }
		}

        target.transform.localRotation =  Quaternion.AngleAxis(mCurAngle, direction);
	}
	
	public override void startIntro(bool force)
	{
		base.startIntro(force);
	}
	
	public override void startOutro()
	{
		stop();
        // stop is called first, and then the final rest angle is applied.
        target.transform.localRotation = Quaternion.AngleAxis(angleAfterOutro, direction);
	}

	public override AnimaType getAnimaType()
	{
		return AnimaType.POSITION;
	}
}
