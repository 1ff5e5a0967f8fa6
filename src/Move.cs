using UnityEngine;

public class Move : MonoBehaviour {

	public static float speed = 10;

	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.forward * Time.deltaTime * speed);
	}
}
