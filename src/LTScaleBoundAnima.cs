/*
 * Scales the target toward endScale and then oscillates around it with shrinking overshoots. It
 * uses the same per-frame step, compounded by (1 + accelerate). onAnimaStart sets up the first
 * leg. At the end of each leg, onUpdate does one of three things: it stops, it starts a new bounce
 * leg through changeDest, or, in OUTRO, it switches to a final leg toward startScale. The bounce
 * state in bounding, upper and power is shared between onUpdate and changeDest.
 */
using UnityEngine;

public class LTScaleBoundAnima : LTAnimation
{
	public Vector3 startScale;
	public Vector3 endScale;

	public float startSpeed = 0.2f;
    public float accelerate = 0.1f;

    public float BounceFactor = 0.2f;

	public bool boundInIntro = true;
	public bool boundInOutro = true;

    public int limitRate = 1000;

    public int boundLimitRate = 50;
    public int changeRate = 2;

	private bool upper = true;

	protected Vector3 mCurScale;
	protected float mCurSpeed;

	protected Vector3 oriScale;
	protected Vector3 destScale;

	protected Vector3 direct;

	private bool bounding = false;

    private int power;
	
	private float limit;
    private float boundLimit;

	public void init(Vector3 startScale, Vector3 endScale, float startSpeed, float accelerate)
	{
		this.mCurScale = new Vector3(startScale.x, startScale.y, startScale.z);

        this.startScale = new Vector3(startScale.x, startScale.y, startScale.z);
        this.endScale = new Vector3(endScale.x, endScale.y, endScale.z);

        this.mCurSpeed = this.startSpeed = startSpeed;
		this.accelerate = accelerate;
	}

    protected override void onAnimaStart()
    {
        base.onAnimaStart();

        // The bounce counters are reset so that every run's first bounce overshoots above
        // endScale.
        power = 1;
        upper = true;

        if (mStatus == AnimaStatus.INTRO)
        {
            oriScale = startScale;
            this.bounding = false;

            destScale = endScale;
        }
        else if(mStatus == AnimaStatus.OUTRO)
        {
            oriScale = endScale;
            if (this.boundInOutro)
            {
                bounding = true;
                // In OUTRO with boundInOutro, the scale first swells past endScale. For example,
                // endScale (1,1,1) with BounceFactor 0.2 gives (1.2,1.2,1.2); the scale bounces
                // there and later shrinks to startScale.
                destScale = endScale * (1 + BounceFactor);
            }
            else
            {
                bounding = false;
                destScale = startScale;
            }
        }

        mCurScale = oriScale;
        mCurSpeed = startSpeed;
		
		direct = (destScale - oriScale).normalized;
		target.transform.localScale = oriScale;
		
		limit = (this.destScale - this.oriScale).sqrMagnitude / limitRate;
        // Bouncing ends once a leg's destination lies within this squared distance of endScale.
        // With destScale (1,1,1), BounceFactor 0.2 and boundLimitRate 50, the value is 0.64 × 3 /
        // 50 = 0.0384.
        boundLimit = (this.destScale * (1 - this.BounceFactor)).sqrMagnitude / this.boundLimitRate;
    }

    protected override void onAnimationEnd()
    {
        base.onAnimationEnd();

        this.power = 0;
        target.transform.localScale = this.destScale;
    }

	/// <summary>
	/// Starts the next leg from the destination just reached, alternating above and below endScale.
	/// The amplitude is BounceFactor / (power × changeRate), and power grows before each lower leg.
	/// With factor 0.2 and changeRate 2, the legs target 1.1, 0.95, 1.05 and about 0.967 times
	/// endScale.
	/// </summary>
	private void changeDest()
	{
		mCurScale = destScale;
		oriScale = destScale;
        mCurSpeed = this.startSpeed;

        target.transform.localScale = mCurScale;

        if (!upper)
        {
            power++;
        }
        
        if (upper)
        {
            destScale = this.endScale * (1 + BounceFactor * (1.0f / (power * this.changeRate)));
        }
        else
        {
            destScale = this.endScale * (1 - BounceFactor * (1.0f / (power * this.changeRate)));
        }

        direct = (destScale - oriScale).normalized;
		
		limit = (this.destScale - this.oriScale).sqrMagnitude / limitRate;

		upper = !upper;
	}

	protected override void onUpdate(float deltaTime)
    {
        if (this.mStatus == AnimaStatus.INTRO || this.mStatus == AnimaStatus.OUTRO)
		{
            // The step compounds per frame by (1 + accelerate), independent of frame time.
            mCurSpeed *= (1 + accelerate);
            mCurScale = target.transform.localScale + direct * mCurSpeed;

            float sqrLeft = (this.mCurScale - this.destScale).sqrMagnitude;

            // A leg ends when the scale is within sqrt(limit) of destScale, or when it has
            // travelled at least the leg's full length; the scale is then snapped to destScale.
            if (sqrLeft <= limit || (destScale - oriScale).sqrMagnitude <= (this.mCurScale - oriScale).sqrMagnitude)
            {
                target.transform.localScale = destScale;

                if (this.mStatus == AnimaStatus.INTRO)
                {
                    // In INTRO, the first arrival always sets bounding and starts a bounce. Later
                    // arrivals stop once the reached destination is near endScale. With the
                    // numbers above, reaching 1.1 gives 0.03 ≤ 0.0384, so the animation stops
                    // after one bounce.
                    if (this.bounding && (this.destScale - this.endScale).sqrMagnitude <= this.boundLimit)
                    { 
                        stop();
                    }
                    else
                    {
                        this.bounding = true;
                        this.changeDest();
                    }
                }
                else
                {
                    if (this.bounding)
                    {
                        if ((this.destScale - this.endScale).sqrMagnitude <= this.boundLimit)
                        { 
                            this.bounding = false;
                            // Once the OUTRO bounces settle, the final leg runs from endScale to
                            // startScale and ends through the non-bounding branch below.
                            this.oriScale = this.endScale;
                            this.destScale = this.startScale;

                            target.transform.localScale = this.mCurScale;
                            direct = (destScale - oriScale).normalized;
                        }
                        else
                        {
                            this.changeDest();
                        }
                    }
                    else 
                    {
                        // The final OUTRO leg toward startScale has finished.
                        stop();
                    }
                }
            }
            else
            {
                target.transform.localScale = mCurScale;
            }
		}
		else
		{
			if (enabled)
			{
				enabled = false;
			}
		}
	}

	public override AnimaType getAnimaType()
	{
		return AnimaType.SCALEBOUND;
	}
}
