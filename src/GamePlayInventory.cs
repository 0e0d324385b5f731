/*
 * Builds one category's share of the player's inventory as a grid of toggle items and shows which
 * one is selected. Start, and UpdateGPInventory on later calls, filter
 * InventorySystem.ListOfPlayerInventory by CategoryType into mySelectedInventoryItems.
 * DrawingTasks then instantiates one prefab per entry, and selectDefault activates the
 * highest-valued one. Each InventoryItem receives this component. SelectedItem raises the
 * UpdateInventory event and updates the selected icon and name.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GamePlayInventory: MonoBehaviour {
	public InventorySystem InvSystem;
	public string CategoryType;
	public Transform ParentObj;
	public int size;
	public ToggleGroup TGLgroup;
	public GameObject Prefab;
	public Image SelectedIcon;
	public Text SelectedName;
	
	public int columnCount=1;
	public List<InventoryItem> myInventoryItems=new List<InventoryItem>();
	public List<InventorySystem.Invetory> mySelectedInventoryItems=new List<InventorySystem.Invetory>();
	void Start(){
		// Falls back to the inspector reference when no InventorySystem is found in the scene.
		if (FindObjectOfType<InventorySystem>()){
			InvSystem = FindObjectOfType<InventorySystem>();
		}
		
		for(int i=0;i<InvSystem.ListOfPlayerInventory.Count;i++){
			if(InvSystem.ListOfPlayerInventory[i].getCatName() == CategoryType){
				mySelectedInventoryItems.Add(InvSystem.ListOfPlayerInventory[i]);
			}
		}
		
		// An empty category draws nothing, which also keeps selectDefault from reading index 0 of
		// an empty list.
		size = mySelectedInventoryItems.Count;
		if(size>0){
			DrawingTasks();
		}
	}
	
	public void UpdateGPInventory(){
		
		if (InvSystem == null && FindObjectOfType<InventorySystem>()){
			InvSystem = FindObjectOfType<InventorySystem>();
		}
		
		
		// Old item objects are destroyed before rebuilding, so repeated updates do not stack
		// duplicates.
		if(myInventoryItems.Count>0){
			for(int i=0;i<myInventoryItems.Count;i++){
				Destroy(myInventoryItems[i].gameObject);
			}
		}
		
		myInventoryItems.Clear();
		mySelectedInventoryItems.Clear();
		myInventoryItems = new List<InventoryItem>();
		mySelectedInventoryItems = new List<InventorySystem.Invetory>();
		
		for(int i=0;i<InvSystem.ListOfPlayerInventory.Count;i++){
			if(InvSystem.ListOfPlayerInventory[i].getCatName() == CategoryType){
				mySelectedInventoryItems.Add(InvSystem.ListOfPlayerInventory[i]);
			}
		}
		
		size = mySelectedInventoryItems.Count;
		if(size>0){
			DrawingTasks();
		}
	}
	
	public void DrawingTasks(){
		// taking tasking prefab dimensions for future references, in order to define it's position into a layout
		RectTransform rowRectTransform = Prefab.GetComponent<RectTransform>();
		RectTransform containerRectTransform = gameObject.GetComponent<RectTransform>();
		
		// calculate the width and hight for each cell according to the at: Container, Prefab And column count
		float width = containerRectTransform.rect.width / columnCount;
		// Cells keep the prefab's aspect ratio: a 300-wide container, 2 columns and a 100×50
		// prefab give width 150, ratio 1.5 and height 75.
		var ratio = width / rowRectTransform.rect.width;
		var height = rowRectTransform.rect.height * ratio;
		var rowCount = size / columnCount;
		
		// Rounds the row count up: 5 items in 2 columns make 2 full rows plus 1 partial row, so 3.
		if (size % columnCount > 0)
			rowCount++;
		
		// adjust the height of the container so that it will just barely fit all its children
		var scrollHeight = height * rowCount;
		// The container is centred vertically on its anchors; 3 rows of 75 give offsets of -112.5
		// and +112.5.
		containerRectTransform.offsetMin = new Vector2(containerRectTransform.offsetMin.x, -scrollHeight / 2);
		containerRectTransform.offsetMax = new Vector2(containerRectTransform.offsetMax.x, scrollHeight / 2);
		
		var j = 0;
		
		for (var i = 0; i < size; i++)
		{
			// j counts rows from 1, so the first row's bottom edge sits one cell height below the
			// container's top.
			if (i % columnCount == 0)
				j++;
			
			
			// create a new item and set it to be a child of the scroll view's content container
			
			var item = Instantiate(Prefab);
			item.transform.SetParent (ParentObj.transform,false);
			RectTransform rectTransform = item.GetComponent<RectTransform>();
			
			
			// Positions are measured in this object's rect but applied to children of ParentObj.
			float x = -containerRectTransform.rect.width / 2 + width * (i % columnCount);
			float y = containerRectTransform.rect.height / 2 - height * j;
			
			rectTransform.offsetMin = new Vector2(x, y);
			
			// offsetMax is derived from the offsetMin just set, giving each cell exactly width by
			// height.
			x = rectTransform.offsetMin.x + width;
			y = rectTransform.offsetMin.y + height;
			
			rectTransform.offsetMax = new Vector2(x, y);
			
			rectTransform.localScale = new Vector3(1f, 1f, 1f);
			// Unit scale and z = 0 keep instantiated items flat in the canvas.
			rectTransform.localPosition = new Vector3(rectTransform.localPosition.x, rectTransform.localPosition.y, 0);
			
			InventoryItem tempItem = item.GetComponent<InventoryItem>();
			string sn = mySelectedInventoryItems[i].getName();
			float dmg = mySelectedInventoryItems[i].getValue();
			int index = mySelectedInventoryItems[i].getIndex();
			// Each item receives the toggle group, its entry's name, value and index, and this
			// component.
			tempItem.AddProperties(TGLgroup,CategoryType, sn, dmg, index, this);
			myInventoryItems.Add(tempItem);
		}
		selectDefault ();
	}
		
	private void selectDefault(){
		
		// Finds the largest value, then activates every item whose getDmg equals it, so a tie
		// activates more than one.
		float maxVal = mySelectedInventoryItems [0].getValue ();
		
		if (mySelectedInventoryItems.Count > 1) {
			for (int i=1; i<mySelectedInventoryItems.Count; i++) {
				if(mySelectedInventoryItems[i].getValue() > maxVal){
					maxVal = mySelectedInventoryItems[i].getValue();
				}
			}
		}
		
		for(int i=0;i<myInventoryItems.Count;i++){
			if(myInventoryItems[i].getDmg() == maxVal){
				myInventoryItems[i].actionOfItem();
			}
		}
				
		
	}
	
	public void SelectedItem(string _name,float _damage,string _cat, int _index, Sprite _bg) {
		
		// The null check skips the event when nothing has subscribed to it.
		if (MyEventHandler.UpdateInventory != null) {
			MyEventHandler.UpdateInventory(_cat,_name,_damage);
		}
		
		SelectedIcon.overrideSprite = _bg;
		SelectedName.text = _name;
	}
}
