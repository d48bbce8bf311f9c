// Stand-in for NGUI's UIProgressBar: only its value, kept within 0..1.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	float barValue;

	public float value
	{
		get { return barValue; }
		set { barValue = Mathf.Clamp01(value); }
	}
}
