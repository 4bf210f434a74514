// Stand-in for the Standard Assets motion blur image effect: keeps the amount, draws nothing.
using UnityEngine;

public class MotionBlur : MonoBehaviour
{
	public float blurAmount;
}
