/*
 * Gives the gem a random element at Start and colours it to match. When a ball of the same element
 * collides with the gem, touche is set, and Update then opens the two door halves.
 */
using UnityEngine;

public class collisionGemme : MonoBehaviour {
	public GameObject porteBas;
	public GameObject porteHaut;

	float speed_openPorte = 0.5f;

	bool touche;
	string gemmeState;
	public GameObject gemme;
	public Material IceMat;
	public Material FireMat;
	public Material ElecMat;
	public Light gemmeLight;
	public ParticleSystem gemmeParticles;
	// Use this for initialization
	void Start () {
		// The upper bound is exclusive, and results 0, 1 and 2 match the cases. Any other value
		// leaves gemmeState null, so no ball tag can set touche.
		int random_gemmeEtat = Random.Range(0,GameState.maxColors);
		switch(random_gemmeEtat)
		{
		case 1 :
			gemmeState = "Ice";
			gemme.renderer.material = IceMat;
			gemmeLight.color = Color.cyan;
			gemmeParticles.startColor = Color.cyan;
			break;
		case 0 :
			gemmeState = "Fire";
			gemme.renderer.material = FireMat;
			gemmeLight.color = Color.red;
			gemmeParticles.startColor = Color.red;
			break;
		case 2 :
			gemmeState = "Elec";
			gemme.renderer.material = ElecMat;
			gemmeLight.color = Color.yellow;
			gemmeParticles.startColor = Color.yellow;
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Once touche is set, the doors slide back on every frame and the Play call runs on every
		// frame.
		if (touche) {
			porteHaut.transform.Translate(Vector3.back * Time.deltaTime * speed_openPorte);
			porteBas.transform.Translate(Vector3.back * Time.deltaTime * speed_openPorte);
			animation.Play("disappearGemme");
		}
	}
	
	void speedPorte(){ 
		speed_openPorte = 6;
	}

	void destroyGemme(){
		Destroy(porteHaut);
		Destroy(porteBas);
		Destroy(this.gameObject);
	}

	void OnCollisionEnter(Collision collision){
		Debug.Log (collision.collider.tag);
		if (collision.collider.tag == "IceBall" && gemmeState == "Ice"){
			touche = true;
		}
		
		if (collision.collider.tag == "FireBall" && gemmeState == "Fire"){
			touche = true;
		}
		
		if (collision.collider.tag == "ElecBall" && gemmeState == "Elec"){
			touche = true;
		}
	}
}
