/*
 * Adds a scale tween driven by the slide progress of LTSlideAnima2. Each frame, the fraction of
 * the path covered sets the scale by lerp. With revertProgress set, the scale peaks at that
 * fraction and returns to its start by the end. The scale is set before base.onUpdate moves the
 * target, so it reflects the previous frame's position.
 */
using UnityEngine;

/// <summary>
/// 移动动画。通过Update里轮询位置，实现系统滚动。释放后根据当前移动速度，返回灵活的弹簧动画
/// 该类的使用与TweenPostion一致
/// </summary>
public class LTSlideScaleAnima : LTSlideAnima2
{
    public Vector3 startScale = Vector3.one;
    public Vector3 endScale = Vector3.one;

    public float revertProgress = 0;

    

    protected Vector3 mCurScale;

    protected Vector3 oriScale;
    protected Vector3 destScale;

    private float rate = 0;

    protected override void onAnimaStart()
    {
        base.onAnimaStart();

        if (mStatus == AnimaStatus.INTRO)
        {
            oriScale = startScale;
            destScale = endScale;
        }
        else if (mStatus == AnimaStatus.OUTRO)
        {
            oriScale = endScale;
            destScale = startScale;
        }

        mTrans.localScale = oriScale;
    }

    protected override void onAnimationEnd()
    {
        // With revertProgress set, the animation ends back at oriScale; otherwise it ends at
        // destScale.
        if (this.revertProgress > 0)
        {
            mTrans.localScale = oriScale;
        }
        else
        {
            mTrans.localScale = destScale;
        }

        base.onAnimationEnd();
    }

    protected override void onUpdate(float deltaTime)
    {
        // distance is a squared length, so the square root gives the linear fraction of the path
        // covered. For example, having moved 3 of 6 units gives sqrt(9/36) = 0.5.
        rate = Mathf.Sqrt((mCurPos - oriPos).sqrMagnitude / distance);
        if (revertProgress > 0)
        {
            // With revertProgress 0.4, a rate of 0.2 lerps from oriScale toward destScale at 0.5.
            // A rate of 0.7 lerps from destScale back toward oriScale at 0.5.
            if (rate >= revertProgress)
            {
                mTrans.localScale = Vector3.Lerp(destScale, oriScale, (rate - revertProgress) / (1 - revertProgress));
            }
            else
            {
                mTrans.localScale = Vector3.Lerp(oriScale, destScale, rate / revertProgress);
            }
        }
        else
        {
            mTrans.localScale = Vector3.Lerp(oriScale, destScale, rate);
        }


        base.onUpdate(deltaTime);
    }

    public override AnimaType getAnimaType()
    {
        return AnimaType.POSITION;
    }
}
