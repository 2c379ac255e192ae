using UnityEngine;

public class CardAnima : LTAnimation {

    public Vector3 direct = new Vector3(0, 0, 1);

	public float rotateAngle;
	public float startSpeed;
	public float accelerate;

    private bool temp = false;
    private float tempAngle = 0;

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

        tempAngle = Mathf.Abs(mCurAngle);

        if (tempAngle > rotateAngle)
        {
            mCurAngle = Mathf.Sign(mCurAngle) * rotateAngle;
            if (mHalfEvent != null) {
                mHalfEvent(2);
            }
        }
        if (!temp)
        {
            if (tempAngle >= rotateAngle / 2)
            {
                mCurAngle = Mathf.Sign(mCurAngle) * rotateAngle / 2;
                if (mHalfEvent != null) {
                    mHalfEvent(1);
                }
                temp = true;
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
        temp = false;
		mCurAngle = 0;
    }

    public override LTAnimation.AnimaType getAnimaType()
    {
        return AnimaType.SCALE;
    }
    #endregion
}
