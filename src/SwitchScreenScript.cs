/*
 * Marks the scene as loading, frees unused assets, begins loading the scene named by Target, and
 * animates the label's dots once per second meanwhile.
 */
using UnityEngine;
using System.Collections;

public class SwitchScreenScript : MonoBehaviour {
	public TextMesh loading;
	/// <summary>
	/// Static, so it can be set before this scene starts.
	/// </summary>
	public static string Target = "Menu";
	void Start () {
        Constants.Current_Scene = Constants.Android_Scene.LOADING;

        Resources.UnloadUnusedAssets();
		Application.LoadLevelAsync(Target);
        StartCoroutine(LoadingAnim());
	}
    private IEnumerator LoadingAnim()
    {
        while (true)
        {
            loading.text = "Loading.";
            yield return new WaitForSeconds(1f);
            loading.text = "Loading..";
            yield return new WaitForSeconds(1f);
            loading.text = "Loading...";
            yield return new WaitForSeconds(1f);
        }
    }
	
}
