/*
 * A trigger that halts the scene's ball on entry by zeroing both its linear and angular velocity.
 */
using UnityEngine;

public class StopBallObject : MonoBehaviour {

	SceneManager sceneManager;

	void Start () {
		sceneManager = SceneManager.instance;
	}

	void OnTriggerEnter(Collider collider){
		if (collider.gameObject == sceneManager.BallObject) {
			sceneManager.BallObject.GetComponent<Rigidbody> ().velocity = Vector3.zero;
			sceneManager.BallObject.GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
		}
	}
}
