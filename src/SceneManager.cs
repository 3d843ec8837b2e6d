/*
 * A registry of scene objects reached through the static instance; trigger scripts compare
 * colliders against its ball.
 */
using UnityEngine;

public class SceneManager : MonoBehaviour {
	public static SceneManager instance;

	public GameObject BallObject;
	public GameObject CourseCenterObject;
	public GameObject PersonagemObject;
	public GameObject PersonagemPositionObject;
	public GameObject BallFollowObject;
	public GameObject TargetAimObject;
	public GameObject MiraObject;

	public Transform CourseCameraParentTransform;
	public Transform BallCameraParentTransform;
	public GameObject[] LevelObjects;
	public GameObject[] BallInitialPositionObjects;
	public GameObject EndLevelYObject;
	public PlayerCustomization playerGame;
	public PlayerCustomization playerSelection;

	void Awake () {
		// Set in Awake so that it is ready when other scripts read it in their Start.
		instance = this;
	}
}
