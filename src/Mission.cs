/*
 * Serializable record of one mission's root, toggled groups and its levels.
 */
using UnityEngine;

[System.Serializable]
public class Mission
{
	public string Name;
	public GameObject MissionGame;
	public GameObject ActiveObjects;
	public GameObject DeactiveObjects;
	public Level[] Levels;
}
