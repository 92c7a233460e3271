using UnityEngine;
/// <summary>
/// The name and task of each mission, one entry per level card.
/// </summary>
public class AllMissionInfo : MonoBehaviour {

	public string[] MissionName;
	public string[] MissionTask;
}
