/*
 * Shows one effect from AllEffect at a time. Start spawns the first effect, X and Z step forward
 * and back with wraparound, and C respawns the current one; i is a 1-based index into the array.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class csDemoScenceControl : MonoBehaviour {

	public GameObject[] AllEffect;
	int i;

	public Transform mg;
	private GameObject MakedObject;


	void Start () {
		i = 1;
		MakedObject = Instantiate (
			AllEffect [i - 1],
			AllEffect [i - 1].transform.position,
			Quaternion.identity);

	}

	void Update () {

		if (Input.GetKeyDown (KeyCode.X)) {

			// With 3 effects, X at i = 3 wraps to 1 and Z at i = 1 wraps to 3.
			if (i - 1 <= AllEffect.Length - 2) {
				i++;

			} else {
				i = 1;
			}
			// The previous instance is destroyed first so only one is shown.
			Destroy (MakedObject);
			MakedObject =Instantiate (
				AllEffect [i - 1],
				AllEffect[i - 1].transform.position,
				AllEffect[i-1].transform.rotation);

		} else if (Input.GetKeyDown (KeyCode.Z)) {

			if (i - 1 > 0) {
				i--;

			} else {
				i = AllEffect.Length;
			}

			Destroy (MakedObject);
			MakedObject =Instantiate (
				AllEffect [i - 1],
				AllEffect[i - 1].transform.position,
				AllEffect[i-1].transform.rotation);



		} else if (Input.GetKeyDown (KeyCode.C)) {

			Destroy (MakedObject);
			MakedObject = Instantiate (
				AllEffect [i - 1],
				AllEffect[i - 1].transform.position,
				AllEffect[i-1].transform.rotation);

		}

	}
}
