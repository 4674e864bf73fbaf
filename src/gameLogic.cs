/*
 * Holds the shared turn flag that the tank and turret scripts read and the turrets flip. Each
 * frame it shows whose turn it is and the health counts. Once a tank reaches zero, it shows the
 * winner and enables the new-game button.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameLogic : MonoBehaviour
{
	public bool leftTankMove = true;
	public Text turns;
	public Text leftHealthBar;
	public Text rightHealthBar;
	public Button btn;
	private Button btn1;

	// Start is called before the first frame update
	void Start()
    {
		btn1 = btn.GetComponent<Button>();
		btn1.interactable = false;
		
    }

    // Update is called once per frame
    void Update()
    {
		if (leftTankMove)
		{
			turns.text = "PlayerOne: Your Move!";
			// Each health text is refreshed only on its own side's turn, so newGame writes both
			// texts directly.
			leftHealthBar.text = GameObject.Find("tank1").GetComponent<carController>().hitTank1Counter.ToString();
		}
		else
		{
			turns.text = "PlayerTwo: Your Move!";
			rightHealthBar.text = GameObject.Find("tank2").GetComponent<TankController2>().hitTank2Counter.ToString();
		}   
		// Runs after the turn text is set, so a win message replaces it.
		if (GameObject.Find("tank1").GetComponent<carController>().hitTank1Counter <= 0)
		{
			turns.text = "Player 2 WIN!";
			btn1.interactable = true;
			btn1.onClick.AddListener(newGame);
		}
		else if (GameObject.Find("tank2").GetComponent<TankController2>().hitTank2Counter <= 0)
		{
			turns.text = "Player 1 WIN!";
			btn1.interactable = true;
			btn1.onClick.AddListener(newGame);
		}
    }
	void newGame()
	{
		GameObject.Find("tank1").GetComponent<carController>().hitTank1Counter = 5;
		leftHealthBar.text = "5";
		Debug.Log(GameObject.Find("tank1").GetComponent<carController>().hitTank1Counter);
		GameObject.Find("tank2").GetComponent<TankController2>().hitTank2Counter = 5;
		rightHealthBar.text = "5";
		btn1.interactable = false;
	}
}
