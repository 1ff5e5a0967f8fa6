using UnityEngine;

public class TextureSlide : MonoBehaviour {
	
	public int materialIndex = 0;
	public Vector2 uvAnimationRate = new Vector2( 0.0f, -1.0f );
	public string textureName = "_MainTex";

	Vector2 uvOffset = Vector2.zero;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The offset grows even while hidden, so scrolling resumes where it would have been; a
		// rate of (0,-1) moves one texture length per second.
		uvOffset += ( uvAnimationRate * Time.deltaTime );
		if( renderer.enabled ) 
		{
			renderer.materials[ materialIndex ].SetTextureOffset( textureName, uvOffset );
		}
	}
}
