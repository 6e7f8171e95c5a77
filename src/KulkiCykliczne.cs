using UnityEngine;

/// <summary>
/// Has no state or behaviour, so attaching it changes nothing.
/// </summary>
public class KulkiCykliczne : MonoBehaviour {

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
}
