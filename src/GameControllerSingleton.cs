/*
 * Adds no members of its own; all its behavior comes from Singleton<T>.
 */
using UnityEngine;

public class GameControllerSingleton : Singleton<GameControllerSingleton>
{
}
