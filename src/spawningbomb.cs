using UnityEngine;

/// <summary>
/// Holds shell references but has no behaviour; both lifecycle methods are empty.
/// </summary>
public class spawningbomb : MonoBehaviour
{
public GameObject bomb;
public Transform bombSpawn;
	// Start is called before the first frame update
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

}
