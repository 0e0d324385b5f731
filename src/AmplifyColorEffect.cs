/*
 * Registers the base color effect as an image effect that also runs in edit mode and outputs LDR.
 */
using UnityEngine;

[ImageEffectTransformsToLDR]
[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Amplify Color")]
public sealed class AmplifyColorEffect : AmplifyColorBase {}
