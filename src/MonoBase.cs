using UnityEngine;

/// <summary>
/// Base of the game's singletons; Awake is virtual so that subclasses can extend it.
/// </summary>
public class MonoBase : MonoBehaviour
{
	public virtual void Awake()
	{
	}
}
