/*
 * Scrolls the material's main texture vertically by 0.01 UV per second of game time. The offset is
 * computed from Time.time each frame, so no state accumulates.
 */
using UnityEngine;

public class WaterMovement : MonoBehaviour {

	[HideInInspector]
	public Renderer rend;
	float scrollSpeed = 0.01f;
	// Use this for initialization
	void Start () {
		rend=GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {

		float offset = Time.time * scrollSpeed;
		float yOffset = 0f;
		rend.material.SetTextureOffset("_MainTex", new Vector2(yOffset,offset));
	}
}
