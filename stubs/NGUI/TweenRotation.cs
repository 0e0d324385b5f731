// Stand-in for NGUI's TweenRotation: only switched on and off; it turns nothing.
using UnityEngine;

public class TweenRotation : Behaviour {
}
