using UnityEngine;

/// <summary>
/// Static total carried across scene loads. L1 resets it to 0, and each level adds its own score
/// once.
/// </summary>
public class KalkulacjaWyniku : MonoBehaviour {

    public static float wynik_calkowity;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
