/*
 * Polls once per frame until Constants.BeginPressed is true, then starts static behaviour on each
 * enemy in StaticEnemies, once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Sniper3DStaticEnemyHandler : MonoBehaviour
{
    public EnemyScript[] StaticEnemies;

    private IEnumerator Start()
    {
        while(!Constants.BeginPressed) yield return null;
        foreach(var en in StaticEnemies)
            en.StartStaticBehaviour();
    }
	
    private void Update()
    {
	    	
    }
}
