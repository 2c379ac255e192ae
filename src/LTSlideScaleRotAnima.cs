/*
 * Adds a rotation to the slide-and-scale animation, turning the target about rotaDiect from 0 up
 * to rotaTotal as the slide progresses. Rotation and scale are reset before the base start logic
 * runs, and the rotation is returned to zero when the animation ends.
 */
using UnityEngine;

/// <summary>
/// 移动动画。通过Update里轮询位置，实现系统滚动。释放后根据当前移动速度，返回灵活的弹簧动画
/// 该类的使用与TweenPostion一致
/// </summary>
public class LTSlideScaleRotAnima : LTSlideScaleAnima
{
    /// <summary>
    /// 旋转方向参数 只能是1，0，-1组合
    /// </summary>
    public Vector3 rotaDiect = Vector3.up;
    /// <summary>
    /// 旋转角度
    /// </summary>
    public float rotaTotal;

    protected float curRotate = 0;
    
    protected override void onAnimaStart()
    {
        this.curRotate = 0;
        // These resets run before base.onAnimaStart, so the base class's oriScale replaces
        // Vector3.one.
        mTrans.localEulerAngles = Vector3.zero;
        mTrans.localScale = Vector3.one;
        base.onAnimaStart();
    }

    protected override void onAnimationEnd()
    {
        mTrans.localEulerAngles = Vector3.zero;
        base.onAnimationEnd();
    }

    protected override void onUpdate(float deltaTime)
    {
        // Progress here is a ratio of squared lengths, not their root, so halfway along the path
        // gives a quarter of rotaTotal.
        mTrans.localEulerAngles = Mathf.Lerp(0, rotaTotal, (mCurPos - oriPos).sqrMagnitude / distance) * rotaDiect;

        base.onUpdate(deltaTime);
    }
}
