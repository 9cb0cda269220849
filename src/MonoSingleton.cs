/*
 * In Awake, after MonoBase.Awake runs, stores each instance as the static Instance, so the latest
 * Awake wins.
 */
using UnityEngine;

public class MonoSingleton<T> : MonoBase where T: class  {

	public static T Instance;
	
	public MonoSingleton()
	{
		
	}
	
	override public void Awake()
	{
        base.Awake();

		MonoSingleton<T>.Instance = this as T;
		
	}
	
}
