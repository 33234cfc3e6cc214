using UnityEngine;

public class DontDestroy : MonoBehaviour {
    // Use this for initialization
	void Start () {
        // Keeps this whole object, children included, through later scene loads.
        DontDestroyOnLoad(this.gameObject);
	}

    // Update is called once per frame
	void Update () {
	
	}
}
