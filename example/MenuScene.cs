/*
 * Builds the object tree that the menu's fields expect, in place of a scene wired in the engine's
 * inspector. Load empties the engine's scene and runs Build, which puts the menu behaviours on a
 * "MainMenu" root. Build then lets Fill create one named object for each field of MM_manager,
 * recursing into its nested group classes, so paths read like MainMenu/Weapon/Buy. After that,
 * Build adds the sample data arrays and the numbered children that the menu looks up by name.
 * Start does not run here: the first Engine.Frame calls it, so callers settle after Load.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu scene as the engine's inspector wires it. Each label, slider, image and object that a
/// field of MM_manager names is an object of that name, under a panel named after its group (OBWeapon
/// under "Weapon"); the arrays and the children that the menu looks up are built below.
/// </summary>
public static class MenuScene
{
	/// <summary>
	/// Fill adds one of these component types to a field's new object when the field has that type;
	/// only membership matters.
	/// </summary>
	static readonly Type[] Widgets = { typeof(Text), typeof(Slider), typeof(Image), typeof(RectTransform) };
	/// <summary>
	/// Objects for these field names start hidden; every other GameObject field starts shown.
	/// </summary>
	static readonly string[] Dialogs = { "LOfMondy", "SWantoBuyGun", "SWantoBuyOtherItem", "SWantoUpgradeGun", "SWantoUpgradeItem", "SWantoUpgradeOtherItem", "Exit_window" };

	/// <summary>
	/// A second Load gives a fresh tree, but the static state in PlayerPref and PlayerPrefs carries
	/// over from the scene before.
	/// </summary>
	public static MM_manager Load()
	{
		MM_manager menu = null;
		// LoadScene runs build before it returns, so the captured menu is already set on the next
		// line.
		Engine.LoadScene (() => menu = Build ());
		return menu;
	}

	static MM_manager Build()
	{
		// "MainMenu" is the first segment of every path that Host.Find, Snapshot and the tests
		// use.
		GameObject root = new GameObject ("MainMenu");
		MM_manager menu = root.AddComponent<MM_manager> ();
		MM_Animation animation = root.AddComponent<MM_Animation> ();
		AllMissionInfo info = root.AddComponent<AllMissionInfo> ();
		menu.counting = root.AddComponent<AudioSource> ();
		new GameObject ("Ads").AddComponent<Adss> ();
		// Fill must come first, because everything below reads the group and widget fields it
		// creates, such as OBLevelselection, Level_Panel and w.Buy.
		Fill (menu, root.transform);
		menu.ColorDark = new Color (0.3f, 0.3f, 0.3f, 1f);
		menu.ColorLowAlpha = new Color (1f, 1f, 1f, 0.4f);

		MM_manager.LevelSelection levels = menu.OBLevelselection;
		levels.info = info;
		// Cards are Level1..Level10 while the info arrays are 0-based, so card Level2 sits at
		// index 1 and gets "Mission 2" and "Kill 10 enemies".
		levels.LevelSelectionO = Many ("Level", 1, 10, menu.Level_Panel.transform);
		levels.Star = Enumerable.Range (0, 4).Select (i => new Sprite { name = "Star" + i }).ToArray ();
		info.MissionName = levels.LevelSelectionO.Select ((l, i) => "Mission " + (i + 1)).ToArray ();
		info.MissionTask = levels.LevelSelectionO.Select ((l, i) => "Kill " + 5 * (i + 1) + " enemies").ToArray ();
		// Each card's loading label is Level/Slider/Text, and Lvl_Loading_TXT[i] belongs to card
		// i.
		menu.Lvl_Loading_TXT = levels.LevelSelectionO.Select (l => Add<Text> ("Text", Add<Slider> ("Slider", l.transform).transform)).ToArray ();
		menu.Completed_TXT = levels.LevelSelectionO.Select (l => Obj ("Completed", l.transform)).ToArray ();
		foreach (GameObject l in levels.LevelSelectionO) {
			Add<Text> ("LevelName", l.transform);
			Add<Text> ("TargetTask", l.transform);
			Obj ("Lock", l.transform);
			Add<Image> ("Stars", l.transform);
		}

		MM_manager.Weapon w = menu.OBWeapon;
		// The parent of the Buy object is the Weapon panel, so guns, panels and upgrade marks land
		// beside the group's widgets, e.g. MainMenu/Weapon/Gun0.
		Transform shop = w.Buy.transform.parent;
		// The per-gun arrays are index-aligned with GunName; for example index 0, Pistol, has
		// range 40 and upgraded range 71.
		w.GunName = new string[] { "Pistol", "Rifle", "Shotgun", "Sniper" };
		w.range = new int[] { 40, 60, 30, 90 };
		w.upgRange = new int[] { 71, 90, 50, 100 };
		w.damage = new int[] { 30, 50, 80, 90 };
		w.upgDamage = new int[] { 50, 80, 100, 100 };
		w.accuracy = new int[] { 50, 60, 30, 95 };
		w.upgAccuracy = new int[] { 80, 90, 60, 100 };
		w.IsBuyedByDoller = new bool[] { true, true, true, false };
		w.GunPrice = new int[] { 0, 0, 100, 250 };
		w.upgradePrice = new int[] { 50, 100, 150, 200, 250 };
		w.OtherItemPrice = new int[] { 10, 20, 30, 40, 50 };
		w.grenadePrice = 20;
		w.ArmorPrice = 30;
		// Gun0..Gun3 and CUpdrage0..CUpdrage4 start hidden.
		w.Gun = Many ("Gun", 0, 4, shop, false);
		w.CUpdrage = Many ("CUpdrage", 0, 5, shop, false);
		w.GunPanel = Many ("GunPanel", 0, 4, shop);
		menu.Gun_Selected_Obj = w.GunPanel.Select (p => Obj ("Selected", p.transform, false)).ToArray ();
		foreach (GameObject p in w.GunPanel) {
			Obj ("lock", p.transform);
			Obj ("primary", p.transform, false);
			Obj ("secondary", p.transform, false);
			Add<Text> ("Text", Obj ("price", p.transform).transform);
		}
		// Fill makes these two fields as bare objects, so they get an Image here; that gives
		// Snapshot a sprite to report.
		w.primary.AddComponent<Image> ();
		w.secondary.AddComponent<Image> ();
		Add<Text> ("price", w.ItemUpgrade.transform);
		Transform lom = Obj ("Panel", w.LOfMondy.transform).transform;
		foreach (string item in new string[] { "Cash", "Medal", "Grenade", "Armor" }) {
			Obj (item, lom);
			Obj (item + "_withoutnet", lom);
		}
		Transform buyItem = Obj ("Panel", w.SWantoBuyOtherItem.transform).transform;
		foreach (string item in new string[] { "Grenade", "Armor" }) {
			Obj (item, buyItem);
			Obj (item + "_withoutnet", buyItem);
		}
		// The Button on ADS gives the buy dialog's ad an enabled flag that can be read, and icon
		// is a second image beneath it.
		Image ads = Add<Image> ("ADS", Obj ("Panel", w.SWantoBuyGun.transform).transform);
		ads.gameObject.AddComponent<Button> ();
		Add<Image> ("icon", ads.transform);
		Transform upgradeItem = Obj ("Panel", w.SWantoUpgradeItem.transform).transform;
		Obj ("ADS", upgradeItem);
		Obj ("ADS_withoutnet", upgradeItem);

		// Quest1..Quest3 hang under the panel that holds the quest medal label.
		menu.OBQuest.QuestRows = Many ("Quest", 1, 3, menu.OBQuest.TxtMedal.transform.parent);
		foreach (GameObject q in menu.OBQuest.QuestRows) {
			// Substring(5) drops "Quest", so Quest3 gets No 3 and Price 30.
			int no = int.Parse (q.name.Substring (5));
			Add<Slider> ("No", q.transform).value = no;
			Add<Slider> ("Price", q.transform).value = 10 * no;
		}

		// The counter bumps are put on the label objects themselves, and each Animation plays for
		// a quarter second of engine time.
		animation.QuestMedal = menu.OBQuest.TxtMedal.gameObject.AddComponent<Animation> ();
		animation.ShopCash = w.TxtTotalDaller.gameObject.AddComponent<Animation> ();
		animation.ShopMedal = w.TxtTotalMedal.gameObject.AddComponent<Animation> ();
		return menu;
	}

	/// <summary>
	/// Gives each widget, object and sprite field of owner an object or sprite of the field's name
	/// under parent, and each group (OBWeapon) a panel of its own.
	/// </summary>
	static void Fill(object owner, Transform parent)
	{
		foreach (FieldInfo f in owner.GetType ().GetFields ()) {
			if (f.FieldType == typeof(GameObject)) {
				// The Dialogs names start hidden.
				f.SetValue (owner, Obj (f.Name, parent, !Dialogs.Contains (f.Name)));
			} else if (f.FieldType == typeof(Sprite)) {
				f.SetValue (owner, new Sprite { name = f.Name });
			} else if (Widgets.Contains (f.FieldType)) {
				// The component type is only known at run time here, so the generic AddComponent
				// is closed over it through reflection; the component it returns is what the field
				// holds.
				f.SetValue (owner, typeof(GameObject).GetMethod ("AddComponent").MakeGenericMethod (f.FieldType).Invoke (Obj (f.Name, parent), null));
			} else if (f.FieldType.DeclaringType == typeof(MM_manager)) {
				object group = Activator.CreateInstance (f.FieldType);
				f.SetValue (owner, group);
				Fill (group, Obj (f.Name.Substring (2), parent).transform);
			}
		}
	}

	static GameObject Obj(string name, Transform parent, bool active = true)
	{
		GameObject o = new GameObject (name);
		// Setting the parent also adds the object to the parent's child list, which Transform.Find
		// searches.
		o.transform.parent = parent;
		// Hidden objects stay in Engine.Objects, so Snapshot and Host.Find still see them.
		o.SetActive (active);
		return o;
	}

	static T Add<T>(string name, Transform parent) where T : Component, new()
	{
		return Obj (name, parent).AddComponent<T> ();
	}

	static GameObject[] Many(string name, int first, int count, Transform parent, bool active = true)
	{
		// Names count up from first, e.g. Many ("Gun", 0, 4) gives Gun0..Gun3.
		return Enumerable.Range (first, count).Select (i => Obj (name + i, parent, active)).ToArray ();
	}
}
