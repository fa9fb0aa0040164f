/*
 * Spawns coins at three randomly picked spawners.
 */
using UnityEngine;
using System.Collections.Generic;
public class CoinGround : MonoBehaviour
{
    public List<Spawner> coinSpawners;

    void Start()
    {

    }

    void Update()
    {

    }
    public void InitCoinSpawner()
    {
        // Indices run from 1 to Count minus 1, so the first spawner is never picked, and the three
        // picks may repeat.
        int indx = Random.Range(1, coinSpawners.Count);
        coinSpawners[indx].Spawner_Object();//挨着的假设有钱
        int indx2 = Random.Range(1, coinSpawners.Count);
        coinSpawners[indx2].Spawner_Object();//挨着的假设有钱
        int indx3 = Random.Range(1, coinSpawners.Count);
        coinSpawners[indx3].Spawner_Object();//挨着的假设有钱
    }
}
