/*
 * Spawns a gift at a random point after a random wait of 1.2 to 2 seconds, again and again,
 * choosing a diamond or a coin and removing each after six seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NinjaCoinCreator : MonoBehaviour
{
    public GameObject coinPrefab;
    public GameObject diamondPrefab;
    public Transform[] createPoints;
    public float minDelay = 1.2f;
    public float maxDelay = 2;

    void Start()
    {
        
        StartCoroutine(CreateGift());
    }

    IEnumerator CreateGift(){
     while(true) { 
     float delay = Random.Range(minDelay, maxDelay);
     yield return new WaitForSeconds(delay);

     // Integer Range gives 0 to 19 and only 1 picks the diamond, so one gift in twenty is a
     // diamond and the rest are coins.
     int coinPrefabIndex = Random.Range(0, 20);

     if(coinPrefabIndex == 1) { 
     int createIndex = Random.Range(0, createPoints.Length);
     Transform createPoint = createPoints[createIndex];
     var createdBomb = Instantiate(diamondPrefab, createPoint.position, createPoint.rotation);
     Destroy(createdBomb, 6);
     }
     else {
     int createIndex = Random.Range(0, createPoints.Length);
     Transform createPoint = createPoints[createIndex];
     var createdBomb = Instantiate(coinPrefab, createPoint.position, createPoint.rotation);
     Destroy(createdBomb, 6);}
     }
    }
}
