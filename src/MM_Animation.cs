using UnityEngine;
/// <summary>
/// Bumps a currency label while its counter animation runs.
/// </summary>
public class MM_Animation : MonoBehaviour {

	public Animation QuestMedal;
	public Animation ShopCash;
	public Animation ShopMedal;

	public void QuestMedalA()
	{
		QuestMedal.Play ();
	}
	public void ShopCashA()
	{
		ShopCash.Play ();
	}
	public void ShopMedalA()
	{
		ShopMedal.Play ();
	}
}
