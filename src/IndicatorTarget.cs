using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI arrow that rotates to show the direction of a target relative to where the player faces;
/// hidden while either transform is not set (or is destroyed).
/// </summary>
public class IndicatorTarget : MonoBehaviour {
	
	public Transform target;
	public Transform myPlayer;
	public RectTransform myTransform;
	
	private Camera mainCameraPlayer;
	
	private CanvasGroup CG;
	
	public void setTarget(Transform T){
		
		target = T;
	
	}
	
	public void setPlayerTarget(Transform P){
		myPlayer = P;
	}
	
	
	void Start(){
		
		if(Camera.main){
		mainCameraPlayer = Camera.main;
		
		}
		
		
		CG = GetComponent<CanvasGroup>();
		
		// Starts hidden so nothing shows before a target is set.
		CG.alpha = 0;
	}
	
	
	  
float AngleBetweenVector2(Vector2 vec1, Vector2 vec2)
{
Vector2 difference = vec2 - vec1;
float sign = (vec2.y < vec1.y)? -1.0f : 1.0f;
return Vector2.Angle(Vector2.right, difference) * sign;
}
	

	
	void Update(){
		
		if(target != null && myPlayer != null){
			CG.alpha = 1;
			
				
			Vector3 Diff = myPlayer.transform.position - target.position;
			
			
			// Vector3.Angle is unsigned (0 to 180); the side the target lies on, from the cross
			// product's up component, gives it a sign, so left and right turn the arrow apart.
			float angle = Vector3.Angle(Diff, myPlayer.transform.forward);
			if(Vector3.Cross(Diff, myPlayer.transform.forward).y < 0)
				angle = -angle;
		
			
			
			myTransform.rotation = Quaternion.Euler(0,0,angle);
			
			
		}else{
			CG.alpha = 0;
		}
		
		
	}
}
