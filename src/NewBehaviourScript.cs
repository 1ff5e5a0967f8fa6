using UnityEngine;

/// <summary>
/// Empty component; attaching it adds no behaviour to a GameObject.
/// </summary>
public class NewBehaviourScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
