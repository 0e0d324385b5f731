using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's gameplay inventory. Categories are "BaseBall Bat", "Handgun Pistol" and
/// "Assault Rifle", the names PlayerInputCtrl maps to weapons 0, 1 and 2.
/// </summary>
public class InventorySystem : MonoBehaviour {

	[System.Serializable]
	public class Invetory {
		public string category;
		public string name;
		// Damage of the item.
		public float value;
		public int index;

		public Invetory(){
		}

		public Invetory(string _category, string _name, float _value, int _index){
			category = _category;
			name = _name;
			value = _value;
			index = _index;
		}

		public string getCatName(){
			return category;
		}

		public string getName(){
			return name;
		}

		public float getValue(){
			return value;
		}

		public int getIndex(){
			return index;
		}
	}

	public List<Invetory> ListOfPlayerInventory = new List<Invetory>();
}
