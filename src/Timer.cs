/*
 * Counts elapsed time while active and writes it to a label every frame as zero-padded minutes and
 * seconds; the padded strings stay public so other screens can show them.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

	public bool isTimerActive;
	public Text T_Timer;
	public int CurrentSeconds;
	float T;
	int ShowSeconds, ShowMinutes;
	public string S_Seconds,S_Minutes;

	void Update() {
		if( isTimerActive == true ) {
			T += Time.deltaTime;
		}
		CurrentSeconds = (int)T;

		ShowMinutes = (int)(T / 60);
		// E.g. T = 125.7 gives 125 seconds and 2 minutes, which leaves 5 seconds, shown as "02 :
		// 05".
		ShowSeconds = CurrentSeconds - ShowMinutes * 60;

		if( ShowSeconds < 10 ) {
			S_Seconds = "0" + ShowSeconds.ToString();
		}else{
			S_Seconds = ShowSeconds.ToString();
		}
		if( ShowMinutes < 10 ) {
			S_Minutes = "0" + ShowMinutes.ToString();
		}else{
			S_Minutes = ShowMinutes.ToString();
		}

		T_Timer.text = S_Minutes + " : " + S_Seconds;
	}

	public void Start_Timer() {
		isTimerActive = true;
	}

	public void Stop_Timer() {
		isTimerActive = false;
	}
}
