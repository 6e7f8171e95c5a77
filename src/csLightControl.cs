/*
 * After Delay seconds, dims _lihgt by Down intensity per second and clamps it at zero; with the
 * defaults, intensity 2 reaches zero at 2.5 s.
 */
using UnityEngine;

public class csLightControl : MonoBehaviour {

	public Light _lihgt;

	public float Delay = 0.5f;

	public float Down = 1.0f;

	float _time;

	// カウントダウン時
	void Update () {

		_time += Time.deltaTime;
		if (_time > Delay) {
			//上で指定した時間以上経過したらライト
			if (_lihgt.intensity > 0) {

				_lihgt.intensity -= Time.deltaTime * Down;
			}
			if (_lihgt.intensity <= 0) {

				_lihgt.intensity = 0;
			}

		}
	}
}
