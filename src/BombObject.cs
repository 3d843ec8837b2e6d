/*
 * A bomb pickup reacts when the scene's ball enters its trigger: it spawns a particle effect just
 * below itself, plays sound 2, and shrinks to nothing in five short steps. It then flags and
 * reports a missed shot to the game manager.
 */
using UnityEngine;
using System.Collections;

public class BombObject : MonoBehaviour {

	public GameObject ParticlePrefab;

	/// <summary>
	/// Blocks a second trigger while Collect is still shrinking the bomb; it is reset only once the
	/// scale reaches zero, about 0.25 seconds later.
	/// </summary>
	bool exploded;
	SceneManager sceneManager;
	GameManager gameManager;

	void Start () {
		sceneManager = SceneManager.instance;
		gameManager = GameManager.instance;
	}

	void OnTriggerEnter(Collider collider){
		if (collider.gameObject == sceneManager.BallObject && !exploded) {
			exploded = true;
			StartCoroutine (Collect ());
			GameObject Go = Instantiate (ParticlePrefab);
			Vector3 Offset = new Vector3 (0, -0.1f, 0);
			Go.transform.position = transform.position + Offset;
			AudioManager.instance.PlaySound (2);
		}
	}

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
		exploded = false;
		gameManager.shootMissed = true;
		gameManager.ShootMissed ();
	}
}
