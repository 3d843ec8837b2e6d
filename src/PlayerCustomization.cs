/*
 * Dresses the player model from parallel arrays indexed by a player id. The id picks the uniform,
 * boot and body materials, plus the one character object left active.
 */
using UnityEngine;

public class PlayerCustomization : MonoBehaviour {

	public Material[] CorpoMaterial;
	public Material[] UniformeMaterial;
	public Material[] ChuteiraMaterial;
	public GameObject[] PersonagemObject;

	public GameObject ChuteiraObject;
	public GameObject UniformeObject;
	public GameObject CorpoObject;

	int playerID;

	void Start () {
		playerID = PlayerPrefs.GetInt ("playerID");
		SetPlayer ();
	}

	public void SetPlayer () {
	 	// Rereads the saved id under playerID so that later calls pick up a changed choice;
	 	// PlayerPrefs returns 0 when the key is absent, which selects the first entry.
	 	playerID = PlayerPrefs.GetInt ("playerID");
		UniformeObject.GetComponent<Renderer> ().material = UniformeMaterial [playerID];
		ChuteiraObject.GetComponent<Renderer> ().material = ChuteiraMaterial [playerID];
		CorpoObject.GetComponent<Renderer> ().material = CorpoMaterial [playerID];
		foreach (GameObject Personagem in PersonagemObject) {
			Personagem.SetActive (false);
		}
		PersonagemObject [playerID].SetActive (true);
	}
		
	/// <summary>
	/// Previews a given id without reading or saving the stored choice.
	/// </summary>
	public void SetPlayerSelection (int testPlayerID) {
		UniformeObject.GetComponent<Renderer> ().material = UniformeMaterial [testPlayerID];
		ChuteiraObject.GetComponent<Renderer> ().material = ChuteiraMaterial [testPlayerID];
		CorpoObject.GetComponent<Renderer> ().material = CorpoMaterial [testPlayerID];
		foreach (GameObject Personagem in PersonagemObject) {
			Personagem.SetActive (false);
		}
		PersonagemObject [testPlayerID].SetActive (true);
	}
}
