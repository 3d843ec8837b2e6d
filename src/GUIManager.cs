using UnityEngine;
using System.Collections;

/// <summary>
/// Manages NGUI panels by index into panels; currentPanelID tracks the one that closeCurrent
/// replaces.
/// </summary>
public class GUIManager : MonoBehaviour {

	public static GUIManager instance;
	public GameObject[] panels;
	public int currentPanelID;
	public TweenScale Star1Tween;
	public TweenScale Star2Tween;
	public TweenScale Star3Tween;
	public TweenScale ShootButtonTween;
	public UISlider ShootPowerSlider;
	public UILabel ShootNumberLabel;
	public UISprite[] Star1Sprites;
	public UISprite[] Star2Sprites;
	public UISprite[] Star3Sprites;
	public UISprite[] LockerSprites;
	public UILabel EndLevelBonusLabel;
	public UILabel EndLevelTotalBonusLabel;
 	public GameObject EndLevelStar1;
	public GameObject EndLevelStar2;
	public GameObject EndLevelStar3;
	public UILabel GoldenBallsLabel;
	public UILabel CharacterButtonLabel;
	
	void Awake () 
	{
		instance = this;
	}
	
	
	//Muda o panel atual pelo pasado no parametro
	public void ShowPanel (int panelID, bool closeCurrent) 
	{
		// Runs as a coroutine, so the panel appears after a delay, not at once.
		StartCoroutine (ShowPanelCoroutine(panelID, closeCurrent));
	}
	
	
	//Efeito de transição de paineis
	public IEnumerator ShowPanelCoroutine (int panelID, bool closeCurrent) 
	{
		if (closeCurrent) 
		{
			// currentPanelID changes at once, even though the new panel only opens 1 s later.
			HidePanel(currentPanelID);
			currentPanelID = panelID;
		} 

		//Se o objeto tiver uma animação ele executo primeiro de abrir o painel
		else if (panels [panelID].GetComponent<UIPlayTween> () != null)
		{
			panels [panelID].GetComponent<UIPlayTween> ().Play (true);
		} 

		else 
		{
			panels [panelID].SetActive (true);
		}

		// A one-second gap lets the old panel's closing tween finish before the new one opens.
		yield return new WaitForSeconds(1);

		if (closeCurrent) 
		{
			//Caso o painel tenha animação ele faz primeiro
			if (panels [panelID].GetComponent<UIPlayTween> () != null)
			{
				panels [panelID].GetComponent<UIPlayTween> ().Play (true);
			} 
			
			else 
			{
				panels [panelID].SetActive (true);
			}
		}

	}


	//Esconde painel atual
	public void HidePanel (int panelID)
	{
		// Panels with a tween are hidden by playing it in reverse; the rest are deactivated.
		if (panels [panelID].GetComponent<UIPlayTween> () != null)
		{
			panels [panelID].GetComponent<UIPlayTween> ().Play (false);
		} 
		
		else
		{
			panels [panelID].SetActive (false);
		}
	}
	
}
