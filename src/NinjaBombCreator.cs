/*
 * Spawns a bomb at a random point after a random wait of 1.2 to 2 seconds, again and again, and
 * removes each bomb after six seconds whether or not it was hit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NinjaBombCreator : MonoBehaviour
{
    public GameObject bombPrefab;
    public Transform[] createPoints;
    public float minDelay = 1.2f;
    public float maxDelay = 2;
    void Start()
    {
        
        StartCoroutine(CreateBomb());
    }

    IEnumerator CreateBomb(){
     while(true) { 
     float delay = Random.Range(minDelay, maxDelay);
     yield return new WaitForSeconds(delay);

     // Integer Range excludes its upper bound, so every point can be picked; createPoints must not
     // be empty.
     int createIndex = Random.Range(0, createPoints.Length);
     Transform createPoint = createPoints[createIndex];
     var createdBomb = Instantiate(bombPrefab, createPoint.position, createPoint.rotation);
     Destroy(createdBomb, 6);
     }
    }

}
