/*
 * Places the gem door in one of three random horizontal slots at Start and fills the other two
 * slots with copies of the panel prefab, all as children of this object.
 */
using UnityEngine;

public class Setup_PorteTriple : MonoBehaviour {

	public GameObject porteGemme;
	public GameObject portePanneau;

	float posX_1 = 1.3333333f;
	/// <summary>
	/// This field has no initializer, so the middle slot sits at local X 0.
	/// </summary>
	float posX_2;
	float posX_3 = -1.33333f;
	GameObject panneau1;
	GameObject panneau2;

	int random_pos;
	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes the upper bound, so the result is 0, 1 or 2, one value per
		// slot.
		random_pos = Random.Range (0,3);

		switch(random_pos)
		{
		case 0:
			porteGemme.transform.localPosition = new Vector3(posX_1,0,0);
			
			panneau1 = (GameObject) Instantiate(portePanneau, transform.position ,Quaternion.identity);
			panneau2 = (GameObject) Instantiate(portePanneau, transform.position ,Quaternion.identity);
			// Each panel is parented first and then given a localPosition, so it is placed
			// relative to this object and the spawn position passed to Instantiate is replaced.
			panneau1.transform.parent = transform;
			panneau2.transform.parent = transform;
			panneau1.transform.localPosition = new Vector3 (posX_2 ,0,0);
			panneau2.transform.localPosition = new Vector3 (posX_3,0,0);
			break;
			
		case 1:
			porteGemme.transform.localPosition = new Vector3(posX_2,0,0);
			
			panneau1 = (GameObject) Instantiate(portePanneau, transform.position ,Quaternion.identity);
			panneau2 = (GameObject) Instantiate(portePanneau, transform.position ,Quaternion.identity);
			panneau1.transform.parent = transform;
			panneau2.transform.parent = transform;
			panneau1.transform.localPosition = new Vector3 (posX_1 ,0,0);
			panneau2.transform.localPosition = new Vector3 (posX_3,0,0);
			break;
			
		case 2:
			// For example, in case 2 the gem sits at -1.33333 and the panels at 0 and 1.3333333,
			// so each slot holds exactly one object.
			porteGemme.transform.localPosition = new Vector3(posX_3,0,0);
			
			panneau1 = (GameObject) Instantiate(portePanneau, transform.position ,Quaternion.identity);
			panneau2 = (GameObject) Instantiate(portePanneau, transform.position ,Quaternion.identity);
			panneau1.transform.parent = transform;
			panneau2.transform.parent = transform;
			panneau1.transform.localPosition = new Vector3 (posX_2 ,0,0);
			panneau2.transform.localPosition = new Vector3 (posX_1,0,0);
			break;
		}
	}
}
