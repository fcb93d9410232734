/*
 * A prize box whose calls restart its animation clips; a jump with a coin also spawns a coin
 * prefab near the spawn point.
 */
using UnityEngine;

public class Gift : MonoBehaviour {

    public GameObject spawningCoinPrefab;
    public Transform coinSpawnPoint;

    public Animation prizeAnimation;

    public GameObject insideCoinsObj;

    public void Fall() {
        
    }

    public void Open() {
        // Stopping first makes the clip restart from the beginning even if a clip is already
        // running.
        prizeAnimation.Stop();
        prizeAnimation.Play("prize_open");
    }

    public void JumpWithCoin() {
        prizeAnimation.Stop();
        prizeAnimation.Play("prize_jump");
        SpawnCoin();
    }

    public void JumpEmpty() {
        prizeAnimation.Stop();
        prizeAnimation.Play("prize_jump");
    }

    public void HideInsideCoins() {
        insideCoinsObj.SetActive(false);
    }

    public void ShowInsideCoins() {
        insideCoinsObj.SetActive(true);
    }

    void SpawnCoin() {
        float _dist = 0.5f;
        // The offset is random on x and z within ±0.5, with y unchanged; for example, (0.3, 0,
        // -0.1) is added to the spawn point.
        Vector3 _spawnPosOffset = new Vector3(Random.Range(-_dist, _dist), 0, Random.Range(-_dist, _dist));
        Instantiate(spawningCoinPrefab, coinSpawnPoint.position + _spawnPosOffset, coinSpawnPoint.rotation);
    }
}
