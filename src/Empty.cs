/*
 * Frees memory on start, then after a brief coroutine delay begins loading the "Slot Machine"
 * scene asynchronously.
 */
using UnityEngine;
using System;
using System.Collections;

public class Empty : MonoBehaviour
{

    void Start()
    {
        GC.Collect();
        Resources.UnloadUnusedAssets();
        StartCoroutine(waitToloadLevel());
    }

    void Update()
    {

    }

	IEnumerator waitToloadLevel()
	{
		yield return new WaitForSeconds(0.01f);
		Application.LoadLevelAsync("Slot Machine");
	}
}
