/*
 * Base for stepped effects: a subclass supplies getAnimaType and onUpdate. startIntro or
 * startOutro set INTRO or OUTRO and call onAnimaStart, after which FixedUpdate calls onUpdate each
 * step until the subclass calls stop, which turns the status into SHOW or HIDE. At rest,
 * FixedUpdate counts down timerToEnd, fires the finish callbacks and applies the post-finish
 * actions: an automatic outro, hiding the object or disabling the component. A timeToShow delay
 * holds everything back after Awake or reset. The autoEnabled flag, cleared on start and set again
 * at finish, keeps OnEnable and OnDisable from restarting a running animation.
 */
using UnityEngine;

public abstract class LTAnimation : MonoBehaviour {

    public enum AnimaType {
        ALPHA,
        SCALE,
        POSITION,
        SLIDEBOUNCE,
        SCALEBOUND
    }

    public enum AnimaStatus {
        SHOW,
        INTRO,
        HIDE,
        OUTRO,
    }

    public enum CURVE {
        LINE,
        LN,
        CONIC,
        COS,
    }

    protected GameObject target;
    protected Transform mTrans;

    public AnimaType mType;
    public AnimaStatus mStatus = AnimaStatus.HIDE;
    public bool removeAnimaAfterFinished = false;
    public CURVE mCurve = CURVE.LINE;

    public bool disableAfterOutro = true;
    /// <summary>
    /// Countdown of timerToEnd at rest: above 0 it is counting, 0 means just reached so
    /// onTimeReach(false) fires, and -1 means it has fired.
    /// </summary>
    private float mEndTime;
    /// <summary>
    /// Countdown of timeToShow with the same sentinels: onTimeReach(true) fires once at 0, then it
    /// becomes -1; startIntro does not restart it.
    /// </summary>
    private float mStartTime;
    public float timerToEnd = 0.0f;
    public float timeToShow = 0.0f;
    protected float deltaTime;

    public GameObject Tag;

    /// <summary>
    /// Set when timerToEnd is positive, so reaching SHOW schedules an automatic outro.
    /// </summary>
    private bool stopAtEnd = false;

    public bool startOnEnable = false;
    public bool startOnDisable = false;

    public bool hideAfterFinish = false;
    public bool hideAfterIntro = false;
    public bool disableAfterIntro = false;

    private bool autoEnabled = true;

    void OnEnable() {
        if (startOnEnable && autoEnabled) {
            // Re-arms the show delay and end timer so a re-enabled object replays them.
            reset();
            startIntro();
        }
    }

    void OnDisable() {
        if (startOnDisable && autoEnabled) {
            startOutro();
        }
    }

    void Awake() {
        mType = getAnimaType();
        target = gameObject;
        mStartTime = timeToShow;
        if (target != null) {
            mTrans = target.transform;
        }
        onAwake();
    }

    void Start() {
    }

    public virtual void onAwake() {

    }
    #region 动画控制
    public virtual void startIntro(bool force = false)
    {
        if (onCallback != null) {
            onCallback(this, true, false);
        }
        mEndTime = timerToEnd;
        if (mEndTime > 0)
        {
            stopAtEnd = true;
        }
        else {
            stopAtEnd = false;
        }
        if (target == null) {
            target = this.gameObject;
            mTrans = target.transform;
        }
        // Activates the target object if it is inactive; startOutro leaves activity unchanged.
        if (!target.gameObject.activeSelf) {
            target.gameObject.SetActive(true);
        }
        mStatus = AnimaStatus.INTRO;
        onAnimaStart();
        if (!enabled || force) {
            enabled = true;
        }
    }

    public virtual void startOutro()
    {
        if (onCallback != null) {
            onCallback(this, false, false);
        }
        if (target == null) {
            target = this.gameObject;
            mTrans = target.transform;
        }
        mStatus = AnimaStatus.OUTRO;
        onAnimaStart();
        if (!enabled) {
            enabled = true;
        }
    }

    public virtual void stop()
    {
        if (mStatus == AnimaStatus.INTRO)
        {
            mStatus = AnimaStatus.SHOW;
        }
        else if (mStatus == AnimaStatus.OUTRO)
        {
            mStatus = AnimaStatus.HIDE;
        }

        onAnimationEnd();
        if (removeAnimaAfterFinished)
        {
            // Destroys only this component, not the object it animates.
            Object.Destroy(this);
        }
    }

    public virtual void reset() {
        mEndTime = timerToEnd;
        if (mEndTime > 0)
        {
            stopAtEnd = true;
        }
        else
        {
            stopAtEnd = false;
        }
        this.mStartTime = this.timeToShow;
    }

    public void bindTarget(GameObject target){
        this.target = target;
        mTrans = target.transform;
    }
    #endregion
    #region 动画事件处理
    /// <summary>
    /// intro tells which phase; finish is false when a phase starts and true from the resting-state
    /// handling in FixedUpdate.
    /// </summary>
    public delegate void onAnimaEvent(LTAnimation target, bool intro, bool finish);

    public event onAnimaEvent callback {
        add { onCallback += value; }
        remove { onCallback -= value; }
    }
    public delegate void onTimeReachEvent(LTAnimation target, bool show);

    public event onTimeReachEvent onTimeReach {
        add { onTimeReachCallback += value; }
        remove { onTimeReachCallback -= value; }
    }

    private onAnimaEvent onCallback;
    private onTimeReachEvent onTimeReachCallback;

    protected virtual void onAnimaStart() {
        autoEnabled = false;
    }
    protected virtual void onAnimationEnd() {

    }
    #endregion

    protected abstract void onUpdate(float deltaTime);
    public abstract AnimaType getAnimaType();

    void FixedUpdate()
    {
        if (mStartTime > 0) {
            // Inside FixedUpdate Time.deltaTime returns the fixed timestep, so the delay counts in
            // fixed steps.
            mStartTime -= Time.deltaTime;
            if (mStartTime <= 0) {
                mStartTime = 0;
            }
        } else {
            if (timeToShow > 0) {
                if (mStartTime == 0)
                {
                    if (onTimeReachCallback != null) {
                        onTimeReachCallback(this, true);
                    }
                    mStartTime = -1;
                }
            }
            deltaTime += Time.deltaTime;
            if (mStatus == AnimaStatus.INTRO || mStatus == AnimaStatus.OUTRO)
            {
                // Subclasses decide when to call stop; until then the status stays INTRO or OUTRO
                // and this branch repeats.
                onUpdate(Time.deltaTime);
            }
            else {
                // The end countdown only runs in SHOW or HIDE, so timerToEnd measures rest time
                // after the intro finished; e.g. timerToEnd 2 keeps the object shown about 2 s
                // before the outro starts.
                if (mEndTime > 0)
                {
                    mEndTime -= Time.deltaTime;
                    if (mEndTime <= 0)
                    {
                        mEndTime = 0;
                    }
                }
                else {
                    if (timerToEnd > 0)
                    {
                        if (mEndTime == 0)
                        {
                            if (onTimeReachCallback != null)
                            {
                                onTimeReachCallback(this, false);
                            }
                            mEndTime = -1;
                        }
                    }
                    // This block runs on every step in which the component stays enabled at rest
                    // with the countdown done, so unless something below disables it or hides its
                    // object, the finish callback repeats each step.
                    if (onCallback != null) {
                        onCallback(this, mStatus == AnimaStatus.SHOW, true);
                    }
                    if (mStatus == AnimaStatus.SHOW)
                    {
                        if (stopAtEnd)
                        {
                            // Returns before the hide and disable options, so a timed intro always
                            // goes on to its outro.
                            startOutro();
                            return;
                        }
                        if (hideAfterIntro)
                        {
                            gameObject.SetActive(false);
                        }
                        if (disableAfterIntro) {
                            enabled = false;
                        }
                    }
                    else
                    {
                        if (hideAfterFinish)
                        {
                            gameObject.SetActive(false);
                        }
                    }
                    // Applies after SHOW as well as HIDE, except when an automatic outro has just
                    // started.
                    if (enabled && disableAfterOutro)
                    {
                        enabled = false;
                    }
                    // Lets OnEnable and OnDisable auto-start again now that the animation has
                    // finished.
                    autoEnabled = true;
                }
            }
        }
    }
}
