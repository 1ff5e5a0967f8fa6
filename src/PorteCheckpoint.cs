/*
 * Once the tagged player enters this trigger, it sets the checkpoint flag in GameState and raises
 * Move.speed, and Update then slides the two airlock halves apart every frame.
 */
using UnityEngine;

public class PorteCheckpoint : MonoBehaviour {

	public GameObject sas_gauche;
	public GameObject sas_droit;
	float speed_openPorte = 10;
	bool touche;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (touche) {
			sas_gauche.transform.Translate(Vector3.right * Time.deltaTime * speed_openPorte);
			sas_droit.transform.Translate(Vector3.left * Time.deltaTime * speed_openPorte);
		}
	}
	void speedPorte(){
		speed_openPorte = 6;
	}

	void destroyGemme(){
		Destroy(this.transform.parent.gameObject);
	}
	 void OnTriggerEnter(Collider other){
		if (other.tag == "player") {
			GameState.checkpoint_active = true;
			// Nothing resets touche, and each new entry adds another 0.5, so two entries raise the
			// speed by 1.
			touche = true;
			Move.speed += 0.5f;
				}
	}

}
