/*
 * Mirrors Turr1Controller for the right turret: on the right player's turn it aims at the mouse
 * and fires one bomb per Return press. It then sets leftTankMove back to true and rearms the left
 * turret.
 */
using UnityEngine;

public class Turr2Controller : MonoBehaviour
{
    public int rotationOffset;
	public float angle2;
	public Vector2 difference2;
	public int ballCount;
	public GameObject bombInstance;
	public Rigidbody2D rb;
	public GameObject bomb;
	public Transform bombSpawn;
	public int speed;
	public bool isShooting = true;
	// Update is called once per frame
    void Update()
    {
		if (GameObject.Find("terrain").GetComponent<gameLogic>().leftTankMove == false)
		{
			moveTurret2();
			if (Input.GetKeyDown("return") && GameObject.Find("tank2").GetComponent<TankController2>().hitTank2Counter > 0)
			{
				shoot();
			}
		}
    }
	void moveTurret2() {
		difference2 = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
			difference2.Normalize(); // normailze vector x y z to 1
			// The 180-degree offset only turns the sprite; e.g. a mouse to the right gives (1,0)
			// and 0 + 180 = 180. The bomb still flies along difference2 itself, toward the mouse.
			angle2 = (Mathf.Atan2(difference2.y,difference2.x)* Mathf.Rad2Deg) + 180;
			transform.rotation = Quaternion.Euler(0f,0f,angle2);

	}	
	void shoot(){
		if(isShooting){
			if(Input.GetKey(KeyCode.Return) && ballCount < 100){
				bombInstance = Instantiate(bomb, bombSpawn.position, bombSpawn.rotation);
				Debug.Log("add bomb2");
				bombInstance.AddComponent<Rigidbody2D>();
				bombInstance.AddComponent<CircleCollider2D>();
				bombInstance.GetComponent<CircleCollider2D>().isTrigger = true;
				rb = bombInstance.GetComponent<Rigidbody2D>();
				// difference2 has unit length, so the force's magnitude equals speed.
				rb.AddForce(difference2*speed);
				Debug.Log("add force");
				ballCount++;
			}
			Debug.Log("tank2Shooting");
			GameObject.Find("terrain").GetComponent<gameLogic>().leftTankMove = true;
			this.isShooting = false;
			GameObject.Find("turret").GetComponent<Turr1Controller>().isShooting = true;
		}
	}
}
