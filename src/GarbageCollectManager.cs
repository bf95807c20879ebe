/*
 * Forces a full garbage collection every frameFreq frames, checked in Update.
 */
using UnityEngine;

internal class GarbageCollectManager : MonoBehaviour {

    public int frameFreq = 30;
	
	private void Update () {
        if (Time.frameCount % frameFreq == 0){
            System.GC.Collect();
        }
    }
}
