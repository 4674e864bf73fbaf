using UnityEngine;

/// <summary>
/// Detaches the shell from its parent so it flies independently of the turret.
/// </summary>
public class bullet : MonoBehaviour
{

	// Start is called before the first frame update
	void Start()
	{
		transform.parent = null;
	}

	// Update is called once per frame
	void Update()
	{
	}

}
