using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One item of the gameplay inventory grid, a toggle in its category's group. Selecting it
/// reports the item to the GamePlayInventory that drew it.
/// </summary>
public class InventoryItem : MonoBehaviour {

	public Toggle ItemToggle;
	public Text ItemName;
	public Image Icon;

	public string category;
	public string itemName;
	public float damage;
	public int index;

	GamePlayInventory owner;

	public void AddProperties(ToggleGroup group, string cat, string _name, float dmg, int _index, GamePlayInventory _owner){
		category = cat;
		itemName = _name;
		damage = dmg;
		index = _index;
		owner = _owner;

		if (ItemToggle == null) {
			ItemToggle = GetComponent<Toggle> ();
		}
		ItemToggle.group = group;

		ItemName.text = _name;
		gameObject.name = _name;
	}

	public void actionOfItem(){
		ItemToggle.isOn = true;

		Sprite icon = null;
		if (Icon != null) {
			icon = Icon.sprite;
		}

		owner.SelectedItem (itemName, damage, category, index, icon);
	}

	public float getDmg(){
		return damage;
	}
}
