using UnityEngine;

using HedgehogTeam.EasyTouch; // EasyTouch namespace declaration

// This example shows how modify the picked layer for select one or more layer
// without touch the inspector params
public class MultiLayerUI : MonoBehaviour {

	public void SetAutoSelect(bool value){

		// Change dynamically the value you want
		EasyTouch.SetEnableAutoSelect(value);
		
	}
	
	public void SetAutoUpdate(bool value){
		EasyTouch.SetAutoUpdatePickedObject(value);
		
	}
	
	/// <summary>
	/// Toggles layer 8 in EasyTouch's 3D pickable mask; Layer2 and Layer3 do the same for layers 9
	/// and 10.
	/// </summary>
	public void Layer1(bool value){
		// Get the actual layer mask
		LayerMask tmp = EasyTouch.Get3DPickableLayer();
		// Adding ORs in 1<<8 (256); removing uses ~(~m | 256), which equals m & ~256, e.g. 768
		// becomes 512.
		if (value){
			// add the layer
			tmp = tmp | 1<<8;
		}
		else{
			// remove the layer
			tmp = ~ (~tmp | 1<<8);
		}

		// Set the new layer
		EasyTouch.Set3DPickableLayer(tmp);
		
	}
	public void Layer2(bool value){
		// Get the actual layer mask
		LayerMask tmp = EasyTouch.Get3DPickableLayer();
		if (value){
			// add the layer
			tmp = tmp | 1<<9;
		}
		else{
			// remove the layer
			tmp = ~ (~tmp | 1<<9);
		}
		// Set the new layer
		EasyTouch.Set3DPickableLayer(tmp);
		
	}
	public void Layer3(bool value){
		// Get the actual layer mask
		LayerMask tmp = EasyTouch.Get3DPickableLayer();
		if (value){
			// add the layer
			tmp = tmp | 1<<10;
		}
		else{
			// remove the layer
			tmp = ~ (~tmp | 1<<10);
		}
		
		// Set the new layer
		EasyTouch.Set3DPickableLayer(tmp);
		
	}

}
