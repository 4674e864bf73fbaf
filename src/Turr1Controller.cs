/*
 * Aims the left turret at the mouse and, on the left player's turn, fires one bomb per Space
 * press. It then passes the turn by clearing gameLogic's leftTankMove and rearming
 * Turr2Controller's isShooting.
 */
using UnityEngine;

public class Turr1Controller : MonoBehaviour
{
	public GameObject bombInstance;
	public GameObject bomb;
	public Transform bombSpawn;
	public int rotationOffset;
	public float angle;
	public Vector2 difference;
	public Rigidbody2D rb;
	public int ballCount;
	public int speed;
	public bool isShooting = true;
	
    // Update is called once per frame
    void Update()
    {
		if(GameObject.Find("terrain").GetComponent<gameLogic>().leftTankMove == true)
		{
				moveTurret();
				if (Input.GetKeyDown("space") && GameObject.Find("tank1").GetComponent<carController>().hitTank1Counter > 0)
				{
					shoot();
				}
		}
     }
    void moveTurret() {
		// Assigning to a Vector2 drops z, so the direction is normalized in the x-y plane only;
		// e.g. a mouse straight above gives (0,1) and an angle of 90 degrees.
		difference = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
			difference.Normalize(); // normailze vector x y z to 1
			angle = Mathf.Atan2(difference.y,difference.x)* Mathf.Rad2Deg;
			transform.rotation = Quaternion.Euler(0f,0f,angle);
	}
	void shoot(){
		if (isShooting)//this is to prevent the double hit to tank if space bar is pressed at the same time.
		{
			// The turn still passes when this check fails, such as after 100 bombs.
			if(Input.GetKey(KeyCode.Space) && ballCount < 100){
				bombInstance = Instantiate(bomb, bombSpawn.position, bombSpawn.rotation);
				bombInstance.AddComponent<Rigidbody2D>();
				// A trigger collider makes the tanks' OnTriggerEnter2D fire on contact.
				bombInstance.AddComponent<CircleCollider2D>();
				bombInstance.GetComponent<CircleCollider2D>().isTrigger = true;
				rb = bombInstance.GetComponent<Rigidbody2D>();
				rb.AddForce(difference*speed);
				ballCount++;
			}
			Debug.Log("tank1Shooting");
			GameObject.Find("terrain").GetComponent<gameLogic>().leftTankMove = false;
			this.isShooting = false;
			GameObject.Find("turret2").GetComponent<Turr2Controller>().isShooting = true;
		}
	}

}
