/*
 * Runs the skin shop. The player browses five bike and five rider skins, buys them with money
 * saved in PlayerPrefs, equips owned ones, and can buy a one-time bike upgrade. Current indexes
 * move around a ring for previewing, while Selected indexes hold the equipped skin. The Show_Color
 * methods compare the two, together with the purchase flags, to choose which button and label
 * appear. Ownership, selection and money are all kept in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Store : MonoBehaviour {

	private int SelectedBike;
	private int SelectedPlayer;
	public Renderer rPlayer, rBike;

	private Colors_Textures CT;
	private int CurrentBike, CurrentPlayer;

	public int PricePlayer, PriceBike;

	public GameObject ButtonBuyBike;
	public GameObject ButtonSelectBike;
	public GameObject ButtonBuyPlayer;
	public GameObject ButtonSelectPlayer;

	public Text T_PriceBike, T_PricePlayer,T_Money;
	public bool resetData;

	public GameObject Prompt;

	public static bool isPlay;

	// For Upgrade
	public Text T_Upgrade;

	void Start () {

		Time.timeScale = 1.0f;

		// When resetData is ticked, this clears purchase flags for skins 1 to 9, both selections
		// and the money; skin 0 is re-granted just below.
		if ( resetData ) {
			for(int i = 1; i < 10; i++ ) {
				PlayerPrefs.SetInt("Bike_Bought_" + i , 0  );
				PlayerPrefs.SetInt("Player_Bought_" + i, 0 );
			}
			PlayerPrefs.SetInt("Selected_Player_Skin", 0 );
			PlayerPrefs.SetInt("Selected_Bike_Skin" , 0 );

			PlayerPrefs.SetInt("CurrentMoney", 0 );
			PlayerPrefs.Save();
		}
		// First Always selected cloth 
		PlayerPrefs.SetInt("Bike_Bought_0", 1 );
		// Skin 0 of each kind is marked owned on every start, so there is always one skin that
		// needs no purchase.
		PlayerPrefs.SetInt("Player_Bought_0", 1 );
		PlayerPrefs.Save();

		// Textures come from a Colors_Textures component on the main camera; its arrays are
		// indexed by skin numbers 0 to 4.
		CT = Camera.main.GetComponent<Colors_Textures>();

		SelectedBike = PlayerPrefs.GetInt("Selected_Bike_Skin",0);
		SelectedPlayer = PlayerPrefs.GetInt("Selected_Player_Skin",0);

		CurrentBike = SelectedBike;
		CurrentPlayer = SelectedPlayer;

		Show_Color_Bike();
		Show_Color_Player();

		// Restores the upgraded label on later visits; OnBikeUpgraded rewrites the same flag.
		if( PlayerPrefs.GetInt("IsBikeUpgraded",0) == 1 ) {
			OnBikeUpgraded();
		}
	}

	void Update () {
		// The balance is read every frame, so the label follows every purchase.
		T_Money.text = "$"+PlayerPrefs.GetInt("CurrentMoney",0).ToString();
	}

	// Bike
	public void OnNext_Bike() {
		CurrentBike ++;
		// Wraps forward after the last skin, e.g. 4 becomes 5 and then 0, matching the five
		// textures.
		if( CurrentBike == 5 ) {
			CurrentBike = 0;
		}
		Show_Color_Bike();
	}

	public void OnPrevious_Bike() {
		CurrentBike --;
		if( CurrentBike < 0 ) {
			CurrentBike = 4;
		}
		Show_Color_Bike();
	}

	/// <summary>
	/// Checks equipped first, then owned, so the equipped skin shows neither button even though it
	/// is also owned.
	/// </summary>
	void Show_Color_Bike() {
		rBike.material.mainTexture = CT.Tex_Bike[CurrentBike];

		// If Already bought
		if( CurrentBike == SelectedBike ) {
			ButtonBuyBike.SetActive(false);
			ButtonSelectBike.SetActive(false);
			T_PriceBike.text = "Selected";
		}else if( PlayerPrefs.GetInt("Bike_Bought_" + CurrentBike , 0 ) == 1 ) {
			ButtonBuyBike.SetActive(false);
			ButtonSelectBike.SetActive(true);
			T_PriceBike.text = "Skin " + CurrentBike.ToString() + " Purchased";
		}else{
			ButtonBuyBike.SetActive(true);
			ButtonSelectBike.SetActive(false);
			T_PriceBike.text = "Buy skin " + CurrentBike.ToString() + " for $" + PriceBike.ToString();
		}
	}

	public void Select_Bike() {
		SelectedBike = CurrentBike;
		PlayerPrefs.SetInt("Selected_Bike_Skin",CurrentBike);
		PlayerPrefs.Save();
		Show_Color_Bike();
	}

	public void Purchase_Bike() {
		// Money is read again when subtracting; e.g. 3000 with a price of 1000 leaves 2000 and
		// marks the previewed skin bought without equipping it.
		if( PlayerPrefs.GetInt("CurrentMoney",0) >= PriceBike ) {
			PlayerPrefs.SetInt( "CurrentMoney" , PlayerPrefs.GetInt("CurrentMoney" , 0 ) - PriceBike );
			PlayerPrefs.SetInt( "Bike_Bought_" + CurrentBike , 1 );
			PlayerPrefs.Save();
			Show_Color_Bike();
		}else{
			Prompt.SetActive(true);
			print ( "Dont Have enough money" );
		}
	}

	// OverAll
	public void OnNext_Player() {
		CurrentPlayer ++;
		if( CurrentPlayer == 5 ) {
			CurrentPlayer = 0;
		}
		Show_Color_Player();
	}

	public void OnPrevious_Player() {
		CurrentPlayer --;
		if( CurrentPlayer < 0 ) {
			CurrentPlayer = 4;
		}
		Show_Color_Player();
	}

	void Show_Color_Player() {
		rPlayer.material.mainTexture = CT.Tex_Player[CurrentPlayer];
		// If Already bought
		if( CurrentPlayer == SelectedPlayer ) {
			ButtonBuyPlayer.SetActive(false);
			ButtonSelectPlayer.SetActive(false);
			T_PricePlayer.text = "Selected";
		}else if( PlayerPrefs.GetInt("Player_Bought_" + CurrentPlayer , 0 ) == 1 ) {
			ButtonBuyPlayer.SetActive(false);
			ButtonSelectPlayer.SetActive(true);
			T_PricePlayer.text = "Skin " + CurrentPlayer.ToString() + " Purchased";
		}else{
			ButtonBuyPlayer.SetActive(true);
			ButtonSelectPlayer.SetActive(false);
			T_PricePlayer.text = "Buy skin " + CurrentPlayer.ToString() + " for $" + PricePlayer.ToString();
		}
	}

	public void Select_Player() {
		SelectedPlayer = CurrentPlayer;
		PlayerPrefs.SetInt("Selected_Player_Skin",CurrentPlayer);
		PlayerPrefs.Save();
		Show_Color_Player();
	}

	public void Purchase_Player() {
		if( PlayerPrefs.GetInt("CurrentMoney",0) >= PricePlayer ) {
			PlayerPrefs.SetInt( "CurrentMoney" , PlayerPrefs.GetInt("CurrentMoney" , 0 ) - PricePlayer );
			PlayerPrefs.SetInt( "Player_Bought_" + CurrentPlayer , 1 );
			PlayerPrefs.Save();
			Show_Color_Player();
		}else{
			Prompt.SetActive(true);
			print ( "Dont Have enough money" );
		}
	}

	// More Games
	public void MoreGamesClick() {
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	// Main Menu
	public void On_MainMenu() {
		isPlay = true;
		// Sets the static isPlay flag before loading scene 1 through Loading_Manager.
		FindObjectOfType<Loading_Manager>().Load_Level(1,0.1f,false);
	}

	// TO Upgrade Bike 
	public void Upgrade_Bike() {
		if( PlayerPrefs.GetInt("IsBikeUpgraded",0) == 0 ) {
			// The upgrade has a fixed price of 2500 and is skipped entirely once IsBikeUpgraded is
			// 1.
			if( PlayerPrefs.GetInt("CurrentMoney",0) >= 2500 ) {
				PlayerPrefs.SetInt( "CurrentMoney" , PlayerPrefs.GetInt("CurrentMoney" , 0 ) - 2500 );
				OnBikeUpgraded();
			}else{
				Prompt.SetActive(true);
			}
		}
	}

	void OnBikeUpgraded() {
		PlayerPrefs.SetInt("IsBikeUpgraded",1);
		PlayerPrefs.Save();

		T_Upgrade.text = "Bike Upgraded";
		// Bike has upgraded already
	}


}
