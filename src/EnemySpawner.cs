/*
 * Keeps one instance of each of five enemy prefabs alive, spawning each at the position of a scene
 * object named e1 to e5. Start creates all five. Every frame, Update re-creates any instance whose
 * reference compares equal to null, which Unity's overloaded == reports once that object has been
 * destroyed. Replacing the fourth enemy also sets up and loads an audio ad.
 */
using UnityEngine;

[System.Serializable]
public class EnemySpawner : MonoBehaviour
{
    public GameObject enemy1;
    public GameObject enemy2;
    public GameObject enemy3;
    public GameObject enemy4;
    public GameObject enemy5;
    private GameObject enemyIns1;
    private GameObject enemyIns2;
    private GameObject enemyIns3;
    private GameObject enemyIns4;
    private GameObject enemyIns5;
    public bool startInsTopEnemy = false;

    public virtual void Start()
    {
        // GameObject.Find runs on every spawn, so if an e1 to e5 object is absent, .transform
        // throws a NullReferenceException.
        enemyIns1 = (GameObject) GameObject.Instantiate(enemy1, GameObject.Find("e1").transform.position, Quaternion.identity);
        enemyIns2 = (GameObject) GameObject.Instantiate(enemy2, GameObject.Find("e2").transform.position, Quaternion.identity);
        enemyIns3 = (GameObject) GameObject.Instantiate(enemy3, GameObject.Find("e3").transform.position, Quaternion.identity);
        enemyIns4 = (GameObject) GameObject.Instantiate(enemy4, GameObject.Find("e4").transform.position, Quaternion.identity);
        enemyIns5 = (GameObject) GameObject.Instantiate(enemy5, GameObject.Find("e5").transform.position, Quaternion.identity);
    }

    public virtual void Update()
    {
        if (enemyIns1 == null)
        {
            // Logs once for each respawn of the first enemy.
            Debug.Log("The enemy instantiate is " + enemyIns1);
            enemyIns1 = (GameObject) GameObject.Instantiate(enemy1, GameObject.Find("e1").transform.position, Quaternion.identity);
        }
        
        if (enemyIns2 == null)
            enemyIns2 = (GameObject) GameObject.Instantiate(enemy2, GameObject.Find("e2").transform.position, Quaternion.identity);
        
        if (enemyIns3 == null)
            enemyIns3 = (GameObject) GameObject.Instantiate(enemy3, GameObject.Find("e3").transform.position, Quaternion.identity);
        
        if (enemyIns4 == null)
        {
            enemyIns4 = (GameObject) GameObject.Instantiate(enemy4, GameObject.Find("e4").transform.position, Quaternion.identity);
            // Runs only when the fourth enemy is replaced, so the ad setup and load repeat on
            // every respawn of it.
            AdController.initAdWithSectionId("YOUR_AD_SECTION_ID", AdController.TYPE_AUDIO);
            AdController.loadAudioAd();
        }
        
        if (enemyIns5 == null)
            enemyIns5 = (GameObject) GameObject.Instantiate(enemy5, GameObject.Find("e5").transform.position, Quaternion.identity);
    }
}
