using UnityEngine;

public class SpawnEnemy : MonoBehaviour {

	public GameObject enemy;
	public GameObject enemy_spawn;
	// Use this for initialization
	void Start () {
		// One enemy at start, then one more on each player entry into the trigger; spawns are
		// never capped.
		Instantiate(enemy, enemy_spawn.transform.position, Quaternion.identity);
	}
	
	// Update is called once per frame
	void Update () {
	}
	 void OnTriggerEnter(Collider other){
		Debug.Log("POURUURURURURUURU");
		if (other.tag == "player") {
			Instantiate(enemy, enemy_spawn.transform.position, Quaternion.identity);
				}
		}
}
