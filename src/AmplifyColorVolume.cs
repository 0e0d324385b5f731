/*
 * Makes the volume base a menu component that always has a BoxCollider.
 */
using UnityEngine;

[RequireComponent( typeof( BoxCollider ) )]
[AddComponentMenu("Image Effects/Amplify Color Volume")]
public class AmplifyColorVolume : AmplifyColorVolumeBase {}
