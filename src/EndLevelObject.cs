/*
 * A level goal: when the scene's ball enters its trigger, it ends the level with true and plays
 * sound 5.
 */
using UnityEngine;

public class EndLevelObject : MonoBehaviour {

	SceneManager sceneManager;

	void Start () {
		sceneManager = SceneManager.instance;
	}

	void OnTriggerEnter(Collider collider){
		if (collider.gameObject == sceneManager.BallObject) {
			GameManager.instance.EndLevel (true);
			AudioManager.instance.PlaySound (5);
		}
	}

}
