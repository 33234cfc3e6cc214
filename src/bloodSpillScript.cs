/*
 * Hides a green-tinted blood sprite at zero scale, then on request waits, detaches it, places it
 * at a given transform and tweens it to a random near-full size.
 */
using UnityEngine;
using System.Collections;

public class bloodSpillScript : MonoBehaviour {

	public GameObject bloodSpill;
	public bool is_indoor_enemy;

	// Use this for initialization
	void Start () {
		SetBloodColor();
		bloodSpill.transform.localScale = Vector3.zero;
	}

	void SetBloodColor(){
		bloodSpill.GetComponent<SpriteRenderer>().color = Color.green;
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void spillBlood(Transform ObjectTrans, float time = 0f) {
		StartCoroutine(SpillBlood(ObjectTrans, time));
	}
	
	public IEnumerator SpillBlood (Transform ObjectTrans, float time) {
		yield return new WaitForSeconds(time);
		// Skips the spill if either object was destroyed during the wait.
		if (bloodSpill && ObjectTrans) {
			// Detaching keeps the spill alive and still when its parent moves or is destroyed.
			bloodSpill.transform.parent = null;
			bloodSpill.transform.position = new Vector3(ObjectTrans.position.x, ObjectTrans.position.y, ObjectTrans.position.z);
	
			Vector3 scaleTo = new Vector3(Random.Range(0.8f,1), Random.Range(0.8f,1), Random.Range(0.8f,1));        
			LeanTween.scale(bloodSpill, scaleTo, Random.Range(2.0f, 4.0f));
		}
		yield return null;
	}	

}
