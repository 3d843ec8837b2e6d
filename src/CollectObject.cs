/*
 * A collectible that can spin. On first contact with the scene's ball, it credits a collection to
 * the game manager, spawns a particle effect at its position, plays sound 3 and shrinks to zero
 * scale.
 */
using UnityEngine;
using System.Collections;

public class CollectObject : MonoBehaviour {
	public bool rotate;
	/// <summary>
	/// Stops the ball from collecting the same item twice while it shrinks; Collect clears it only
	/// after the scale reaches zero.
	/// </summary>
	bool collected;
	public GameObject ParticlePrefab;
	SceneManager sceneManager;

	void Start () {
		sceneManager = SceneManager.instance;
	}

	void LateUpdate () {
		// Turns 100 degrees per second about its own up axis, independent of frame rate, when rotate is on.
		if (rotate) {
			transform.Rotate (Vector3.up * Time.deltaTime * 100);
		}
		
	}

	void OnTriggerEnter(Collider collider){
		if (collider.gameObject == sceneManager.BallObject && !collected) {
			collected = true;
			StartCoroutine (Collect ());
			GameManager.instance.CollectObject ();
			GameObject Go = Instantiate (ParticlePrefab);
			Go.transform.position = transform.position;
			AudioManager.instance.PlaySound (3);
		}
	}

	/// <summary>
	/// Steps the scale down from 0.9 through 0.7, 0.5, 0.3 and 0.1 to 0, waiting 0.05 seconds
	/// between steps, for about 0.25 seconds in all.
	/// </summary>
	IEnumerator Collect(){

		transform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
		yield return new WaitForSeconds (0.05f);
		transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
		yield return new WaitForSeconds (0.05f);
		transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
		yield return new WaitForSeconds (0.05f);
		transform.localScale = new Vector3 (0.3f, 0.3f, 0.3f);
		yield return new WaitForSeconds (0.05f);
		transform.localScale = new Vector3 (0.1f, 0.1f, 0.1f);
		yield return new WaitForSeconds (0.05f);
		transform.localScale = new Vector3 (0.0f, 0.0f, 0.0f);
		collected=false;
	}

}
