/*
 * Only exposes a public GameController field and has no behavior of its own.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{

	public GameController GameC;
}
