// Stand-in for the GUI Animator package: its namespace, so the scripts' usings compile; it animates nothing.
using UnityEngine;

namespace GUIAnimator {

	public class GUIAnim : MonoBehaviour {
	}
}
