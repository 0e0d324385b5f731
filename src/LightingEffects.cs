/*
 * Cycles a material's color through the colors array, fading from the color last shown to the next
 * entry over duration seconds each, wrapping to the first.
 */
using UnityEngine;

public class LightingEffects : MonoBehaviour
{

	public Color[] colors;
	public Material mat;
	public float duration = 3f;  

	int index;
	float timer;


	Color currentColor;
	Color startColor;

	// Use this for initialization
	void Start ()
	{
		SetColor(colors[0]);
	}
	
	// Update is called once per frame
	void Update ()
	{
		currentColor = Color.Lerp(startColor,colors[index], timer);
		timer += Time.deltaTime/duration;
		if(timer > 1)
		{
			// Subtracting 1 keeps the overshoot rather than resetting to 0.
			timer--;
			index++;
			if(index >= colors.Length)
			{
				index = 0;
			}
			startColor = currentColor;
		}
		SetColor(currentColor);
	}

	void SetColor(Color color)
	{
		mat.color = color;
	}

}
