/*
 * Slides the target between startPos and endPos with a velocity integrated over Time.deltaTime. On
 * arrival, it can bounce back by multiplying the velocity by boundFactory. INTRO starts at
 * startSpeed, while OUTRO starts at rest and relies on acceleration. The `moved` flag lets a
 * bounce happen only if the target has left the destination since the last arrival.
 */
using UnityEngine;

public class LTSlideBoundAnima : LTAnimation
{
	public Vector3 startPos;
	public Vector3 endPos;

	public float startSpeed = 0.2f;
	
	public float accelerate = 0.1f;
	
	public bool boundIntro = false;
	public bool boundOutro = false;

    public float boundFactory = -0.2f;
	
	private bool moved = true;

    private Vector3 direction;

    private Vector3 oriPos;
    private Vector3 destPos;

    private float mDeltaTime;

    private Vector3 speed;
    private Vector3 mCurPos;

    public override void reset()
    {
        base.reset();
    }

    protected override void onUpdate(float deltaTime)
    {
		if (mStatus == AnimaStatus.INTRO || mStatus == AnimaStatus.OUTRO)
		{
            calc();
		}
	}

    private void calc()
    {
        mDeltaTime = Time.deltaTime;

        switch (this.mCurve)
        {
            case CURVE.CONIC:
                break;
            case CURVE.COS:
                break;
            case CURVE.LINE:
                // Only CURVE.LINE accelerates; other curves keep the current speed.
                speed = speed + direction * accelerate * mDeltaTime;
                break;
            case CURVE.LN:
                break;
        }

        mCurPos = mCurPos + speed * mDeltaTime;

        //调整速度
        if ((mCurPos - oriPos).sqrMagnitude >= (destPos - oriPos).sqrMagnitude && (mCurPos - oriPos).normalized == this.direction)
        {
            target.transform.localPosition = destPos;

            if ((this.mStatus == AnimaStatus.INTRO && this.boundIntro) || (this.mStatus == AnimaStatus.OUTRO && this.boundOutro))
            {
                // A squared speed of 2 or less, roughly 1.41 units per second, ends the animation
                // instead of bouncing.
                if (this.speed.sqrMagnitude <= 2)
                {
                    stop();
                }
                else
                {
                    // If the target is still at or past the destination right after a bounce, it
                    // stops rather than bouncing again.
                    if (!moved)
                    {
                        stop();
                    }
                    else
                    {
                        moved = false;
                        mCurPos = destPos;
                        // With boundFactory -0.2, a speed of (10,0,0) becomes (-2,0,0), heading
                        // back toward oriPos.
                        speed = speed * this.boundFactory;
                    }
                }
            }
            else 
            {
                stop();
            }
        }
        else
        {
            moved = true;
            target.transform.localPosition = mCurPos;
        }
    }

    protected override void onAnimaStart()
    {
        base.onAnimaStart();
        mDeltaTime = 0;
        if (mStatus == AnimaStatus.INTRO)
        {
            oriPos = startPos;
            destPos = endPos;
            
            target.transform.localPosition = oriPos;

            direction = (destPos - oriPos).normalized;
            speed = direction * startSpeed;
            mCurPos = startPos;
        }
        else if (mStatus == AnimaStatus.OUTRO)
        {
            oriPos = endPos;
            destPos = startPos;

            // OUTRO starts from rest, so the target moves only if the LINE curve's acceleration
            // builds up speed.
            speed = Vector3.zero;
            mCurPos = endPos;
            target.transform.localPosition = oriPos;
            direction = (destPos - oriPos).normalized;
        }
    }

    public override AnimaType getAnimaType()
    {
        return AnimaType.SLIDEBOUNCE;
    }
}
