/*
 * On click, resets the client session to the zero id, frees unused memory and assets, then
 * asynchronously loads the Login scene.
 */
using System.Collections;
using UnityEngine;

public class LogOut : MonoBehaviour
{
    void OnClick()
    {
        Globals.client.Session = Globals.GuidZero;
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
        StartCoroutine(waitToloadLevel());
    }

    IEnumerator waitToloadLevel()
    {
        yield return new WaitForSeconds(0.01f);
        Application.LoadLevelAsync("Login");
    }

}
