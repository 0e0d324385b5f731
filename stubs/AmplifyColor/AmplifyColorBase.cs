// Stand-in for Amplify Color's base classes: no colour grading; the effect and volume only exist.
using UnityEngine;

public class AmplifyColorBase : MonoBehaviour {
}

public class AmplifyColorVolumeBase : MonoBehaviour {
}
