/*
 * Moves a projectile forward each frame. It is removed after killTime seconds, or on its first
 * collision, which also spawns an explosion at its position.
 */
using UnityEngine;

public class destroyBullet : MonoBehaviour {

	public GameObject rightHand;
	public GameObject code_principal;
	public float bulletSpeed;
	public GameObject explosionPrefab;
	private float birthTime;
	public float killTime = 5.0f;
	// Use this for initialization
	void Start () {
		birthTime = Time.time;
		// Stops this bullet's collider from colliding with the object named Player.
		Physics.IgnoreCollision (collider, GameObject.Find ("Player").collider);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (rightHand.transform.forward * Time.deltaTime * bulletSpeed);
		if (Time.time > birthTime + killTime) {
			Destroy (this.gameObject);
				}
	}
	void OnCollisionEnter(Collision collision){
		Debug.Log (collision.collider.tag);

		Instantiate (explosionPrefab, transform.position, transform.rotation);
		Destroy (this.gameObject);
	}
}
