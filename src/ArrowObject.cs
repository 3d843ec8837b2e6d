/*
 * Redirects the ball when it enters this trigger: the ball is stopped, moved to this object's
 * position and pushed toward TargetTransform, while this object shrinks away.
 */
using UnityEngine;
using System.Collections;

public class ArrowObject : MonoBehaviour {
	public int arrowForce = 300;
	public Transform TargetTransform;
	public GameObject ParticlePrefab;
	private bool collided;
	private SceneManager sceneManager;

	
	void Start()
	{
		sceneManager = SceneManager.instance;
	}
	
	
	void OnTriggerEnter(Collider collider)
	{
		// The collided flag blocks repeat hits until Collect finishes, five 0.05 second waits or
		// about 0.25 seconds later.
		if(collider.gameObject == sceneManager.BallObject && !collided)
		{
			collided = true;
			StartCoroutine (Collect ());

			//Instancia a particula
			GameObject particle = Instantiate(ParticlePrefab);

			//Atualiza propriedades da bola
			Rigidbody ballRigidbody = sceneManager.BallObject.GetComponent<Rigidbody> ();
                        particle.transform.position = transform.position;
			// Clearing both velocities drops the ball's earlier motion, so the push below alone
			// sets its new path.
			ballRigidbody.velocity = Vector3.zero;
			ballRigidbody.angularVelocity = Vector3.zero;
			ballRigidbody.isKinematic = true;
			sceneManager.BallObject.transform.position = transform.position;

			//Adiciona a velocidade da bola
			Vector3 ballNewVelocityArrow = (TargetTransform.position - sceneManager.BallObject.transform.position).normalized;
			ballRigidbody.isKinematic = false;
			// The direction is unit length, so arrowForce alone sets the strength, and
			// ForceMode.Acceleration ignores the ball's mass.
			ballRigidbody.AddForce(ballNewVelocityArrow * arrowForce, ForceMode.Acceleration);
			AudioManager.instance.PlaySound(4);

		}
	}
	
	
	IEnumerator Collect()
	{
		// Shrinks in steps to zero scale; GameManager's ReloadLevelObjects sets it back to 1.5
		// when a level starts.
		transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
		yield return new WaitForSeconds(0.05f);
		transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
		yield return new WaitForSeconds(0.05f);
		transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		yield return new WaitForSeconds(0.05f);
		transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		yield return new WaitForSeconds(0.05f);
		transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		yield return new WaitForSeconds(0.05f);
		transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		collided = false;
	}
}
