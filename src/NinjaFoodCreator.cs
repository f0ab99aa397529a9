/*
 * Spawns a random food prefab at a random point every 0.1 to 1 seconds in an endless coroutine,
 * removing each after six seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NinjaFoodCreator : MonoBehaviour
{

    public GameObject[] foodPrefab;
    public Transform[] createPoints;
    public float minDelay = .1f;
    public float maxDelay = 1;
    void Start()
    {
        
        StartCoroutine(CreateFood());
    }

    IEnumerator CreateFood(){
     while(true) { 
     float delay = Random.Range(minDelay, maxDelay);
     yield return new WaitForSeconds(delay);

     int createIndex = Random.Range(0, createPoints.Length);
     Transform createPoint = createPoints[createIndex];
     // Range(0, 5) gives 0 to 4, so only the first five prefabs are used and the array needs at
     // least five entries.
     int createFoodIndex = Random.Range(0, 5);
     var food = Instantiate(foodPrefab[createFoodIndex], createPoint.position, createPoint.rotation);
     Destroy(food, 6);
     }
    }
}
