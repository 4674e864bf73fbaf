/*
 * Drives the left-hand tank's wheel motors from the arrow keys while gameLogic's leftTankMove flag
 * is true, and counts bomb hits against this tank. gameLogic reads hitTank1Counter for the left
 * health text and the win check. Turr1Controller refuses to fire once the count is zero or lower.
 */
using UnityEngine;

public class carController : MonoBehaviour
{
	public int hitTank1Counter;
    public WheelJoint2D frontwheel;
	public WheelJoint2D backwheel;
	JointMotor2D motorFront;
	JointMotor2D motorBack;
	public float speedF;
	public float speedB;
	public float torqueF;
	public float torqueB;
	

	// Start is called before the first frame update
	void Start()
    {
		// Five hits defeat this tank; newGame sets the same value back.
		hitTank1Counter = 5;
	}
    // Update is called once per frame
    void Update()
    {
		if (GameObject.Find("terrain").GetComponent<gameLogic>().leftTankMove == true)
		{
			moveTank1();
		}
    }
	private void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.CompareTag("bomb")) {
			// Deactivating the bomb stops it from hitting again or being counted twice.
			other.gameObject.SetActive(false);
			hitTank1Counter = hitTank1Counter - 1;
			Debug.Log(hitTank1Counter);
		}
	}

	void moveTank1() {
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
