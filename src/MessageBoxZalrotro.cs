using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Message box of the results panel; GameUp activates it and Close hides it again.
/// </summary>
public class MessageBoxZalrotro : MonoBehaviour {

	public Text Message;

	public void UpdateMessage(string msg){
		Message.text = msg;
	}

	public void Close(){
		gameObject.SetActive (false);
	}
}
