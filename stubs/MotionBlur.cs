// Stand-in for the MotionBlur image effect: keeps the amount that the scripts set, draws nothing.
using UnityEngine;

public class MotionBlur : MonoBehaviour
{
	public float blurAmount;
}
