/*
 * Adds amount, 500 by default, to saved CurrentMoney and saves at once.
 */
using UnityEngine;

public class VideoAd_For_ExtraCredits : MonoBehaviour {

	public int amount = 500;

	public void GiveReward_ExtraCredits () {
		PlayerPrefs.SetInt("CurrentMoney", PlayerPrefs.GetInt("CurrentMoney", 0) + amount);
		PlayerPrefs.Save();
	}
}
