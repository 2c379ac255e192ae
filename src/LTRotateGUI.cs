/*
 * Spins the transform about Axis at Speed degrees per second, with the angle wrapping within 0 to
 * maxAngle. RotateTo and RotateToAtLeastRound count rotatedAngle from the call and, once it
 * reaches toAngle, set Speed to 0 and snap angle to toAngle. OnEnable returns to free spinning
 * from angle 0.
 */
using UnityEngine;

public class LTRotateGUI : MonoBehaviour {
	public float Speed = 100.0f;
	public Vector3 Axis = Vector3.forward; 
	public float angle = 0.0f;
	private float origSpeed = 0.0f;
	private float toAngle = 0.0f;
	private bool freeRot = true;
	private bool greater = false;
	private float rotatedAngle = 0.0f;
	private float maxAngle = 360.0f;

	void Awake(){
		origSpeed = Speed;		//记录旋转速度
		maxAngle = 360f;
	}

    /// <summary>
	/// 进行360度自由旋转
    /// </summary>
	public void RotateFree()
	{
		freeRot = true;
		Speed = origSpeed;
		maxAngle = 360f;
	}
    /// <summary>
	/// 旋转指定角度
    /// </summary>
	public void RotateTo(float angle)
	{
        RotateTo(angle, origSpeed);
	}
    /// <summary>
	/// 旋转到指定角度(附带旋转速度)
    /// </summary>
    public void RotateTo(float angle, float newSpeed)
	{
		freeRot = false;
		toAngle = angle;
		Speed = newSpeed;
		rotatedAngle = 0f;
		maxAngle = 360f;

		if ((Speed>0.0f && this.angle>toAngle) || (Speed<0.0f && this.angle<toAngle))
			greater = true;
	}
    /// <summary>
	/// //从现有角度来旋转至少转动一圈(不太严谨)而后旋转到指定角度
    /// </summary>
	public float RotateToAtLeastRound(float _angle, float newSpeed)
	{
		freeRot = false;
		toAngle = _angle;
		Speed = newSpeed;
		rotatedAngle = 0f;
		
		// Targets below 180 get an extra turn, and maxAngle 720 keeps the angle from wrapping
		// before it gets there; e.g. 90 becomes 450 and is returned.
		if (toAngle < 180.0f)
		{
			toAngle += 360.0f;
			maxAngle = 720.0f;
		}

		greater = false;
		return toAngle;
	}

	private void OnEnable()
	{
		angle = 0.0f;
		toAngle = 0.0f;
		freeRot = true;
		Speed = origSpeed;
	}
	
    void Update()
	{
		float incAngle = Speed * Time.deltaTime;
		
		angle += incAngle;
		
		// Wrapping resets rather than taking a modulo, so 359 plus 3 becomes 0, not 2.
		if (angle < 0) angle = 360;
		if (angle > maxAngle) angle = 0;
		
		if (!freeRot)
		{
			if (greater)
			{
				if ((Speed>0.0f && rotatedAngle<toAngle) || (Speed<0.0f && rotatedAngle>toAngle))
					greater = false;
			}
			else 
			if ((Speed>0.0f && rotatedAngle>=toAngle) || (Speed<0.0f && rotatedAngle<=toAngle))
			{
				Speed = 0.0f;
                angle = toAngle;
			}
		
			rotatedAngle += incAngle;
		}
		
		transform.localRotation = Quaternion.AngleAxis(angle, Axis);
	}
}
