/*
 * Drives the right-hand tank's two wheel motors from the arrow keys while gameLogic's leftTankMove
 * flag is false, and counts bomb hits against this tank. The hit count starts at 5. gameLogic
 * reads it to show health and decide the winner, and Turr2Controller reads it to block firing once
 * it reaches zero.
 */
using UnityEngine;

public class TankController2 : MonoBehaviour
{

	public int hitTank2Counter;
    public WheelJoint2D frontwheel;
	public WheelJoint2D backwheel;
	/// <summary>
	/// JointMotor2D is a struct, so each change is made on this copy and then written back to the
	/// joint's motor property.
	/// </summary>
	JointMotor2D motorFront;
	JointMotor2D motorBack;
	public float speedF;
	public float speedB;
	public float torqueF;
	public float torqueB;
	
	// Start is called before the first frame update
	void Start()
    {
		hitTank2Counter = 5;
	}

    // Update is called once per frame
    void Update()
    {
		if (GameObject.Find("terrain").GetComponent<gameLogic>().leftTankMove == false)
		{
			moveTank2();
		}
    }
	private void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.CompareTag("bomb")) {
			other.gameObject.SetActive(false);
			// There is no lower bound, so extra hits push the count below zero, which gameLogic's
			// <= 0 checks still treat as defeat.
			hitTank2Counter = hitTank2Counter - 1;
			Debug.Log(hitTank2Counter);
		}
	}
	void moveTank2() {
        // Keys are checked in this order, so holding Left overrides Right for as long as both are
        // held.
        if(Input.GetKey(KeyCode.LeftArrow))
        {
			motorFront.motorSpeed = speedF;
            motorFront.maxMotorTorque = torqueF;
            frontwheel.motor = motorFront;
			motorBack.motorSpeed = speedF;
            motorBack.maxMotorTorque = torqueF;
            backwheel.motor = motorBack;
        }
        else if(Input.GetKeyUp(KeyCode.LeftArrow))
        {
            motorFront.motorSpeed = 0;
            motorFront.maxMotorTorque = 0;
            frontwheel.motor = motorFront;
			motorBack.motorSpeed = 0;
            motorBack.maxMotorTorque =0;
            backwheel.motor = motorBack;
        }
        else if(Input.GetKey(KeyCode.RightArrow))
        {
            motorFront.motorSpeed = speedB;
            motorFront.maxMotorTorque = torqueB;
            frontwheel.motor = motorFront;
			motorBack.motorSpeed = speedB;
            motorBack.maxMotorTorque = torqueB;
            backwheel.motor = motorBack;
        }
        else if(Input.GetKeyUp(KeyCode.RightArrow))
        {
            motorFront.motorSpeed = 0;
            motorFront.maxMotorTorque = 0;
            frontwheel.motor = motorFront;
			motorBack.motorSpeed = 0;
            motorBack.maxMotorTorque =0;
            backwheel.motor = motorBack;
        }
	}
}
