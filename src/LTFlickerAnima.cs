/*
 * Chains alpha fades into a flicker: each end of a phase starts the opposite one, and a counter
 * ends the chain after times cycles. Counting happens on HIDE when startAtIntro is set, otherwise
 * on SHOW; e.g. times 3 from an intro gives three intros and two outros, ending in SHOW.
 */
using UnityEngine;

public class LTFlickerAnima : LTAlphaAnima {

	public int times = 3;
	public bool startAtIntro = false;
	private int curTimes = 0;

	protected override void onAnimaStart ()
	{
		base.onAnimaStart ();
	}

	protected override void onUpdate (float deltaTime)
	{
		base.onUpdate (deltaTime);
	}

	protected override void onAnimationEnd ()
	{
		base.onAnimationEnd ();
		if (startAtIntro) {
			if (mStatus == AnimaStatus.HIDE) {
				curTimes++;
				if (curTimes < times) {
					startIntro ();
				} else {
					curTimes = 0;
				}
			} else if (mStatus == AnimaStatus.SHOW){
				startOutro();
			}
		} else {
			if (mStatus == AnimaStatus.SHOW) {
				curTimes++;
				if (curTimes < times) {
					startOutro ();
				} else {
					curTimes = 0;
				}
			} else if (mStatus == AnimaStatus.HIDE){
				startIntro();
			}
		}
	}
}
