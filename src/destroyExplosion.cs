using UnityEngine;

public class destroyExplosion : MonoBehaviour {

	private float birthTime;
	public float killTime = 2.0f;
	// Use this for initialization
	void Start () {
		birthTime = Time.time;

	}
	
	// Update is called once per frame
	void Update () {
		// Removes the object once killTime seconds, 2 by default, have passed since Start.
		if (Time.time > birthTime + killTime) {
			Destroy (this.gameObject);
				}
	}
	
}
