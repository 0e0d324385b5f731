/*
 * Fades this object's CanvasGroup in and out, swapping the Image's sprite from ImagesCollections
 * each time the alpha timer falls back to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageChanger : MonoBehaviour {


	public Sprite[] ImagesCollections;
	public Image targetImage;
	int indexOfImage;
	bool isChanged;
	CanvasGroup CG;
	float timer;

	public float timeOfChange = 2F, speedOfchange = 2F;

	void Start () {
		CG = GetComponent<CanvasGroup> ();
		targetImage = GetComponent<Image> ();
		indexOfImage = 0;
		isChanged = false;
	}
	

	void Update () {
		if (!isChanged) {
			timer += Time.deltaTime * speedOfchange;
			if (timer >= timeOfChange) {
				timer = timeOfChange;
				isChanged = true;
			}
			CG.alpha = timer;
		} else {
			timer-=Time.deltaTime*speedOfchange;
			CG.alpha = timer;
			if (timer <= 0.0F) {
				timer = 0.0F;
				UpdateImage ();
				isChanged = false;
			}
		}
	}

	void UpdateImage(){
		// The increment comes first, so the first swap shows index 1; with three sprites the order
		// runs 1, 2, 0, 1.
		indexOfImage++;
		if (indexOfImage >= ImagesCollections.Length) {
			indexOfImage = 0;
		}
		targetImage.overrideSprite = ImagesCollections [indexOfImage];
	}
}
