using UnityEngine;

public class Win : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {}

	void OnCollisionEnter(Collision collision){
		Debug.Log (collision.collider.tag);
		if (collision.collider.tag == "player") {
			// Disables the player's Move component to stop the run before the state switches to
			// "win".
			GameObject.Find ("Player").GetComponent<Move>().enabled = false;
			Debug.Log ("win");
			GameState.gameState = "win";
		}
	}
}
