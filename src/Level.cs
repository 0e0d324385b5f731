/*
 * Serializable record of one level's root object and its two toggled object groups.
 */
using UnityEngine;

[System.Serializable]
public class Level
{
	public string Name;
	public GameObject LevelGame;
	public GameObject ActiveObjects;
	public GameObject DeactiveObjects;
}
