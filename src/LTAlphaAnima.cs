/*
 * Fades the target's Graphic between startAlpha and endAlpha: INTRO moves from startAlpha to
 * endAlpha, and OUTRO moves back with speed and accelerate negated. Each fixed step reads the
 * renderer's current alpha and adds speed times the step. When the alpha passes either bound, it
 * is clamped, and the animation then either stops or, with revert, turns into the opposite phase
 * so the fade ping-pongs.
 */
using UnityEngine;
using UnityEngine.UI;

public class LTAlphaAnima : LTAnimation {
	public float startAlpha;
	public float endAlpha;

    public bool revert = false;
	public float startSpeed;
	public float accelerate;

    protected float mCurAlpha;
	protected float speed;
	protected float destAlpha;
    protected float oriAlpha;
    protected float maxAlpha;
    protected float minAlpha;
	private Graphic widget;
	protected float mDeltaTime;

    protected override void onAnimaStart()
    {
        base.onAnimaStart();
        if (mStatus == AnimaStatus.INTRO)
        {
			oriAlpha = startAlpha;
			destAlpha = endAlpha;
			// Because OUTRO negates the speed, a positive startSpeed suits startAlpha below
			// endAlpha; e.g. 0 to 1 at speed 2 with a 0.02 s step gains 0.04 per step and ends
			// after 25 steps.
			speed = startSpeed;
        }else if(mStatus == AnimaStatus.OUTRO){
			oriAlpha = endAlpha;
			destAlpha = startAlpha;
			speed = -startSpeed;
		}
        maxAlpha = Mathf.Max(oriAlpha, destAlpha);
        minAlpha = Mathf.Min(oriAlpha, destAlpha);
        setAlpha(oriAlpha);
    }

    public override void reset()
    {
        base.reset();
        setAlpha(startAlpha);
    }

    protected void setAlpha(float alpha)
    {
		// Caches the Graphic on first use; onUpdate uses widget directly, so onAnimaStart must run
		// setAlpha first.
		if(widget == null){
			widget = target.GetComponent<Graphic>();
		}
		if (widget != null) {
			widget.CrossFadeAlpha(alpha, 0, true);
		}
    }

    protected override void onUpdate(float deltaTime)
	{
		mDeltaTime = Time.deltaTime;

		speed += (mStatus == AnimaStatus.OUTRO ? -accelerate : accelerate) * mDeltaTime;
		mCurAlpha = widget.canvasRenderer.GetAlpha();

		mCurAlpha += mDeltaTime * speed;
		widget.CrossFadeAlpha(mCurAlpha, 0, true);

        if (mCurAlpha >= maxAlpha || mCurAlpha <= minAlpha) {
            if (mCurAlpha > maxAlpha) {
                mCurAlpha = maxAlpha;

            } else if (mCurAlpha < minAlpha) {
                mCurAlpha = minAlpha;
            }
            setAlpha(mCurAlpha);
			if (revert) {
				if (this.mStatus == AnimaStatus.SHOW || mStatus == AnimaStatus.INTRO) {
					startOutro ();
				} else if (this.mStatus == AnimaStatus.HIDE || mStatus == AnimaStatus.OUTRO) {
					startIntro ();
				}
			} else {
				stop ();
			}
        } else {
            setAlpha(mCurAlpha);
        }
	}

    public override LTAnimation.AnimaType getAnimaType()
    {
        return AnimaType.ALPHA;
    }
}
