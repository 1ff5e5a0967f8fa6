/*
 * While GameState.gameState equals "game", slides both door halves backward at 2 units per second
 * and plays the disappearGemme animation.
 */
using UnityEngine;

public class porteEntree : MonoBehaviour {
	public GameObject porteBas;
	public GameObject porteHaut;
	float speed_openPorte= 2;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (GameState.gameState == "game") {
			porteHaut.transform.Translate(Vector3.back * Time.deltaTime * speed_openPorte);
			porteBas.transform.Translate(Vector3.back * Time.deltaTime * speed_openPorte);
			animation.Play("disappearGemme");
		}
	}
	
	void speedPorte(){
		speed_openPorte = 6;
	}



	void destroyGemme(){
		// Destroys the parent object, which takes this object with it.
		Destroy(this.transform.parent.gameObject);
	}
}
