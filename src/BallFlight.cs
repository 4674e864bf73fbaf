using UnityEngine;


/// <summary>
/// Has no behaviour; Start and Update are empty, so attaching it changes nothing.
/// </summary>
public class BallFlight : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
}
