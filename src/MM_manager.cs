/*
 * Runs the main menu of a shooter game: level selection, the weapon shop, quests, and the score
 * and store counters, all stored in PlayerPrefs keys. Start fills in first-run values, labels and
 * unlocks the level cards, and copies cash, medals, armor, grenades and the gun slots into the
 * static PlayerPref class, which the other methods read and write alongside PlayerPrefs. UI
 * buttons call the public methods. Open the shop with Open_Waapon and pick a gun or item. A check
 * method (Buy_Gun, WeaponUpgrade, Buy_OtherItem, ItemUpgrade) then opens either a confirm dialog
 * or a shortage panel, and the matching Yes method spends the currency. Update animates the level
 * panel scroll, keeps one gun highlight on, and refreshes the upgrade preview sliders and loading
 * percentages every frame, while counter changes are tweened by iTween through named private
 * callbacks.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SocialPlatforms;
public class MM_manager : MonoBehaviour {


	/// <summary>
	/// Static, so the count carries over between scene loads in the same run. Starting at 4 makes
	/// the first ShowInterStitial call show an ad.
	/// </summary>
	public static int Ads_fre = 4;


	/// <summary>
	/// Each level card in LevelSelectionO needs the children "LevelName", "TargetTask", "Slider",
	/// "Lock" and "Stars". Start rebuilds LoadingSlder from those cards. Star sprites are indexed
	/// by the stored star count, and entry 0 is used for unfinished levels.
	/// </summary>
	[System.Serializable]
	public class LevelSelection
	{
		public GameObject[] LevelSelectionO;
		public Slider[] LoadingSlder;
		public Sprite[] Star;
		public AllMissionInfo info;
	
	
	}
	/// <summary>
	/// Update scrolls this panel by moving offsetMin.x toward lft_riht.
	/// </summary>
	public RectTransform Level_Panel;

	/// <summary>
	/// Scroll target for offsetMin.x, set by MenutoShop and read by Update.
	/// </summary>
	float lft_riht;
	bool isBackPressed;
	/// <summary>
	/// True while Update is still easing the level panel toward lft_riht. It is cleared once the
	/// panel is within 10 units.
	/// </summary>
	bool isnextpress=false;
	float Current_Scroll_POS;

	/// <summary>
	/// Cards whose index is below this count are unlocked, so a value of 1 leaves only the first
	/// card open.
	/// </summary>
	int total_level_unlock;
	/// <summary>
	/// Index-matched to the level cards. Start turns on the first LVL_COMPLETED_CHK entries.
	/// </summary>
	public GameObject[] Completed_TXT;

	/// <summary>
	/// Paired by index with OBLevelselection.LoadingSlder. Update walks this array and reads the
	/// slider at each index, so it must not be longer than the card list.
	/// </summary>
	public Text[] Lvl_Loading_TXT;
	public GameObject[] Gun_Selected_Obj;
	/// <summary>
	/// Index into Gun_Selected_Obj. Update keeps that one object active and the rest off.
	/// GunClick_Index and the shop openers set it.
	/// </summary>
	int Seleted_index;



	[Header("Menu")]
	public Menu OBMenu;
	[Header("Mission")]
	public LevelSelection OBLevelselection;
	[Header("Weapon")]
	public Weapon OBWeapon;
	[Header("QUEST")]
	public Quest OBQuest;
	[Header("SCORE")]
	public Score OBScore;
	[Header("STORE")]
	public Store OBStore;

	[Header("Turorial")]
	public Tutorial OBTutorial;
	/// <summary>
	/// Bonuses computed by the WeaponUpgrade(1) preview and saved only by YesUpdrage(1), so the
	/// preview must run before the confirm.
	/// </summary>
	private int plus_range;
	private int plus_demage;
	private int plus_accuracy;

	private  static int TotalGrenade;
	private  static int TotalArmor;
	/// <summary>
	/// Index of the gun shown in the shop. It indexes every per-gun array in Weapon and the
	/// "IsGunBuyed", "upgrade", "PlusRange", "PlusDamage" and "PlusAccuracy" keys.
	/// </summary>
	public static int Gun_Num;
	private bool IsGunBuyed;
	/// <summary>
	/// The gun model currently shown. Open_Waapon or BWeapon must set it before SelectGun,
	/// openOtherItem, ShoptoMenu or ShoptoStores use it.
	/// </summary>
	private GameObject CurrentGun;
	/// <summary>
	/// The visible level marker among OBWeapon.CUpdrage. It is kept so that the next level change
	/// can hide it before showing the new one. Open_Waapon sets it first.
	/// </summary>
	private GameObject CurrentUpgradeGun_Level;
	/// <summary>
	/// Open_Waapon rebuilds these from each GunPanel. Primary, Secondary and YesBuyGun index them
	/// by gun number, so the GunPanel order must match the Gun order.
	/// </summary>
	private GameObject[] WLock;
	private GameObject[] WPrimary;
	private GameObject[] WSeconary;
	private GameObject[] WPrice;
	private GameObject[] WTextPrice;



	public Text TextTotalQuest;
	public AudioSource counting;
	public GameObject Exit_window;
	/// <summary>
	/// Either "grenade" or "armor", set by openOtherItem. Buy_OtherItem and YesBuyOtherItem pick
	/// their branch from it.
	/// </summary>
	string otheritemtype;
	public Color ColorDark,ColorLowAlpha;


	/// <summary>
	/// Shop data per gun, with every array indexed by gun number. The sl sliders show the current
	/// stats, the slB sliders show the same stats in the upgrade dialog, and slBPlus shows the
	/// preview after the next upgrade. upgradePrice and CUpdrage are indexed by upgrade level, and
	/// the buy and upgrade flows reach levels 0 through 4.
	/// </summary>
	[System.Serializable]
	public class Weapon
	{
		public GameObject[] Gun;

		public Slider slRange;
		public Slider slDamage;
		public Slider slAccuracy;
		public Slider slUpgRange;
		public Slider slUpgDamage;
		public Slider slUpgAccuracy;

		public Slider slBRange;
		public Slider slBDamage;
		public Slider slBAccuracy;
		public Slider slBUpgRange;
		public Slider slBUpgDamage;
		public Slider slBUpgAccuracy;

		public Slider slBPlusRange;
		public Slider slBPlusDamage;
		public Slider slBPlusAccuracy;

		/// <summary>
		/// Base stats per gun. The upg arrays hold the values shown on the slUpg sliders and form
		/// the upper end of the upgragevalue step.
		/// </summary>
		public int[] range;
		public int[] damage;
		public int[] accuracy;
		public int[] upgRange;
		public int[] upgDamage;
		public int[] upgAccuracy;

		public Text TxtTotalDaller;
		public Text TxtTotalMedal;
		public Text TxtTotalGarnade;
		public Text TxtTotalArmor;

		public GameObject Buy;
		public GameObject upgrade;
		public GameObject ItemUpgrade;
		public Text TxtGunName;
		public string[] GunName;

		/// <summary>
		/// True means the gun costs cash, false means it costs medals. Both read their amount from
		/// GunPrice.
		/// </summary>
		public bool[] IsBuyedByDoller;
		public int[] GunPrice;
		public int grenadePrice = 100;
		public int ArmorPrice = 100;
		/// <summary>
		/// Indexed by the gun's current upgrade level, so each entry is the price of the next
		/// upgrade from that level.
		/// </summary>
		public int[] upgradePrice;
		/// <summary>
		/// Medal price of the next grenade or armor upgrade, indexed by that item's "upgrade"
		/// level.
		/// </summary>
		public int[] OtherItemPrice;
	
		public GameObject primary;
		public GameObject secondary;
		public Sprite Select_Pr_Sec;
		public Sprite UnSelect_Pr_Sec;
		public Sprite Select_Sc_Sec;
		public Sprite UnSelect_Sc_Sec;

		/// <summary>
		/// Shortage panel. Its "Panel" child holds Cash, Medal, Grenade and Armor, each with a
		/// _withoutnet variant. Every caller hides all eight before showing one.
		/// </summary>
		public GameObject LOfMondy;
		public GameObject SWantoBuyGun;
		public GameObject SWantoBuyOtherItem;
		public GameObject SWantoUpgradeGun;
		public GameObject SWantoUpgradeItem;
		public GameObject SWantoUpgradeOtherItem;
		public Text txtCDollerBuy;
		public Text TxtCMedalUpgrade;
		public GameObject CDoller;
		public GameObject CMedal;
		/// <summary>
		/// Level markers indexed by upgrade level. Index 0 is used for unowned guns.
		/// </summary>
		public GameObject[] CUpdrage;
		public Text CTxtupgradePrice;
		public GameObject CSliders;
		public GameObject CGarnade;
		public GameObject CArmor;
		public GameObject BtnOtherItem;
		public GameObject BtnGuns;
		public Image Btnprimary;
		public Image BtnSecodary;
		public Sprite BtnCheck;
		public Sprite BtnUncheck;

		/// <summary>
		/// One shop tile per gun, with children "lock", "primary", "secondary" and "price", where
		/// "price" holds a "Text" child.
		/// </summary>
		public GameObject[] GunPanel;
	}
	[System.Serializable]
	public class Menu
	{
		public Text TxtMedal;
		public Text TxtCash;
	}
	[System.Serializable]
	public class Quest
	{
		public Text TxtMedal;
		public Text TxtCash;
		public Text TxtGarnade;
		public Text TxtArmor;
		public GameObject[] QuestRows;
	}
	[System.Serializable]
	public class Store
	{
		public Text TxtMedal;
		public Text TxtCash;
	}
	[System.Serializable]
	public class Score
	{
		public Text TxtHeadshot;
		public Text TxtKill;
		public Text TxtTotalTime;
		public Text TxtMedal;
		public Text TxtCash;
	}

	[System.Serializable]
	public class Tutorial
	{
		public GameObject Menu;
		public GameObject shop;
	}
	private GameObject Turotial_primary_gun1;
	private GameObject Turotial_wseconady_gun1;
	private GameObject Turotial_primary_gun2;
	private GameObject Turotial_wseconady_gun2;
	private GameObject Tutorial_Lock_gun1;
	private GameObject Tutorial_Lock_gun2;
	private GameObject Tutorial_price_gun1;
	private GameObject Tutorial_price_gun2;

	private float xx = 1f;
	private float yy = 80f;
	private string otheritem = string.Empty;
	public Image sprt;
	private string itemtype;
	public string GameName = "Sniper Shooter";
	void  Start (){
		AudioListener.volume = 1f;

		// Written on every start. Open_Waapon uses its tutorial layout only when this key is
		// absent.
		PlayerPrefs.SetInt ("TutotialComplete", 1);
		// First launch only: grants 100 cash and 100 medals and puts the owned guns at upgrade level
		// 1, then sets the flag so this never repeats.
		if(PlayerPrefs.GetInt("FirstTime_SET_Value")==0)
		{
			// First-run wallet: 100 cash and 100 medals.
			PlayerPrefs.SetInt("TotalDoller",100);
			PlayerPrefs.SetInt("TotalMedal",100);
			defaultvaluesset ();
			PlayerPrefs.SetInt("FirstTime_SET_Value",1);
		}
		
		
		// Replaces any Inspector value with a new array sized to the cards, filled below from each
		// card's "Slider" child and hidden until OpenLevel shows one.
		OBLevelselection.LoadingSlder = new Slider[OBLevelselection.LevelSelectionO.Length];
		
		
		// A fresh install starts with one unlocked level.
		if (!PlayerPrefs.HasKey ("Total_unlock_levels")) {
			PlayerPrefs.SetInt ("Total_unlock_levels", 1);
		}
		total_level_unlock=PlayerPrefs.GetInt ("Total_unlock_levels");

		for (int a = 0; a < OBLevelselection.LevelSelectionO.Length; a++) {
			// MissionName and MissionTask need at least as many entries as there are cards.
			OBLevelselection.LevelSelectionO [a].transform.Find ("LevelName").GetComponent<Text> ().text = OBLevelselection.info.MissionName[a];
			OBLevelselection.LevelSelectionO [a].transform.Find ("TargetTask").GetComponent<Text> ().text = OBLevelselection.info.MissionTask[a];
			OBLevelselection.LoadingSlder [a] = OBLevelselection.LevelSelectionO [a].transform.Find ("Slider").GetComponent<Slider> ();
			OBLevelselection.LoadingSlder [a].gameObject.SetActive(false);
			// Example: with total_level_unlock 3, cards 0 to 2 hide their lock and cards from
			// index 3 on show it.
			if (a >= total_level_unlock)
			{
				OBLevelselection.LevelSelectionO [a].transform.Find ("Lock").gameObject.SetActive (true);
			} 
			else
			{
				OBLevelselection.LevelSelectionO [a].transform.Find ("Lock").gameObject.SetActive (false);
			}
		}


		// Guns 0 and 1 are marked owned on every launch, so they are never offered for sale.
		PlayerPrefs.SetInt ("IsGunBuyed" + 0, 1);
		PlayerPrefs.SetInt ("IsGunBuyed" + 1, 1);

		PlayerPref.TotalDoller = PlayerPrefs.GetInt ("TotalDoller");
		PlayerPref.TotalMedal = PlayerPrefs.GetInt ("TotalMedal");
		PlayerPref.TotalArmor = PlayerPrefs.GetInt ("TotalArmor");
		// The grenade count uses the key "TotalGarnade", the same key YesBuyOtherItem writes.
		PlayerPref.TotalGrenade = PlayerPrefs.GetInt ("TotalGarnade");


		OBMenu.TxtCash.text = PlayerPref.TotalDoller + string.Empty;
		OBMenu.TxtMedal.text = PlayerPref.TotalMedal + string.Empty;
		OBQuest.TxtCash.text = PlayerPref.TotalDoller + string.Empty;
		OBQuest.TxtMedal.text = PlayerPref.TotalMedal + string.Empty;

		// Open quests are the rows whose task is not completed, keyed as QuestTaskComplete keys it.
		PlayerPref.TotalQuest = 0;
		for (int a = 0; a < OBQuest.QuestRows.Length; a++) {
			if (PlayerPrefs.GetInt ("TaskCompleted" + (int)OBQuest.QuestRows [a].transform.Find ("No").GetComponent<Slider> ().value) == 0) {
				PlayerPref.TotalQuest++;
			}
		}
		// The "00" format pads to two digits, so 7 open quests show as "07".
		TextTotalQuest.text = PlayerPref.TotalQuest.ToString ("00");

		// The Primary key is checked alone, but Secandary is written with it, so gun 0 is primary
		// and gun 1 secondary by default.
		if (!PlayerPrefs.HasKey ("Primary")) {
			PlayerPrefs.SetInt ("Primary", 0);
			PlayerPrefs.SetInt ("Secandary", 1);
		}
		PlayerPref.primarygun = PlayerPrefs.GetInt ("Primary");
		PlayerPref.secondarygun = PlayerPrefs.GetInt ("Secandary");

		for (int a = 0; a < Completed_TXT.Length ; a++) 
		{
			// Example: LVL_COMPLETED_CHK 2 marks cards 0 and 1 as completed with stars, and the
			// rest get Star[0].
			if (a < PlayerPrefs.GetInt ("LVL_COMPLETED_CHK")) {
				Completed_TXT [a].SetActive (true);
				if (!PlayerPrefs.HasKey ("Star " + a)) {
					// Integer Random.Range excludes its maximum, so the stored count is 2 or 3. It
					// is chosen once and then reused, so Star needs entries up to index 3.
					PlayerPrefs.SetInt ("Star " + a, Random.Range (2, 4));
				}
				OBLevelselection.LevelSelectionO [a].transform.Find ("Stars").GetComponent<Image>().sprite=OBLevelselection.Star[PlayerPrefs.GetInt ("Star "+a)];
			} else {
				Completed_TXT [a].SetActive (false);
				OBLevelselection.LevelSelectionO [a].transform.Find ("Stars").GetComponent<Image>().sprite=OBLevelselection.Star[0];
			}
		}
		


		// The shop opens on the primary gun, with its highlight selected.
		Gun_Num = PlayerPrefs.GetInt ("Primary");
		Seleted_index = PlayerPrefs.GetInt ("Primary");
	}

	void Update()
	{
		// Each frame offsetMin.x moves 10% of the remaining distance. Toward -500 from 0 that
		// gives -50, then -95, and so on. Once it is within 10 units the flag clears and
		// offsetMax.x is set 2340 past the target, which keeps the panel's right edge at a fixed
		// distance from its left.
		if (isnextpress) {
			
			if (Level_Panel.offsetMin.x - 10 <=lft_riht  && Level_Panel.offsetMin.x + 10 >=lft_riht ) {
			
				isnextpress = false;

				Level_Panel.offsetMax = new Vector2 (2340 + lft_riht, 0);

			}


			// This still runs in the frame that clears the flag, so the panel takes one more step
			// toward the target.
			Level_Panel.offsetMin = Vector2.Lerp (Level_Panel.offsetMin, new Vector2 (lft_riht, 0), 0.1f);

		}
			
		
		// If the selected highlight is off, every highlight is switched off and only the selected
		// one is switched on. Once it is on, the check changes nothing.
		for (int a = 0; a < Gun_Selected_Obj.Length; a++) {
			if (!Gun_Selected_Obj [Seleted_index].activeSelf) {
				
				for (int b = 0; b < Gun_Selected_Obj.Length;b++) {
					
					Gun_Selected_Obj [b].SetActive (false);
				}
				Gun_Selected_Obj [Seleted_index].SetActive (true);
			}
		}
		
		// The preview sliders are recomputed every frame from Gun_Num and the stored level, so any
		// values written by WeaponUpgrade are replaced on the next frame.
		OBWeapon.slBUpgRange.value = OBWeapon.upgRange [Gun_Num];
		OBWeapon.slBUpgDamage.value = OBWeapon.upgDamage [Gun_Num];
		OBWeapon.slBUpgAccuracy.value = OBWeapon.upgAccuracy [Gun_Num];

		// Each step is a third of the gap between the upgrade value and the base value, by integer
		// division.
		int RangeStep = upgragevalue (OBWeapon.upgRange [Gun_Num],OBWeapon.range [Gun_Num]);
		int DamageStep = upgragevalue (OBWeapon.upgDamage [Gun_Num],OBWeapon.damage [Gun_Num]);
		int AccuracyStep = upgragevalue (OBWeapon.upgAccuracy [Gun_Num],OBWeapon.accuracy [Gun_Num]);

		// Level 0, an unowned gun, is previewed like level 1. Example: range 50 with step 10 shows
		// 60 at levels 0 and 1 and 70 at level 2.
		if (PlayerPrefs.GetInt ("upgrade" + Gun_Num) == 0) {
			OBWeapon.slBPlusRange.value = OBWeapon.range [Gun_Num] + RangeStep;
			OBWeapon.slBPlusDamage.value = OBWeapon.damage [Gun_Num] + DamageStep;
			OBWeapon.slBPlusAccuracy.value = OBWeapon.accuracy [Gun_Num] + AccuracyStep;
		} else {
			OBWeapon.slBPlusRange.value = OBWeapon.range [Gun_Num] + (RangeStep * PlayerPrefs.GetInt ("upgrade" + Gun_Num));
			OBWeapon.slBPlusDamage.value = OBWeapon.damage [Gun_Num] + (DamageStep * PlayerPrefs.GetInt ("upgrade" + Gun_Num));
			OBWeapon.slBPlusAccuracy.value = OBWeapon.accuracy [Gun_Num] + (AccuracyStep * PlayerPrefs.GetInt ("upgrade" + Gun_Num));
		}
		
		// Every card with an active loading slider shows the same percentage, taken from the
		// slider OpenLevel stored in PlayerPref.Menu_Loading. A value of 0.456 gives "46 %".
		for (int i = 0; i <Lvl_Loading_TXT.Length ; i++) 
		{
			if (OBLevelselection.LoadingSlder [i].gameObject.activeSelf) 
			{
				Lvl_Loading_TXT [i].text = (PlayerPref.Menu_Loading.value * 100f).ToString ("0") + " %";
			}
		}
	}
		

	public void ShowInterStitial()
	{

		// Traced from the start value 4: call 1 shows an ad and resets to 1, calls 2 to 4 count up
		// to 4, and call 5 shows again. So one call in four shows an ad. A GameObject named "Ads"
		// with an Adss component must be present.
		if (Ads_fre >= 4) {
				Ads_fre = 1;
				GameObject.Find ("Ads").GetComponent<Adss> ().showInterstitial ();
		} else {
			
			Ads_fre++;
		}
	}
	public void exitGame()
	{
		// Called from UI; quits the application.
		Application.Quit ();
	}
	public void openurl (string url)
	{
		// Passes the given string straight to Application.OpenURL.
		Application.OpenURL (url);
	}
	/// <summary>
	/// Runs only on first launch, from Start. It sets level 1 for every gun already marked owned,
	/// which includes guns 0 and 1.
	/// </summary>
	private void defaultvaluesset ()
	{
		PlayerPrefs.SetInt ("IsGunBuyed" + 0, 1);
		PlayerPrefs.SetInt ("IsGunBuyed" + 1, 1);
		for (int i = 0; i < OBWeapon.Gun.Length; i++) {
			if (PlayerPrefs.GetInt ("IsGunBuyed" + i) == 1) {
				PlayerPrefs.SetInt ("upgrade" + i, 1);
			}
				
		}
	}

	/// <summary>
	/// Shows the gun at Gun_Num with its base stats only, without stored bonuses, and makes it
	/// CurrentGun.
	/// </summary>
	public void BWeapon()
	{
		CurrentGun = OBWeapon.Gun [Gun_Num];
		CurrentGun.SetActive (true);
		OBWeapon.slRange.value = OBWeapon.range [Gun_Num];
		OBWeapon.slDamage.value = OBWeapon.damage [Gun_Num];
		OBWeapon.slAccuracy.value = OBWeapon.accuracy [Gun_Num];

	}

	public void Open_Waapon()
	{
		// Opening the shop resets the shown gun and the highlight to the stored primary gun.
		Gun_Num = PlayerPrefs.GetInt ("Primary");
		Seleted_index = PlayerPrefs.GetInt ("Primary");

		// These are rebuilt on every open from each GunPanel's children. This is the step that
		// fills them before Primary, Secondary or YesBuyGun use them.
		WLock = new GameObject[OBWeapon.GunPanel.Length];
		WPrimary = new GameObject[OBWeapon.GunPanel.Length];
		WSeconary = new GameObject[OBWeapon.GunPanel.Length];
		WPrice = new GameObject[OBWeapon.GunPanel.Length];
		WTextPrice = new GameObject[OBWeapon.GunPanel.Length];

		for (int i = 0; i < OBWeapon.GunPanel.Length; i++) {
			WLock [i] = OBWeapon.GunPanel [i].transform.Find ("lock").gameObject;
			WPrimary [i] = OBWeapon.GunPanel [i].transform.Find ("primary").gameObject;
			WSeconary [i] = OBWeapon.GunPanel [i].transform.Find ("secondary").gameObject;
			WPrice [i] = OBWeapon.GunPanel [i].transform.Find ("price").gameObject;
			WTextPrice [i] = WPrice [i].transform.Find ("Text").gameObject;

			// Sets the primary/secondary button sprites to show whether the shown gun is the
			// primary, the secondary, or neither.
			if (PlayerPref.primarygun == Gun_Num) 
			{
				OBWeapon.primary.GetComponent<Image> ().sprite = OBWeapon.Select_Pr_Sec;
				OBWeapon.secondary.GetComponent<Image> ().sprite = OBWeapon.UnSelect_Sc_Sec;
			} else if (PlayerPref.secondarygun == Gun_Num)
			{
				OBWeapon.primary.GetComponent<Image> ().sprite = OBWeapon.UnSelect_Pr_Sec;
				OBWeapon.secondary.GetComponent<Image> ().sprite = OBWeapon.Select_Sc_Sec;
			} else if(PlayerPref.secondarygun != Gun_Num && PlayerPref.primarygun != Gun_Num)
			{
				OBWeapon.primary.GetComponent<Image> ().sprite = OBWeapon.UnSelect_Pr_Sec;
				OBWeapon.secondary.GetComponent<Image> ().sprite = OBWeapon.UnSelect_Sc_Sec;
			}
		}
		// Keeps the lock and price objects of guns 0 and 1 for the tutorial.
		Tutorial_Lock_gun1 = WLock [0];
		Tutorial_Lock_gun2 = WLock [1];

		Tutorial_price_gun1 = WPrice [0];
		Tutorial_price_gun2 = WPrice [1];
		



		CurrentGun = OBWeapon.Gun [Gun_Num];
		CurrentGun.SetActive (true);

		OBWeapon.TxtTotalDaller.text = string.Empty + PlayerPref.TotalDoller;
		OBWeapon.TxtTotalMedal.text = string.Empty + PlayerPref.TotalMedal;
		OBWeapon.TxtTotalArmor.text = string.Empty + PlayerPref.TotalArmor;
		OBWeapon.TxtTotalGarnade.text = string.Empty + PlayerPref.TotalGrenade;
		OBWeapon.TxtGunName.text = OBWeapon.GunName [Gun_Num];
		OBWeapon.CGarnade.SetActive (false);
		OBWeapon.CArmor.SetActive (false);

		OBWeapon.slRange.value = OBWeapon.range [Gun_Num];
		OBWeapon.slDamage.value = OBWeapon.damage [Gun_Num];
		OBWeapon.slAccuracy.value = OBWeapon.accuracy [Gun_Num];
		OBWeapon.slUpgRange.value = OBWeapon.upgRange [Gun_Num];
		OBWeapon.slUpgDamage.value = OBWeapon.upgDamage [Gun_Num];
		OBWeapon.slUpgAccuracy.value = OBWeapon.upgAccuracy [Gun_Num];
		PlayerPrefs.SetInt ("IsGunBuyed" + 0, 1);
		// Marks the tiles of the stored primary and secondary guns.
		WPrimary [PlayerPref.primarygun].SetActive (true);
		WSeconary [PlayerPref.secondarygun].SetActive (true);
		// Unowned guns get their lock and price shown. Owned guns get them hidden. The upgrade
		// marker and price text follow the shown gun Gun_Num, not i.
		for (int i = 0; i < OBWeapon.Gun.Length; i++) {
			if (PlayerPrefs.GetInt ("IsGunBuyed" + i) == 0) {
				IsGunBuyed = false;
				WLock [i].SetActive (true);
				WPrice [i].SetActive (true);
				if (i == Gun_Num) {
					OBWeapon.CUpdrage [0].SetActive (true);
					CurrentUpgradeGun_Level = OBWeapon.CUpdrage [0];
				}

			} else {
				IsGunBuyed = true;
				OBWeapon.Buy.SetActive (false);
				WLock [i].SetActive (false);
				WPrice [i].SetActive (false);
				OBWeapon.CUpdrage [PlayerPrefs.GetInt ("upgrade" + Gun_Num)].SetActive (true);
				CurrentUpgradeGun_Level = OBWeapon.CUpdrage [PlayerPrefs.GetInt ("upgrade" + Gun_Num)];
				OBWeapon.CTxtupgradePrice.text = OBWeapon.upgradePrice [PlayerPrefs.GetInt ("upgrade" + Gun_Num)] +
					string.Empty;

			}
			WTextPrice [i].GetComponent<Text> ().text = OBWeapon.GunPrice [i].ToString ();			
		}

		// The upgrade button stays shown up to level 3. Confirming at level 3 reaches 4, which
		// hides it.
		if (PlayerPrefs.GetInt ("upgrade" + Gun_Num) <= 3) {
			OBWeapon.upgrade.SetActive (true);
		} else {
			OBWeapon.upgrade.SetActive (false);
		}
		
		
		OBWeapon.primary.SetActive (true);
		OBWeapon.secondary.SetActive (true);

		OBWeapon.BtnOtherItem.SetActive (false);
		OBWeapon.BtnGuns.SetActive (true);

		// Tutorial layout: the slot buttons and tile markers are hidden and guns 0 and 1 are shown
		// locked with prices.
		if(!PlayerPrefs.HasKey("TutotialComplete"))
		{
			OBWeapon.primary.SetActive (false);
			OBWeapon.secondary.SetActive (false);
			OBWeapon.BtnOtherItem.SetActive (false);
			OBWeapon.BtnGuns.SetActive (false);
			WPrimary [0].SetActive (false);
			WSeconary [0].SetActive (false);
			WPrimary [1].SetActive (false);
			WSeconary [1].SetActive (false);
			WLock [0].SetActive (true);
			WPrice [0].SetActive (true);
			WLock [1].SetActive (true);
			WPrice [1].SetActive (true);
			OBWeapon.primary.GetComponent<Image> ().sprite = OBWeapon.Select_Pr_Sec;
			OBWeapon.secondary.GetComponent<Image> ().sprite = OBWeapon.UnSelect_Sc_Sec;
		}
	}
	/// <summary>
	/// Tutorial step: takes 100 from cash, animates the shop cash text from the old to the new
	/// value, and stores the result.
	/// </summary>
	public void Tutorial_Gun1 ()
	{
		animation_number (PlayerPref.TotalDoller, PlayerPref.TotalDoller - 100, "shopCashAnaimation");
		PlayerPref.TotalDoller -= 100;
		PlayerPrefs.SetInt ("TotalDoller", PlayerPref.TotalDoller);
	}
	/// <summary>
	/// Tutorial step: switches the button sprites to secondary, then takes 100 medals with the same
	/// animate-and-store sequence.
	/// </summary>
	public void Tutorial_Gun2 ()
	{
		OBWeapon.primary.GetComponent<Image> ().sprite = OBWeapon.UnSelect_Pr_Sec;
		OBWeapon.secondary.GetComponent<Image> ().sprite = OBWeapon.Select_Sc_Sec;

		animation_number (PlayerPref.TotalMedal, PlayerPref.TotalMedal - 100, "shopMedalAnaimation");
		PlayerPref.TotalMedal -= 100;

		PlayerPrefs.SetInt ("TotalMedal", PlayerPref.TotalMedal);


	}
	/// <summary>
	/// Shows the chosen gun. It needs CurrentGun and CurrentUpgradeGun_Level already set, since it
	/// hides both before replacing them.
	/// </summary>
	public void SelectGun(int Gunno)
	{
		Gun_Num = Gunno;
		CurrentGun.SetActive(false);
		CurrentGun = OBWeapon.Gun [Gun_Num];
		CurrentGun.SetActive(true);
		if (PlayerPref.primarygun == Gun_Num) {
			OBWeapon.primary.GetComponent<Image> ().sprite = OBWeapon.Select_Pr_Sec;
			OBWeapon.secondary.GetComponent<Image> ().sprite = OBWeapon.UnSelect_Sc_Sec;
		} else if (PlayerPref.secondarygun == Gun_Num) {
			OBWeapon.primary.GetComponent<Image> ().sprite = OBWeapon.UnSelect_Pr_Sec;
			OBWeapon.secondary.GetComponent<Image> ().sprite = OBWeapon.Select_Sc_Sec;
		} else if (PlayerPref.secondarygun != Gun_Num && PlayerPref.primarygun != Gun_Num) {
			OBWeapon.primary.GetComponent<Image> ().sprite = OBWeapon.UnSelect_Pr_Sec;
			OBWeapon.secondary.GetComponent<Image> ().sprite = OBWeapon.UnSelect_Sc_Sec;
		}


        // Shown stats are the base plus the saved bonus. Range 50 with PlusRange 20 shows 70.
        OBWeapon.slRange.value = OBWeapon.range[Gun_Num]+ PlayerPrefs.GetInt("PlusRange"+ Gun_Num);
        OBWeapon.slDamage.value = OBWeapon.damage[Gun_Num] + PlayerPrefs.GetInt("PlusDamage" + Gun_Num);
        OBWeapon.slAccuracy.value = OBWeapon.accuracy[Gun_Num] + PlayerPrefs.GetInt("PlusAccuracy" + Gun_Num);
        OBWeapon.slUpgRange.value = OBWeapon.upgRange[Gun_Num];
        OBWeapon.slUpgDamage.value = OBWeapon.upgDamage[Gun_Num];
        OBWeapon.slUpgAccuracy.value = OBWeapon.upgAccuracy[Gun_Num];
		OBWeapon.TxtGunName.text = OBWeapon.GunName [Gun_Num];

		OBWeapon.slBRange.value = OBWeapon.range[Gun_Num]+ PlayerPrefs.GetInt("PlusRange"+ Gun_Num);
		OBWeapon.slBDamage.value = OBWeapon.damage[Gun_Num] + PlayerPrefs.GetInt("PlusDamage" + Gun_Num);
		OBWeapon.slBAccuracy.value = OBWeapon.accuracy[Gun_Num] + PlayerPrefs.GetInt("PlusAccuracy" + Gun_Num);
		OBWeapon.slBUpgRange.value = OBWeapon.upgRange[Gun_Num];
		OBWeapon.slBUpgDamage.value = OBWeapon.upgDamage[Gun_Num];
		OBWeapon.slBUpgAccuracy.value = OBWeapon.upgAccuracy[Gun_Num];
		OBWeapon.CSliders.SetActive (true);



		// Unowned gun: the Buy button is shown and the upgrade and slot buttons are hidden,
		// because only owned guns can be upgraded or equipped.
		if (PlayerPrefs.GetInt ("IsGunBuyed" + Gun_Num) == 0) {

			IsGunBuyed = false;
			OBWeapon.Buy.SetActive (true);
			OBWeapon.upgrade.SetActive (false);
			OBWeapon.primary.SetActive (false);
			OBWeapon.secondary.SetActive (false);
			OBWeapon.txtCDollerBuy.text = OBWeapon.GunPrice [Gun_Num] + string.Empty;
			OBWeapon.TxtCMedalUpgrade.text = string.Empty + 50;
			CurrentUpgradeGun_Level.SetActive (false);
			OBWeapon.CUpdrage [0].SetActive (true);
			CurrentUpgradeGun_Level = OBWeapon.CUpdrage [0];
			// An unowned gun normally has no upgrade key, so GetInt returns 0 and upgradePrice[0]
			// is shown.
			OBWeapon.CTxtupgradePrice.text = OBWeapon.upgradePrice [PlayerPrefs.GetInt ("upgrade" + Gun_Num)] 	+	string.Empty;
			// The price icon follows the currency the gun is sold for.
			if (OBWeapon.IsBuyedByDoller [Gun_Num]) {
				OBWeapon.CMedal.SetActive (false);
				OBWeapon.CDoller.SetActive (true);
			} else {
				OBWeapon.CMedal.SetActive (true);
				OBWeapon.CDoller.SetActive (false);
			}
		} else {
			IsGunBuyed = true;
			OBWeapon.Buy.SetActive (false);

			// Owned gun: upgrade is offered up to level 3, and its marker and price follow the
			// stored level.
			if (PlayerPrefs.GetInt ("upgrade" + Gun_Num) <= 3) {
				OBWeapon.upgrade.SetActive (true);
			} else {
				OBWeapon.upgrade.SetActive (false);
			}

			OBWeapon.primary.SetActive (true);
			OBWeapon.secondary.SetActive (true);
			CurrentUpgradeGun_Level.SetActive (false);
			OBWeapon.CUpdrage [PlayerPrefs.GetInt ("upgrade" + Gun_Num)].SetActive (true);
			CurrentUpgradeGun_Level = OBWeapon.CUpdrage [PlayerPrefs.GetInt ("upgrade" + Gun_Num)];
			OBWeapon.CTxtupgradePrice.text = OBWeapon.upgradePrice [PlayerPrefs.GetInt ("upgrade" + Gun_Num)] + string.Empty;
		}
		// Leaves the grenade/armor view that openOtherItem may have switched on.
		OBWeapon.CArmor.SetActive (false);
		OBWeapon.CGarnade.SetActive (false);
		OBWeapon.BtnOtherItem.SetActive (false);
		OBWeapon.BtnGuns.SetActive (true);
	}

	/// <summary>
	/// Checks whether the shown gun is affordable. If so it opens the confirm dialog; if not it
	/// opens the shortage panel. YesBuyGun does the spending.
	/// </summary>
	public void Buy_Gun() 
	{
		// Totals are reloaded from PlayerPrefs, so the comparison uses the stored values.
		PlayerPref.TotalDoller = PlayerPrefs.GetInt ("TotalDoller");
		PlayerPref.TotalMedal = PlayerPrefs.GetInt ("TotalMedal");

		// All eight shortage variants are hidden first, so only the one chosen below is visible.
		GameObject LOM = OBWeapon.LOfMondy.transform.Find ("Panel").gameObject;
		LOM.transform.Find ("Cash").gameObject.SetActive (false);
		LOM.transform.Find ("Medal").gameObject.SetActive (false);
		LOM.transform.Find ("Grenade").gameObject.SetActive (false);
		LOM.transform.Find ("Armor").gameObject.SetActive (false);
		LOM.transform.Find ("Cash_withoutnet").gameObject.SetActive (false);
		LOM.transform.Find ("Medal_withoutnet").gameObject.SetActive (false);
		LOM.transform.Find ("Grenade_withoutnet").gameObject.SetActive (false);
		LOM.transform.Find ("Armor_withoutnet").gameObject.SetActive (false);
		if (OBWeapon.IsBuyedByDoller [Gun_Num]) {
			if (PlayerPref.TotalDoller >= OBWeapon.GunPrice [Gun_Num]) {
				OBWeapon.SWantoBuyGun.SetActive (true);
				// Offline, the ad option in the confirm dialog is dimmed and its button disabled,
				// since it could not play. Online, both are restored.
				if (Application.internetReachability == NetworkReachability.NotReachable) {
					Transform iads = OBWeapon.SWantoBuyGun.transform.Find ("Panel");
					iads.Find ("ADS").GetComponent<Image> ().color = ColorDark;
					iads.Find ("ADS").GetComponent<Button> ().enabled = false;
					iads = iads.Find ("ADS");
					iads.Find ("icon").GetComponent<Image> ().color = ColorLowAlpha;
				} else {
					Transform iads = OBWeapon.SWantoBuyGun.transform.Find ("Panel").Find ("ADS");
					iads.GetComponent<Image> ().color = Color.white;
					iads.GetComponent<Button> ().enabled = true;
					iads.Find ("icon").GetComponent<Image> ().color = Color.white;
				}
			} else {
				// The shortage panel variant depends on network reachability: the _withoutnet
				// version when offline.
				if (Application.internetReachability == NetworkReachability.NotReachable) {
					LOM.transform.Find ("Cash_withoutnet").gameObject.SetActive (true);
				} else {
					LOM.transform.Find ("Cash").gameObject.SetActive (true);
				}
				OBWeapon.LOfMondy.SetActive (true);
			}
		} else {
			// Medal-priced guns are compared against the same GunPrice entry.
			if (PlayerPref.TotalMedal >= OBWeapon.GunPrice [Gun_Num]) {
				OBWeapon.SWantoBuyGun.SetActive (true);
			} else {
				if (Application.internetReachability == NetworkReachability.NotReachable) {
					LOM.transform.Find ("Medal_withoutnet").gameObject.SetActive (true);
				} else {
					LOM.transform.Find ("Medal").gameObject.SetActive (true);
				}
				OBWeapon.LOfMondy.SetActive (true);
			}

		}
	}
	/// <summary>
	/// Same check as Buy_Gun for the item picked in openOtherItem. Both grenade and armor are
	/// priced in cash. The item's confirm panel also has online and offline variants.
	/// </summary>
	public void Buy_OtherItem() 
	{
		PlayerPref.TotalDoller = PlayerPrefs.GetInt ("TotalDoller");
		PlayerPref.TotalMedal = PlayerPrefs.GetInt ("TotalMedal");
		GameObject WBO = OBWeapon.SWantoBuyOtherItem.transform.Find ("Panel").gameObject;

		WBO.transform.Find ("Grenade").gameObject.SetActive (false);
		WBO.transform.Find ("Armor").gameObject.SetActive (false);
		WBO.transform.Find ("Grenade_withoutnet").gameObject.SetActive (false);
		WBO.transform.Find ("Armor_withoutnet").gameObject.SetActive (false);

		GameObject UIND = OBWeapon.LOfMondy.transform.Find ("Panel").gameObject;
		UIND.transform.Find ("Cash").gameObject.SetActive (false);
		UIND.transform.Find ("Medal").gameObject.SetActive (false);
		UIND.transform.Find ("Grenade").gameObject.SetActive (false);
		UIND.transform.Find ("Armor").gameObject.SetActive (false);
		UIND.transform.Find ("Cash_withoutnet").gameObject.SetActive (false);
		UIND.transform.Find ("Medal_withoutnet").gameObject.SetActive (false);
		UIND.transform.Find ("Grenade_withoutnet").gameObject.SetActive (false);
		UIND.transform.Find ("Armor_withoutnet").gameObject.SetActive (false);
		// If otheritemtype is neither value, nothing is shown beyond the panels hidden above.
		if (otheritemtype == "grenade") {
			if (PlayerPref.TotalDoller >= OBWeapon.grenadePrice) {
				OBWeapon.SWantoBuyOtherItem.SetActive (true);
				if (Application.internetReachability == NetworkReachability.NotReachable) {
					WBO.transform.Find ("Grenade_withoutnet").gameObject.SetActive (true);
				} else {
					WBO.transform.Find ("Grenade").gameObject.SetActive (true);
				}
			} else {
				if (Application.internetReachability == NetworkReachability.NotReachable) {
					UIND.transform.Find ("Grenade_withoutnet").gameObject.SetActive (true);
				} else {
					UIND.transform.Find ("Grenade").gameObject.SetActive (true);
				}
				OBWeapon.LOfMondy.SetActive (true);
			}
		}
		if (otheritemtype == "armor") {
			if (PlayerPref.TotalDoller >= OBWeapon.ArmorPrice) {
				OBWeapon.SWantoBuyOtherItem.SetActive (true);
				if (Application.internetReachability == NetworkReachability.NotReachable) {
					WBO.transform.Find ("Armor_withoutnet").gameObject.SetActive (true);
				} else {
					WBO.transform.Find ("Armor").gameObject.SetActive (true);
				}
			} else {
				if (Application.internetReachability == NetworkReachability.NotReachable) {
					UIND.transform.Find ("Armor_withoutnet").gameObject.SetActive (true);
				} else {
					UIND.transform.Find ("Armor").gameObject.SetActive (true);
				}
				OBWeapon.LOfMondy.SetActive (true);
			}
		}
	}
	/// <summary>
	/// Charges the currency given by IsBuyedByDoller, animates the shop counter, unlocks the tile,
	/// shows upgrade and the slot buttons, and starts the gun at upgrade level 1.
	/// </summary>
	public void YesBuyGun() 
	{
		PlayerPref.TotalDoller = PlayerPrefs.GetInt ("TotalDoller");
		PlayerPref.TotalMedal = PlayerPrefs.GetInt ("TotalMedal");


		if (OBWeapon.IsBuyedByDoller [Gun_Num]) {

			animation_number (PlayerPref.TotalDoller, PlayerPref.TotalDoller - OBWeapon.GunPrice [Gun_Num], "shopCashAnaimation");

			PlayerPref.TotalDoller -= OBWeapon.GunPrice [Gun_Num];
			PlayerPrefs.SetInt ("TotalDoller", PlayerPref.TotalDoller);

			WLock [Gun_Num].SetActive (false);
			WPrice [Gun_Num].SetActive (false);
			OBWeapon.Buy.SetActive (false);
			OBWeapon.upgrade.SetActive (true);
			OBWeapon.primary.SetActive (true);
			OBWeapon.secondary.SetActive (true);
			OBWeapon.SWantoBuyGun.SetActive (false);
			PlayerPrefs.SetInt ("IsGunBuyed" + Gun_Num, 1);
			// Level 1 is the first owned level. The marker swap below shows CUpdrage[1].
			PlayerPrefs.SetInt ("upgrade" + Gun_Num, 1);
			CurrentUpgradeGun_Level.SetActive (false);
			OBWeapon.CUpdrage [PlayerPrefs.GetInt ("upgrade" + Gun_Num)].SetActive (true);
			CurrentUpgradeGun_Level = OBWeapon.CUpdrage [PlayerPrefs.GetInt ("upgrade" + Gun_Num)];
		} else {

			animation_number (PlayerPref.TotalMedal, PlayerPref.TotalMedal - OBWeapon.GunPrice [Gun_Num], "shopMedalAnaimation");
			PlayerPref.TotalMedal -= OBWeapon.GunPrice [Gun_Num];
			PlayerPrefs.SetInt ("TotalMedal", PlayerPref.TotalMedal);

			WLock [Gun_Num].SetActive (false);
			WPrice [Gun_Num].SetActive (false);
			OBWeapon.Buy.SetActive (false);
			OBWeapon.upgrade.SetActive (true);
			OBWeapon.primary.SetActive (true);
			OBWeapon.secondary.SetActive (true);
			PlayerPrefs.SetInt ("IsGunBuyed" + Gun_Num, 1);
			PlayerPrefs.SetInt ("upgrade" + Gun_Num, 1);
			OBWeapon.SWantoBuyGun.SetActive (false);
			CurrentUpgradeGun_Level.SetActive (false);
			OBWeapon.CUpdrage [PlayerPrefs.GetInt ("upgrade" + Gun_Num)].SetActive (true);
			CurrentUpgradeGun_Level = OBWeapon.CUpdrage [PlayerPrefs.GetInt ("upgrade" + Gun_Num)];
		}

	}

	/// <summary>
	/// Adds one grenade or armor for its cash price and saves both the cash and the item count. The
	/// text is updated directly, without animation.
	/// </summary>
	public void YesBuyOtherItem() 
	{
		PlayerPref.TotalDoller = PlayerPrefs.GetInt ("TotalDoller");
		PlayerPref.TotalMedal = PlayerPrefs.GetInt ("TotalMedal");
		PlayerPref.TotalArmor = PlayerPrefs.GetInt ("TotalArmor");
		PlayerPref.TotalGrenade = PlayerPrefs.GetInt ("TotalGarnade");

		if (otheritemtype == "grenade") {

			PlayerPref.TotalDoller -= OBWeapon.grenadePrice;
			PlayerPrefs.SetInt ("TotalDoller", PlayerPref.TotalDoller);
			OBWeapon.TxtTotalDaller.text = PlayerPref.TotalDoller.ToString ();
			OBWeapon.SWantoBuyOtherItem.SetActive (false);
			PlayerPref.TotalGrenade++;
			PlayerPrefs.SetInt ("TotalGarnade", PlayerPref.TotalGrenade);
			OBWeapon.TxtTotalGarnade.text = PlayerPref.TotalGrenade.ToString ();
		}
		if (otheritemtype == "armor") {

			PlayerPref.TotalDoller -= OBWeapon.ArmorPrice;
			PlayerPrefs.SetInt ("TotalDoller", PlayerPref.TotalDoller);
			OBWeapon.TxtTotalDaller.text = PlayerPref.TotalDoller.ToString ();
			OBWeapon.SWantoBuyOtherItem.SetActive (false);
			PlayerPref.TotalArmor++;
			PlayerPrefs.SetInt ("TotalArmor", PlayerPref.TotalArmor);
			OBWeapon.TxtTotalArmor.text = PlayerPref.TotalArmor.ToString ();
		}
	}

	/// <summary>
	/// missionno is 1-based: mission 1 uses LoadingSlder[0]. The chosen slider becomes
	/// Menu_Loading, whose value Update turns into the percentage text.
	/// </summary>
	public void OpenLevel(int missionno)
	{
		PlayerPref.LevelNo = missionno;
		PlayerPref.MissionNo = missionno;
		PlayerPref.Menu_Loading = OBLevelselection.LoadingSlder [missionno - 1];


		OBLevelselection.LoadingSlder [missionno - 1].gameObject.SetActive (true);
	
	}
	/// <summary>
	/// Integer step used for upgrade bonuses. With up 80 and org 50 it returns 10. With up 81 it
	/// still returns 10, because 31/3 truncates.
	/// </summary>
	public int upgragevalue(int up,int org)
	{
		return ((up - org) / 3);
	}
	/// <summary>
	/// Type 1 checks the cash for the next gun upgrade and fills the preview and the plus fields
	/// that YesUpdrage(1) will save. Type 2 compares medals against GunPrice and opens the buy-gun
	/// confirm dialog.
	/// </summary>
	public void WeaponUpgrade(int type)
	{
		PlayerPref.TotalDoller = PlayerPrefs.GetInt ("TotalDoller");
		PlayerPref.TotalMedal = PlayerPrefs.GetInt ("TotalMedal");

		OBWeapon.CTxtupgradePrice.text = OBWeapon.upgradePrice [PlayerPrefs.GetInt ("upgrade" + Gun_Num)] + string.Empty;

		GameObject UIND = OBWeapon.LOfMondy.transform.Find ("Panel").gameObject;
		UIND.transform.Find ("Cash").gameObject.SetActive (false);
		UIND.transform.Find ("Medal").gameObject.SetActive (false);
		UIND.transform.Find ("Grenade").gameObject.SetActive (false);
		UIND.transform.Find ("Armor").gameObject.SetActive (false);
		UIND.transform.Find ("Cash_withoutnet").gameObject.SetActive (false);
		UIND.transform.Find ("Medal_withoutnet").gameObject.SetActive (false);
		UIND.transform.Find ("Grenade_withoutnet").gameObject.SetActive (false);
		UIND.transform.Find ("Armor_withoutnet").gameObject.SetActive (false);
		if (type == 1) {
			
			if (PlayerPref.TotalDoller >= OBWeapon.upgradePrice [PlayerPrefs.GetInt ("upgrade" + Gun_Num)]) {

				OBWeapon.SWantoUpgradeGun.SetActive (true);
			} else {
				if (Application.internetReachability == NetworkReachability.NotReachable) {
					UIND.transform.Find ("Cash_withoutnet").gameObject.SetActive (true);
				} else {
					UIND.transform.Find ("Cash").gameObject.SetActive (true);
				}
					
				OBWeapon.LOfMondy.SetActive (true);
			}
			OBWeapon.slBRange.value = OBWeapon.range [Gun_Num] + PlayerPrefs.GetInt ("PlusRange" + Gun_Num);
			OBWeapon.slBDamage.value = OBWeapon.damage [Gun_Num] + PlayerPrefs.GetInt ("PlusDamage" + Gun_Num);
			OBWeapon.slBAccuracy.value = OBWeapon.accuracy [Gun_Num] + PlayerPrefs.GetInt ("PlusAccuracy" + Gun_Num);
			OBWeapon.slBUpgRange.value = OBWeapon.upgRange [Gun_Num];
			OBWeapon.slBUpgDamage.value = OBWeapon.upgDamage [Gun_Num];
			OBWeapon.slBUpgAccuracy.value = OBWeapon.upgAccuracy [Gun_Num];

			int RangeStep = upgragevalue (OBWeapon.upgRange [Gun_Num],OBWeapon.range [Gun_Num]);
			int DamageStep = upgragevalue (OBWeapon.upgDamage [Gun_Num],OBWeapon.damage [Gun_Num]);
			int AccuracyStep = upgragevalue (OBWeapon.upgAccuracy [Gun_Num],OBWeapon.accuracy [Gun_Num]);

			// Bonus equals the step times the current level. Range 50 and upgRange 80 give step
			// 10, so at level 1 the bonus is 10. After confirming, at level 2 it is 20, and at
			// level 3 it is 30, which reaches 80.
			plus_range = RangeStep * PlayerPrefs.GetInt ("upgrade" + Gun_Num);
			plus_demage = DamageStep * PlayerPrefs.GetInt ("upgrade" + Gun_Num);
			plus_accuracy = AccuracyStep * PlayerPrefs.GetInt ("upgrade" + Gun_Num);
			OBWeapon.slBPlusRange.value = OBWeapon.range [Gun_Num] + RangeStep * PlayerPrefs.GetInt ("upgrade" + Gun_Num);
			OBWeapon.slBPlusDamage.value = OBWeapon.damage [Gun_Num] + DamageStep * PlayerPrefs.GetInt ("upgrade" + Gun_Num);
			OBWeapon.slBPlusAccuracy.value = OBWeapon.accuracy [Gun_Num] + AccuracyStep * PlayerPrefs.GetInt ("upgrade" + Gun_Num);


		} else if (type == 2) {
			if (PlayerPref.TotalMedal >= OBWeapon.GunPrice [Gun_Num]) {
				OBWeapon.SWantoBuyGun.SetActive (true);
			} else {
				if (Application.internetReachability == NetworkReachability.NotReachable) {
					UIND.transform.Find ("Medal_withoutnet").gameObject.SetActive (true);
				} else {
					UIND.transform.Find ("Medal").gameObject.SetActive (true);
				}
				OBWeapon.LOfMondy.SetActive (true);
			}
		}
	}
	/// <summary>
	/// Checks the medal price of the next upgrade for the item picked in openOtherItem. It opens
	/// the confirm dialog, with an online or offline ad option, or the medal shortage panel.
	/// </summary>
	public void ItemUpgrade()
	{
		

		GameObject UIND = OBWeapon.LOfMondy.transform.Find ("Panel").gameObject;
		UIND.transform.Find ("Cash").gameObject.SetActive (false);
		UIND.transform.Find ("Medal").gameObject.SetActive (false);
		UIND.transform.Find ("Grenade").gameObject.SetActive (false);
		UIND.transform.Find ("Armor").gameObject.SetActive (false);
		UIND.transform.Find ("Cash_withoutnet").gameObject.SetActive (false);
		UIND.transform.Find ("Medal_withoutnet").gameObject.SetActive (false);
		UIND.transform.Find ("Grenade_withoutnet").gameObject.SetActive (false);
		UIND.transform.Find ("Armor_withoutnet").gameObject.SetActive (false);



			// The price is indexed by the item's own level key, "upgradegrenade" or
			// "upgradearmor".
			if (PlayerPref.TotalMedal >= OBWeapon.OtherItemPrice [PlayerPrefs.GetInt ("upgrade" + itemtype)]) {

				OBWeapon.SWantoUpgradeItem.SetActive (true);
			GameObject WUI = OBWeapon.SWantoUpgradeItem.transform.Find ("Panel").gameObject;
			WUI.transform.Find ("ADS_withoutnet").gameObject.SetActive (false);
			WUI.transform.Find ("ADS").gameObject.SetActive (false);
			if (Application.internetReachability == NetworkReachability.NotReachable) {
				WUI.transform.Find ("ADS_withoutnet").gameObject.SetActive (true);
			} else {
				WUI.transform.Find ("ADS").gameObject.SetActive (true);
			}
			} else {
				if (Application.internetReachability == NetworkReachability.NotReachable) {
					UIND.transform.Find ("Medal_withoutnet").gameObject.SetActive (true);
				} else {
					UIND.transform.Find ("Medal").gameObject.SetActive (true);
				}
				OBWeapon.LOfMondy.SetActive (true);
			}
		
	}

	/// <summary>
	/// Pays the medal price for the item's current level, then raises the level by one. The price
	/// is read before the increment, so level 1 pays OtherItemPrice[1].
	/// </summary>
	public void YesUpgradeItem()
	{
		PlayerPref.TotalDoller = PlayerPrefs.GetInt ("TotalDoller");
		PlayerPref.TotalMedal = PlayerPrefs.GetInt ("TotalMedal");

		animation_number(PlayerPref.TotalMedal, PlayerPref.TotalMedal - OBWeapon.OtherItemPrice [PlayerPrefs.GetInt ("upgrade" + itemtype)], "shopMedalAnaimation");

		PlayerPref.TotalMedal -= OBWeapon.OtherItemPrice [PlayerPrefs.GetInt ("upgrade" + itemtype)];
		PlayerPrefs.SetInt ("TotalMedal", PlayerPref.TotalMedal);


		PlayerPrefs.SetInt ("upgrade" + itemtype, PlayerPrefs.GetInt ("upgrade" + itemtype) + 1);
		// The item upgrade button stays shown up to level 3, matching the gun rule.
		if (PlayerPrefs.GetInt ("upgrade" + itemtype) <= 3) {
			OBWeapon.ItemUpgrade.SetActive (true);
		} else {
			OBWeapon.ItemUpgrade.SetActive (false);
		}
		// Items share the CUpdrage markers and the upgradePrice text with guns, indexed by the
		// item's level.
		CurrentUpgradeGun_Level.SetActive (false);
		OBWeapon.CUpdrage [PlayerPrefs.GetInt ("upgrade" + itemtype)].SetActive (true);
		CurrentUpgradeGun_Level = OBWeapon.CUpdrage [PlayerPrefs.GetInt ("upgrade" + itemtype)];
		OBWeapon.CTxtupgradePrice.text = OBWeapon.upgradePrice [PlayerPrefs.GetInt ("upgrade" + itemtype)].ToString ();
		OBWeapon.SWantoUpgradeItem.SetActive (false);

		OBWeapon.ItemUpgrade.transform.Find ("price").GetComponent<Text> ().text = OBWeapon.OtherItemPrice [PlayerPrefs.GetInt ("upgrade" + itemtype)] + string.Empty;


	}

	/// <summary>
	/// Type 1 only. It saves the bonuses from the WeaponUpgrade(1) preview, charges cash for the
	/// current level, and raises the level. Other types only reload the totals.
	/// </summary>
	public void YesUpdrage(int type)
	{
		PlayerPref.TotalDoller = PlayerPrefs.GetInt ("TotalDoller");
		PlayerPref.TotalMedal = PlayerPrefs.GetInt ("TotalMedal");
		if (type == 1) {
			
			OBWeapon.slBRange.value = OBWeapon.range [Gun_Num] + PlayerPrefs.GetInt ("PlusRange" + Gun_Num);
			OBWeapon.slBDamage.value = OBWeapon.damage [Gun_Num] + PlayerPrefs.GetInt ("PlusDamage" + Gun_Num);
			OBWeapon.slBAccuracy.value = OBWeapon.accuracy [Gun_Num] + PlayerPrefs.GetInt ("PlusAccuracy" + Gun_Num);
			OBWeapon.slBUpgRange.value = OBWeapon.upgRange [Gun_Num];
			OBWeapon.slBUpgDamage.value = OBWeapon.upgDamage [Gun_Num];
			OBWeapon.slBUpgAccuracy.value = OBWeapon.upgAccuracy [Gun_Num];
		
			// Saves the plus fields exactly as the last WeaponUpgrade(1) call left them. That call
			// must have been for this gun and level.
			PlayerPrefs.SetInt ("PlusRange" + Gun_Num, plus_range);
			PlayerPrefs.SetInt ("PlusDamage" + Gun_Num, plus_demage);
			PlayerPrefs.SetInt ("PlusAccuracy" + Gun_Num, plus_accuracy); 
		
			OBWeapon.slRange.value = OBWeapon.range [Gun_Num] + PlayerPrefs.GetInt ("PlusRange" + Gun_Num);
			OBWeapon.slDamage.value = OBWeapon.damage [Gun_Num] + PlayerPrefs.GetInt ("PlusDamage" + Gun_Num);
			OBWeapon.slAccuracy.value = OBWeapon.accuracy [Gun_Num] + PlayerPrefs.GetInt ("PlusAccuracy" + Gun_Num); 


			// Level 1 pays upgradePrice[1]. The level then becomes 2, and the text below shows
			// upgradePrice[2].
			animation_number(PlayerPref.TotalDoller, PlayerPref.TotalDoller - OBWeapon.upgradePrice [PlayerPrefs.GetInt ("upgrade" + Gun_Num)], "shopCashAnaimation");

			PlayerPref.TotalDoller -= OBWeapon.upgradePrice [PlayerPrefs.GetInt ("upgrade" + Gun_Num)];
			PlayerPrefs.SetInt ("TotalDoller", PlayerPref.TotalDoller);

			PlayerPrefs.SetInt ("upgrade" + Gun_Num, PlayerPrefs.GetInt ("upgrade" + Gun_Num) + 1);

			if (PlayerPrefs.GetInt ("upgrade" + Gun_Num) <= 3) {
				OBWeapon.upgrade.SetActive (true);
			} else {
				OBWeapon.upgrade.SetActive (false);
			}
			CurrentUpgradeGun_Level.SetActive (false);
			OBWeapon.CUpdrage [PlayerPrefs.GetInt ("upgrade" + Gun_Num)].SetActive (true);
			CurrentUpgradeGun_Level = OBWeapon.CUpdrage [PlayerPrefs.GetInt ("upgrade" + Gun_Num)];
			OBWeapon.CTxtupgradePrice.text = OBWeapon.upgradePrice [PlayerPrefs.GetInt ("upgrade" + Gun_Num)] + string.Empty;
			OBWeapon.SWantoUpgradeGun.SetActive (false);

		}

	}

	/// <summary>
	/// Switches the shop to grenade or armor: it records the type for the buy and upgrade methods
	/// and refreshes the item's level marker and prices. For those two types it also hides the gun
	/// model, stat sliders and slot buttons.
	/// </summary>
	public void openOtherItem(string type)
	{

		// Only the grenade key is tested, but both keys are created together at level 1.
		if (!PlayerPrefs.HasKey ("upgradegrenade")) {
			PlayerPrefs.SetInt ("upgradegrenade", 1);
			PlayerPrefs.SetInt ("upgradearmor", 1);
		}
		itemtype = type;

		otheritem = type;
		otheritemtype = type;
		// The item upgrade button follows the same level-3 limit as guns.
		if (PlayerPrefs.GetInt ("upgrade" + itemtype) <= 3) 
		{
			OBWeapon.ItemUpgrade.SetActive (true);
		} else 
		{
			OBWeapon.ItemUpgrade.SetActive (false);
		}

		OBWeapon.ItemUpgrade.transform.Find ("price").GetComponent<Text> ().text = OBWeapon.OtherItemPrice [PlayerPrefs.GetInt ("upgrade" + itemtype)] + string.Empty;

		CurrentUpgradeGun_Level.SetActive (false);
		OBWeapon.CUpdrage [PlayerPrefs.GetInt ("upgrade" + itemtype)].SetActive (true);
		CurrentUpgradeGun_Level = OBWeapon.CUpdrage [PlayerPrefs.GetInt ("upgrade" + itemtype)];
		OBWeapon.CTxtupgradePrice.text = OBWeapon.upgradePrice [PlayerPrefs.GetInt ("upgrade" + itemtype)] + string.Empty;

		if (type == "grenade") {
			CurrentGun.SetActive (false);
			OBWeapon.TxtGunName.text = "GRENADE";
			OBWeapon.CSliders.SetActive (false);
			OBWeapon.primary.SetActive (false);
			OBWeapon.secondary.SetActive (false);
			OBWeapon.CArmor.SetActive (false);
			OBWeapon.CGarnade.SetActive (true);

			OBWeapon.BtnOtherItem.SetActive (true);
			OBWeapon.BtnGuns.SetActive (false);
		} else if (type == "armor") {
			CurrentGun.SetActive (false);
			OBWeapon.TxtGunName.text = "ARMOR";
			OBWeapon.CSliders.SetActive (false);
			OBWeapon.primary.SetActive (false);
			OBWeapon.secondary.SetActive (false);
			OBWeapon.CArmor.SetActive (true);
			OBWeapon.CGarnade.SetActive (false);

			OBWeapon.BtnOtherItem.SetActive (true);
			OBWeapon.BtnGuns.SetActive (false);
		}


	}

		/// <summary>
		/// Picks a scroll target from the last opened level and starts Update's easing. Levels 3 to
		/// 10 map to offsets from -250 to -2073. Levels 1, 2 and any other value scroll to 0.
		/// </summary>
		public void MenutoShop()
		{
		if (PlayerPrefs.GetInt ("LAST_OPEN_LVL") == 10) {
			isnextpress = true;
			lft_riht = -2073;
		} else if (PlayerPrefs.GetInt ("LAST_OPEN_LVL") == 9) {
			isnextpress = true;
			lft_riht = -1820;
		} else if (PlayerPrefs.GetInt ("LAST_OPEN_LVL") == 8) {
			isnextpress = true;
			lft_riht = -1560;
		} else if (PlayerPrefs.GetInt ("LAST_OPEN_LVL") == 7) {
			isnextpress = true;
			lft_riht = -1290;
		} else if (PlayerPrefs.GetInt ("LAST_OPEN_LVL") == 6) {
			isnextpress = true;
			lft_riht = -1030;
		} else if (PlayerPrefs.GetInt ("LAST_OPEN_LVL") == 5) {
			isnextpress = true;
			lft_riht = -770;
		} else if (PlayerPrefs.GetInt ("LAST_OPEN_LVL") == 4) {
			isnextpress = true;
			lft_riht = -500;
		} else if (PlayerPrefs.GetInt ("LAST_OPEN_LVL") == 3) {
			isnextpress = true;
			lft_riht = -250;
		} else if (PlayerPrefs.GetInt ("LAST_OPEN_LVL") == 2) {
			isnextpress = true;
			lft_riht = 0;
		} else if (PlayerPrefs.GetInt ("LAST_OPEN_LVL") == 1) 
		{
			isnextpress = true;
			lft_riht = 0;
		} 
			else
			{
			isnextpress = true;
			lft_riht = 0;
			}

		}
	public void BT_LVL_BACK()
	{
	}
	private IEnumerator Delay_Scroll()
	{
		yield return new WaitForSeconds (0.01f);
		StartCoroutine (Delay_Scroll ());
	}

	public void ShoptoMenu()
	{
		// The gun model is hidden when leaving the shop. The menu counters are refreshed from the
		// static totals.
		CurrentGun.SetActive(false);
		OBMenu.TxtCash.text = PlayerPref.TotalDoller + string.Empty;
		OBMenu.TxtMedal.text = PlayerPref.TotalMedal + string.Empty;
	}
	public void ShoptoStores()
	{
		CurrentGun.SetActive(false);
	}
	/// <summary>
	/// Opens the Android share sheet with a plain-text intent: GameName as the subject and body as
	/// the text. It works only where the Android Java bridge exists.
	/// </summary>
	public void ShareLink(string body)
	{
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"),GameName);
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"),body);
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call ("startActivity", intentObject);
	}
	public void MenuToScore()
	{
		// Score screen totals are read straight from PlayerPrefs, not from PlayerPref.
		OBScore.TxtKill.text =  string.Empty + PlayerPrefs.GetInt ("Total Enemies Kills In All Missions");
			
		OBScore.TxtHeadshot.text = string.Empty + PlayerPrefs.GetInt ("Total HeadShot");

		OBScore.TxtMedal.text = string.Empty + PlayerPrefs.GetInt ("TotalMedal");

		OBScore.TxtCash.text = string.Empty + PlayerPrefs.GetInt ("TotalDoller");

		// Stored seconds become mm:ss. 3725 seconds gives 62:05. Minutes above 99 print with three
		// digits.
		float t =  PlayerPrefs.GetFloat ("Total Time Played");
		float minutes = Mathf.Floor(t / 60); 
		float seconds = Mathf.Floor(t % 60);
		
		OBScore.TxtTotalTime.text = string.Format("{0:00}:{1:00}", minutes,seconds);
		
	}

	/// <summary>
	/// Makes the shown gun primary. TemPri holds the old primary and TemSec the old secondary. If
	/// the shown gun was secondary, the two swap: primary 0 and secondary 1, choosing 1, gives
	/// primary 1 and secondary 0. Otherwise the old primary is simply replaced.
	/// </summary>
	public void Primary()
	{
		// Both old slots are saved before any change, because the swap branch needs the old
		// primary after PlayerPref.primarygun is overwritten.
		int TemPri = PlayerPref.primarygun;
		int TemSec = PlayerPref.secondarygun;
		if(PlayerPref.primarygun != Gun_Num)
		{

			OBWeapon.primary.GetComponent<Image> ().sprite = OBWeapon.Select_Pr_Sec;
			OBWeapon.secondary.GetComponent<Image> ().sprite = OBWeapon.UnSelect_Sc_Sec;
			WPrimary [TemPri].SetActive (false);
			WSeconary [TemSec].SetActive (false);


			WPrimary [Gun_Num].SetActive (true);
			WSeconary [Gun_Num].SetActive (false);
			if (PlayerPref.secondarygun == Gun_Num) {
				PlayerPref.secondarygun = TemPri;
				PlayerPrefs.SetInt ("Secandary", TemPri);
				WSeconary [TemPri].SetActive (true);
				PlayerPref.primarygun = Gun_Num;
				PlayerPrefs.SetInt ("Primary", Gun_Num);
				WPrimary [TemSec].SetActive (true);
			}
			else
			{
				WPrimary [TemPri].SetActive (false);
				PlayerPref.primarygun = Gun_Num;
				PlayerPrefs.SetInt ("Primary", Gun_Num);
				WPrimary [Gun_Num].SetActive (true);
				WSeconary [TemSec].SetActive (true);
			}
		}
	}
	/// <summary>
	/// Mirror of Primary for the secondary slot. If the shown gun was primary the two swap: primary
	/// 0 and secondary 1, choosing 0, gives primary 1 and secondary 0. Otherwise the old secondary
	/// is replaced.
	/// </summary>
	public void Secondary()
	{
		int TemPri = PlayerPref.primarygun;
		int TemSec = PlayerPref.secondarygun;
		// Choosing the gun that is already secondary changes nothing.
		if(PlayerPref.secondarygun != Gun_Num){
			OBWeapon.primary.GetComponent<Image> ().sprite = OBWeapon.UnSelect_Pr_Sec;
			OBWeapon.secondary.GetComponent<Image> ().sprite = OBWeapon.Select_Sc_Sec;
			WPrimary [TemPri].SetActive (false);
			WSeconary [TemSec].SetActive (false);
			WPrimary [Gun_Num].SetActive (false);
			WSeconary [Gun_Num].SetActive (true);

			if (PlayerPref.primarygun == Gun_Num)
			{
				PlayerPref.primarygun = TemSec;
				PlayerPrefs.SetInt ("Primary",TemSec);
				WPrimary [TemSec].SetActive (true);
				PlayerPref.secondarygun = Gun_Num;
				PlayerPrefs.SetInt ("Secandary", Gun_Num);
				WSeconary [TemPri].SetActive (true);
			}
			else
			{
				WSeconary [TemSec].SetActive (false);
				PlayerPref.secondarygun = Gun_Num;
				PlayerPrefs.SetInt ("Secandary", Gun_Num);
				WSeconary [Gun_Num].SetActive (true);
				WPrimary [TemPri].SetActive (true);
			}
		}
	}

	/// <summary>
	/// Rewrites every cash, medal, armor and grenade text from the static PlayerPref totals without
	/// reading PlayerPrefs.
	/// </summary>
	public void ResetDoler()
	{

		OBMenu.TxtCash.text = PlayerPref.TotalDoller + string.Empty;
		OBMenu.TxtMedal.text = PlayerPref.TotalMedal + string.Empty;
		OBQuest.TxtCash.text = PlayerPref.TotalDoller.ToString ();	
		OBQuest.TxtMedal.text = PlayerPref.TotalMedal.ToString ();
		OBStore.TxtCash.text = PlayerPref.TotalDoller.ToString ();
		OBStore.TxtMedal.text = PlayerPref.TotalMedal.ToString ();
		OBWeapon.TxtTotalDaller.text = PlayerPref.TotalDoller.ToString ();
		OBWeapon.TxtTotalMedal.text = PlayerPref.TotalMedal.ToString ();
		OBWeapon.TxtTotalArmor.text = PlayerPref.TotalArmor.ToString ();
		OBWeapon.TxtTotalGarnade.text = PlayerPref.TotalGrenade.ToString ();
	}

	/// <summary>
	/// Reads the quest number from the row's "No" slider and the medal reward from its "Price"
	/// slider. It marks the task done, adds the reward with an animation, and lowers the open-quest
	/// count that Start computed.
	/// </summary>
	public void QuestTaskComplete(GameObject gm)
	{
		
		int temNo = (int)gm.transform.Find ("No").GetComponent<Slider> ().value;
		PlayerPrefs.SetInt ("TaskCompleted"+temNo, 1);
		int Price1 = (int)gm.transform.Find ("Price").GetComponent<Slider> ().value;

		PlayerPref.TotalDoller = PlayerPrefs.GetInt ("TotalDoller");
		PlayerPref.TotalMedal = PlayerPrefs.GetInt ("TotalMedal");
		animation_number (PlayerPref.TotalMedal, PlayerPref.TotalMedal + Price1, "questmadal");
		PlayerPref.TotalMedal += Price1;
		PlayerPrefs.SetInt ("TotalMedal", PlayerPref.TotalMedal);
		OBQuest.TxtCash.text = PlayerPref.TotalDoller + string.Empty;

		// Stores minus ten times the quest number, so quest 3 writes -30 under "Temp_percentage
		// =3".
		PlayerPrefs.SetInt ("Temp_percentage =" + temNo, -10 * temNo);
		PlayerPref.TotalQuest--;
		TextTotalQuest.text = PlayerPref.TotalQuest.ToString ("00");

	}

	/// <summary>
	/// Tweens a number from from_value to to_value. iTween calls the named method on this
	/// GameObject with each float value, and calls stopsound at the end. The counting sound plays
	/// for the whole tween.
	/// </summary>
	public void animation_number(int from_value,int to_value,string updatefunction)
	{
		int total = 10;
		if (from_value < to_value) {
			total = to_value - from_value;
		} else {
			total = from_value - to_value;
		}
		counting.Play ();
		float AnimationDuration = 0f;
		// The duration grows with the size of the change but the rate speeds up. A change of 5
		// takes 0.5 s, 100 takes 1 s, 150 takes 0.75 s and 500 takes 1 s. A change of 0 takes 0 s.
		if (total <= 5) {
			AnimationDuration = total * 0.1f;
		} else if (total > 5 && total <= 10) {
			AnimationDuration = total * 0.08f;
		} else if (total > 10 && total <= 15) {
			AnimationDuration = total * 0.05f;
		} else if (total > 15 && total <= 50) {
			AnimationDuration = total * 0.02f;
		} else if (total > 50 && total <= 100) {
			AnimationDuration = total * 0.01f;
		} else if (total > 100 && total <= 200) {
			AnimationDuration = total * 0.005f;
		} else if (total > 200) {
			AnimationDuration = total * 0.002f;
		}

		iTween.ValueTo(gameObject, iTween.Hash("from", from_value,"to",to_value,"time",AnimationDuration , "onupdate", updatefunction,"oncomplete","stopsound"));
	}
	/// <summary>
	/// iTween update callback for quest medals. The cast truncates, so 37.9 shows 37. It also calls
	/// QuestMedalA on the MM_Animation component of the same GameObject.
	/// </summary>
	private void questmadal(float newvalue)
	{
		OBQuest.TxtMedal.text = ((int)newvalue).ToString ();
		gameObject.GetComponent<MM_Animation> ().QuestMedalA ();
	}
	/// <summary>
	/// iTween update callback for the shop cash text. It also calls ShopCashA on MM_Animation.
	/// </summary>
	private void shopCashAnaimation(float newvalue)
	{
		OBWeapon.TxtTotalDaller.text = ((int)newvalue).ToString ();
		gameObject.GetComponent<MM_Animation> ().ShopCashA ();
	}
	/// <summary>
	/// iTween update callback for the shop medal text. It also calls ShopMedalA on MM_Animation.
	/// </summary>
	private void shopMedalAnaimation(float newvalue)
	{
		OBWeapon.TxtTotalMedal.text = ((int)newvalue).ToString ();
		gameObject.GetComponent<MM_Animation> ().ShopMedalA ();
	}
	/// <summary>
	/// Sets the highlight index that Update keeps active.
	/// </summary>
	public void GunClick_Index(int IDX)
	{
		Seleted_index = IDX;
	}
	/// <summary>
	/// Named as the tween's oncomplete in animation_number; stops the counting sound.
	/// </summary>
	void stopsound()
	{
		counting.Stop ();
	}
}
