using UnityEngine;
using System.Collections;

/// <summary>
/// Runs the shot loop, level start and end, menus and the character shop. Progress lives in
/// PlayerPrefs as "level-N" (best stars, saved from the first finish), "character-N" (owned flag),
/// "playerID" and "total-coins".
/// </summary>
public class GameManager : MonoBehaviour {

	public static GameManager instance;
	public Vector3 ballNewVelocity;
	private SceneManager sceneManager;
	private GUIManager guiManager;
	private AdManager adManager;
	private AudioManager audioManager;
	public int levelID;
	public float shootForce;
	public int shootNumber;
	private bool justShoot;
	private int timeStoped;
	public bool shootMissed;
	private Vector3 lastBallPosition;
	private bool gameOver;
	private float rotX;
	private float rotY;
	private bool isIncreasing;
	private float shootPowerSliderValue;
	private bool isShootSliderActive;
	private int starsCollected;
	private bool isCameraParentBall;
	public int[] LevelShootChances;
	private bool justClicked;
	private bool showAdsFromGameOver;
	private int selectPlayerCount;

	void Awake()
	{
		instance = this;
	}


	void Start()
	{
		sceneManager = SceneManager.instance;
		guiManager = GUIManager.instance;
		adManager = AdManager.instance;
		audioManager = AudioManager.instance;
		guiManager.ShowPanel (2, true);
		// Character 0 is always marked owned, so the default player can always be selected.
		PlayerPrefs.SetInt ("character-0", 1);
		audioManager.PlaySound (0); //Toca musica
	}


	void FixedUpdate()
	{
		//Faz Rotação da camera
		foreach (Touch touch in Input.touches) 
		{
			if (touch.phase == TouchPhase.Began) 
			{
				// Rotation restarts from the current follow angles on each new touch, so the
				// camera does not jump. Pitch reads back as 0 to 360, so it is taken as -180 to 180.
				rotX = Mathf.DeltaAngle (0, sceneManager.BallFollowObject.transform.eulerAngles.x);
				rotY = sceneManager.BallFollowObject.transform.eulerAngles.y;
			}
			
			else if(touch.phase == TouchPhase.Moved) 
			{
				float horizontal = touch.deltaPosition.x;
				float vertical = touch.deltaPosition.y;
				// Drag is divided by 10, so 100 pixels turns the camera 10 degrees. Pitch is kept
				// within -15 to 0.
				rotX -= vertical / 10;
				rotY += horizontal / 10;
				rotX = Mathf.Clamp (rotX, -15, 0);

				if (isCameraParentBall) 
				{
					sceneManager.BallFollowObject.transform.eulerAngles = new Vector3(rotX, rotY, 0);
				}

				else 
				{
					sceneManager.CourseCenterObject.transform.eulerAngles = new Vector3(0,rotY,0);
				}
			}
		}
		
		
		// Exact zero speed is required; a ball that keeps creeping never counts as stopped.
		if(sceneManager.BallObject.GetComponent<Rigidbody>().velocity.magnitude == 0 && justShoot)
		{
			// Waits 200 physics steps while stopped. At the default 0.02 s step that is about 4
			// seconds before the shot resolves.
			if(timeStoped < 200)
			{
				timeStoped++;
			}
			
			else
			{
				
				// With 5 chances, game over comes when shootNumber reaches 5. gameOver stops this
				// from firing twice, and EndLevel sets it to block this path after a win.
				if(LevelShootChances[levelID] - 1 < shootNumber && !gameOver)
				{
					gameOver = true;
					GameOver();
				}
				
				else
				{
					// Started by name so Shoot can cancel it with StopCoroutine("NewShoot"). It
					// restarts every step until justShoot is cleared inside it.
					StartCoroutine("NewShoot");
				}
			}
		}
	}

	
	void LateUpdate()
	{
		//Posição da camera
		if (isCameraParentBall) 
		{
			// Eases toward the ball or course camera anchor by a factor of 1.5 * deltaTime each
			// frame, which gives a smooth follow.
			Camera.main.transform.position = Vector3.Lerp (Camera.main.transform.position, sceneManager.BallCameraParentTransform.transform.position, 1.5f * Time.deltaTime);
			Camera.main.transform.rotation = Quaternion.Lerp (Camera.main.transform.rotation, sceneManager.BallCameraParentTransform.transform.rotation, 1.5f * Time.deltaTime);
		}
		
		else 
		{
			Camera.main.transform.position = Vector3.Lerp (Camera.main.transform.position, sceneManager.CourseCameraParentTransform.transform.position, 1.5f * Time.deltaTime);
			Camera.main.transform.rotation = Quaternion.Lerp (Camera.main.transform.rotation, sceneManager.CourseCameraParentTransform.transform.rotation, 1.5f * Time.deltaTime);
		}

		
		//Faz que o observador da camera acompanhe a bola
		sceneManager.BallFollowObject.transform.position = Vector3.Lerp(sceneManager.BallFollowObject.transform.position, sceneManager.BallObject.transform.position, 2.0F * Time.deltaTime);
		
		//Personagem sempre alinhado a bola
		if(!justShoot)
		{
			// Before a shot the kicker snaps to its slot and faces the camera's yaw.
			sceneManager.PersonagemObject.transform.position = sceneManager.PersonagemPositionObject.transform.position;
			sceneManager.PersonagemObject.transform.eulerAngles = new Vector3(0,sceneManager.BallFollowObject.transform.eulerAngles.y,0);
		}
		
		//Caso a bola caia de uma certa altura reseta o percurso do tiro
		if(sceneManager.BallObject.transform.position.y < sceneManager.EndLevelYObject.transform.position.y && !shootMissed)
		{
			// Set before the call; ShootMissed clears it again once the ball is back in place.
			shootMissed = true;
			ShootMissed();
		}
	}

	
	IEnumerator BallAddForce()
	{
		// The 1 s wait and then 0.7 s after the kick trigger line the force up with the kick
		// animation.
		yield return new WaitForSeconds(1.0f);
		sceneManager.PersonagemObject.GetComponent<Animator>().SetTrigger ("Kick");
		yield return new WaitForSeconds(0.7f);
		sceneManager.BallObject.GetComponent<Rigidbody>().isKinematic = false;
		// Acceleration mode ignores mass. The vector is direction × shootForce × slider value (0
		// to 1).
		sceneManager.BallObject.GetComponent<Rigidbody>().AddForce(ballNewVelocity, ForceMode.Acceleration);
		audioManager.PlaySound (1);
	}
	
	
	/// <summary>
	/// First tap starts the power slider; the second tap fires at the slider's current value.
	/// Ignored while a shot is in flight.
	/// </summary>
	public void Shoot()
	{
		if(justShoot) //Caso a bola ja se mova ele para a função
		{
			return;
		}
		
		if(isShootSliderActive) //Caso o slider seja manual(Reflexos), ele faz o tiro
		{
			sceneManager.MiraObject.SetActive(false);
			isShootSliderActive = false;
			// Cancels a pending NewShoot so it cannot make the ball kinematic mid-shot.
			StopCoroutine("NewShoot");
			
			//Reseta a variavel independente do personagem
			sceneManager.PersonagemPositionObject.transform.DetachChildren();

			ballNewVelocity = (sceneManager.TargetAimObject.transform.position - sceneManager.BallObject.transform.position).normalized;
			ballNewVelocity = ballNewVelocity * shootForce * shootPowerSliderValue;
			StartCoroutine(BallAddForce());
			justShoot = true;
			shootNumber++;
			// Shows the shots left; 5 chances after 2 shots shows 3.
			guiManager.ShootNumberLabel.text = (LevelShootChances[levelID] - shootNumber).ToString();
		}
		else
		{
			//Caso o slider seja automatico ele reset o slider de poder
			isShootSliderActive = true;
			StartCoroutine(ShootSliderUpdate());
		}
	}
	
	
	IEnumerator NewShoot()
	{
		guiManager.ShootPowerSlider.value = 0;
		justShoot = false;
		timeStoped = 0;
		// The ball is frozen at its resting spot, and that spot becomes the reset point for a
		// missed shot.
		sceneManager.BallObject.GetComponent<Rigidbody>().isKinematic = true;
		sceneManager.PersonagemObject.GetComponent<Animator>().SetTrigger ("Idle");
		lastBallPosition = sceneManager.BallObject.transform.position;
		
		yield return new WaitForSeconds(1.0f);
		
		sceneManager.PersonagemObject.transform.position = sceneManager.PersonagemPositionObject.transform.position;
		sceneManager.PersonagemObject.transform.rotation = sceneManager.PersonagemPositionObject.transform.rotation;
		// Parenting keeps the kicker attached to the slot until the next shot detaches it.
		sceneManager.PersonagemObject.transform.parent = sceneManager.PersonagemPositionObject.transform;
		sceneManager.MiraObject.SetActive(true);
	}
	
	
	/// <summary>
	/// Moves the slider by 0.018 every 0.03 s, about 1.7 s from end to end, reversing at 0 and 1.
	/// It restarts itself until a shot turns isShootSliderActive off.
	/// </summary>
	IEnumerator ShootSliderUpdate()
	{
		shootPowerSliderValue = guiManager.ShootPowerSlider.value;
		
		//Update do valor do Slider e opção para que ele va do maximo para o minimo
		if(isIncreasing)
		{
			//Slider Aumentando
			if(shootPowerSliderValue < 1)
			{
				// May overshoot 1 by up to 0.018 for one tick before it is clamped.
				shootPowerSliderValue += 0.018f;
			}
			
			else 
			{
				shootPowerSliderValue = 1;
				isIncreasing = false;
			}
		}
		
		else if(shootPowerSliderValue > 0)
		{
			//Slider Diminuindo
			shootPowerSliderValue -= 0.018f;
		}
		
		else 
		{
			shootPowerSliderValue = 0;
			isIncreasing = true;
		}
		
		guiManager.ShootPowerSlider.value = shootPowerSliderValue;
		yield return new WaitForSeconds(0.03f);
		
		if(isShootSliderActive)
		{
			StartCoroutine(ShootSliderUpdate());
		}
	}
	
	
	public void CollectObject()
	{
		// Only the first three pickups light a star; any more still count toward the bonus.
		starsCollected++;
		//Da update nas estrelas coletadas
		if(starsCollected == 1)
		{
			guiManager.Star1Tween.PlayForward();
		}
		else if(starsCollected == 2)
		{
			guiManager.Star2Tween.PlayForward();
		}
		else if(starsCollected == 3)
		{
			guiManager.Star3Tween.PlayForward();
		}
	}
	
	
	public void LevelStart()
	{
		StartCoroutine (LevelStartCoroutine ());
	}
	
	
	//A função da start para liberar o level, reseta todas as variaveis para o level atual
	IEnumerator LevelStartCoroutine()
	{
		audioManager.StopSound (0);
		// Only starts in-level music when it is not already playing, so retries don't restart the
		// track.
		if (!audioManager.AudioSources [6].isPlaying) 
		{
			audioManager.PlaySound(6);
		}
		
		guiManager.ShowPanel (3, false);
		sceneManager.playerGame.SetPlayer ();
		
		shootMissed = false;
		gameOver = false;
		isCameraParentBall = true;
		DisableLevels ();
		// Hides every level, then enables only levelID, so exactly one course is live.
		sceneManager.LevelObjects [levelID].SetActive (true);
		
		shootNumber = 0;
		guiManager.ShootNumberLabel.text = (LevelShootChances[levelID] - shootNumber).ToString();
		// Made non-kinematic briefly, then frozen again at the end once the panels have settled.
		sceneManager.BallObject.GetComponent<Rigidbody>().isKinematic = false;
		sceneManager.BallObject.transform.position = sceneManager.BallInitialPositionObjects [levelID].transform.position; //Muda a bola de lugar
		sceneManager.BallFollowObject.transform.eulerAngles = Vector3.zero; //Faz que a visão da forma na bola
		lastBallPosition = sceneManager.BallInitialPositionObjects [levelID].transform.position;
		// Runs after the level is enabled, because GetComponentsInChildren skips inactive
		// children.
		ReloadLevelObjects (); //Reseta a posição dos objetos do level
		starsCollected = 0;
		
		yield return new WaitForSeconds(1.0f);
		
		guiManager.ShowPanel (0, true);
		guiManager.Star1Tween.PlayReverse ();
		guiManager.Star2Tween.PlayReverse ();
		guiManager.Star3Tween.PlayReverse ();
		
		yield return new WaitForSeconds(0.5f);
		
		guiManager.HidePanel (3);
		sceneManager.BallObject.GetComponent<Rigidbody>().isKinematic = true;
	}
	
	
	public void ReloadLevel()
	{
		StartCoroutine (GameOverTransition ());
	}
	
	
	public void PauseGame()
	{
		guiManager.ShowPanel (8, true);
	}
	
	
	public void UnpauseGame()
	{
		guiManager.ShowPanel (0, true);
	}
	
	
	public void CameraButton()
	{
		if (isCameraParentBall) 
		{
			isCameraParentBall = false;
			guiManager.ShootButtonTween.PlayReverse();
		}
		
		else
		{
			isCameraParentBall = true;
			guiManager.ShootButtonTween.PlayForward();
		}
	}
	
	
	//Desabilita todos os levels
	private void DisableLevels()
	{
		foreach (GameObject item in sceneManager.LevelObjects)
		{
			item.SetActive (false);
		}
	}
	
	
	//Reseta a escala dos objetos do level atual
	private void ReloadLevelObjects()
	{
		//Reseta Objetos Coletaveis
		CollectObject[] collectObjects = sceneManager.LevelObjects [levelID].GetComponentsInChildren<CollectObject> ();
		foreach (CollectObject item in collectObjects)
		{
			// The scales 1, 0.7 and 1.5 are the rest sizes that the collect animations shrink away
			// from.
			item.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}
		
		//Reseta Objetos de Bomba
		BombObject[] bombObjects = sceneManager.LevelObjects [levelID].GetComponentsInChildren<BombObject> ();
		foreach (BombObject item in bombObjects)
		{
			// Bombs are reactivated, so they must be children that can be disabled.
			item.gameObject.SetActive(true);
			item.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
		}
		
		//Reseta Objetos de Setinha
		ArrowObject[] arrowObjects = sceneManager.LevelObjects [levelID].GetComponentsInChildren<ArrowObject> ();
		foreach (ArrowObject item in arrowObjects)
		{
			item.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
		}
	}
	
	
	//Dispara a verificação de final de level
	public void EndLevel(bool success)
	{
		// Set first so the stopped-ball check in FixedUpdate cannot also end the game this frame.
		gameOver = true; //Trava Update do movimento da bola caso tiver a chamada do GameOver no mesmo frame
		
		//Caso o level seja passado habilita a tela de mérito
		if (success) 
		{
			guiManager.ShowPanel (1, true);
			
			//Deixa as estrelas coletadas ativadas
			if(starsCollected == 1)
			{
				guiManager.EndLevelStar1.SetActive(true);
				guiManager.EndLevelStar2.SetActive(false);
				guiManager.EndLevelStar3.SetActive(false);
			}
			else if(starsCollected == 2)
			{
				guiManager.EndLevelStar1.SetActive(true);
				guiManager.EndLevelStar2.SetActive(true);
				guiManager.EndLevelStar3.SetActive(false);
			}
			else if(starsCollected == 3)
			{
				guiManager.EndLevelStar1.SetActive(true);
				guiManager.EndLevelStar2.SetActive(true);
				guiManager.EndLevelStar3.SetActive(true);
			}
			else if(starsCollected == 0)
			{
				guiManager.EndLevelStar1.SetActive(false);
				guiManager.EndLevelStar2.SetActive(false);
				guiManager.EndLevelStar3.SetActive(false);
			}
			
			//Atualiza o bonus de estrelas, bonus de tiros totais e bonus total
			guiManager.EndLevelBonusLabel.text = ("STARS BONUS (x" + starsCollected.ToString() + ")\nBALLS BONUS (x" + (LevelShootChances[levelID] - shootNumber) + ")");
			// 300 per star plus 300 per unused shot. For example, 2 stars and 3 shots left gives
			// 1500.
			int bonusAmount = starsCollected * 300 + (LevelShootChances[levelID] - shootNumber) * 300;
			guiManager.EndLevelTotalBonusLabel.text = ("+" + bonusAmount.ToString ());
			
			//Adiciona ao total de bolas douradas o bonus
			int currentCoins = PlayerPrefs.GetInt ( "total-coins" );
			int coins = bonusAmount + currentCoins;
			PlayerPrefs.SetInt ( "total-coins", coins );
			
			//Caso tenha mais estrelas que o total ele atualiza o level
			// A first finish is saved even with no star, since a saved level unlocks the next one.
			if(!PlayerPrefs.HasKey("level-" + levelID) || PlayerPrefs.GetInt("level-" + levelID) < starsCollected)
			{
				PlayerPrefs.SetInt("level-" + levelID, starsCollected);
			}
		}
	}
	
	
	//Eventos de botões do menu inicial
	public void InfoButton()
	{
		if (justClicked) 
		{
			return;
		}
		// All menu buttons share a 2 s debounce through justClicked; restarting it keeps a single
		// timer.
		StopCoroutine ("ResetJustClick");
		justClicked = true;
		StartCoroutine ("ResetJustClick");
		guiManager.ShowPanel (4, true);
	}
	
	
	public void PlayButton()
	{
		if (justClicked) 
		{
			return;
		}
		StopCoroutine ("ResetJustClick");
		justClicked = true;
		StartCoroutine ("ResetJustClick");
		
		SetStarsLevelMenu ();
		guiManager.ShowPanel (5, true);
	}
	
	
	public void BackToMainMenu()
	{
		if (justClicked) 
		{
			return;
		}
		StopCoroutine ("ResetJustClick");
		justClicked = true;
		StartCoroutine ("ResetJustClick");
		
		StartCoroutine (BackToMainMenuCoroutine());
	}
	
	
	//Sai e volta para o menu inicial
	IEnumerator BackToMainMenuCoroutine()
	{
		guiManager.ShowPanel (3, false);
		yield return new WaitForSeconds(0.5f);
		audioManager.StopSound (6);
		if (!audioManager.AudioSources [0].isPlaying) 
		{
			audioManager.PlaySound(0);
		}
		guiManager.ShowPanel (2, true);
	}
	
	
	//Evento links "Meus Apps"
	public void SoccerCareerClick()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.zenlera.soccercareer");
	}
	
	
	public void SoccerBuddyClick()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.zenlera.soccerbuddy");
	}

	
	public void SoccerDuelClick()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.zenlera.soccerduel");
	}
	
	
	public void PridarexClick()
	{
		Application.OpenURL ("http://www.pridarex.example");
	}
	
	
	//Eventos de menu de seleção de levels
	public void level0Start()
	{
		levelID = 0;
		LevelStart ();
	}
	
	
	public void level1Start()
	{
		//Verifica se o level está liberado
		if (!PlayerPrefs.HasKey ("level-0"))
		{
			return;
		}
		
		levelID = 1;
		LevelStart ();
	}
	
	
	public void level2Start()
	{
		if (!PlayerPrefs.HasKey ("level-1"))
		{
			return;
		}
		
		levelID = 2;
		LevelStart ();
	}
	
	
	public void level3Start()
	{
		if ( !PlayerPrefs.HasKey("level-2") )
		{
			return;
		}
		
		levelID = 3;
		LevelStart ();
	}
	
	
	public void level4Start()
	{
		if ( !PlayerPrefs.HasKey("level-3") )
		{
			return;
		}
		
		levelID = 4;
		LevelStart ();
	}
	
	
	public void level5Start()
	{
		if ( !PlayerPrefs.HasKey("level-4") )
		{
			return;
		}
		
		levelID = 5;
		LevelStart ();
	}
	
	
	public void level6Start()
	{
		if ( !PlayerPrefs.HasKey("level-5") )
		{
			return;
		}
		
		levelID = 6;
		LevelStart ();
	}
	
	
	public void level7Start()
	{
		if ( !PlayerPrefs.HasKey("level-6") )
		{
			return;
		}
		
		levelID = 7;
		LevelStart ();
	}
	
	
	public void level8Start()
	{
		if ( !PlayerPrefs.HasKey("level-7") )
		{
			return;
		}
		
		levelID = 8;
		LevelStart ();
	}
	
	
	public void level9Start()
	{
		if ( !PlayerPrefs.HasKey("level-8") )
		{
			return;
		}
		
		levelID = 9;
		LevelStart ();
	}
	
	
	public void level10Start()
	{
		if ( !PlayerPrefs.HasKey("level-9") )
		{
			return;
		}
		
		levelID = 10;
		LevelStart ();
	}
	
	
	public void level11Start()
	{
		if ( !PlayerPrefs.HasKey("level-10") )
		{
			return;
		}
		
		levelID = 11;
		LevelStart ();
	}
	
	
	public void level12Start()
	{
		if ( !PlayerPrefs.HasKey("level-11") )
		{
			return;
		}
		
		levelID = 12;
		LevelStart ();
	}
	
	
	public void level13Start()
	{
		if ( !PlayerPrefs.HasKey("level-12") )
		{
			return;
		}
		
		levelID = 13;
		LevelStart ();
	}
	
	
	public void level14Start()
	{
		if ( !PlayerPrefs.HasKey("level-13") )
		{
			return;
		}
		
		levelID = 14;
		LevelStart ();
	}
	
	
	public void level15Start()
	{
		if ( !PlayerPrefs.HasKey("level-14") )
		{
			return;
		}
		
		levelID = 15;
		LevelStart ();
	}
	
	
	public void level16Start()
	{
		if ( !PlayerPrefs.HasKey("level-15") )
		{
			return;
		}
		
		levelID = 16;
		LevelStart ();
	}
	
	
	public void level17Start()
	{
		if ( !PlayerPrefs.HasKey("level-16") )
		{
			return;
		}
		
		levelID = 17;
		LevelStart ();
	}
	
	
	public void level18Start()
	{
		if ( !PlayerPrefs.HasKey("level-17") )
		{
			return;
		}
		
		levelID = 18;
		LevelStart ();
	}
	
	
	public void level19Start()
	{
		if ( !PlayerPrefs.HasKey("level-18") )
		{
			return;
		}
		
		levelID = 19;
		LevelStart ();
	}
	
	
	//Verificação de término de jogo
	public void GameOver()
	{
		// Puts the ball back before showing the game-over panel.
		ShootMissed();
		guiManager.ShowPanel (7, true);
	}
	
	
	//Reseta a bola para a ultima posição do tiro
	public void ShootMissed()
	{
		sceneManager.BallObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
		sceneManager.BallObject.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		// Makes the ball kinematic after zeroing its velocity, so it rests at the last shot
		// position.
		sceneManager.BallObject.transform.position = lastBallPosition;
		sceneManager.BallObject.GetComponent<Rigidbody>().isKinematic = true;
		shootMissed = false;
	}
	
	
	//Verifica a quantidade de estrelas por level e atualiza o que estão aparecendo de acordo com os levels passados
	private void SetStarsLevelMenu()
	{
		for(int i = 0; i < guiManager.Star1Sprites.Length; i++)
		{
			//Verifica o lock dos levels
			if(!PlayerPrefs.HasKey("level-" + (i - 1).ToString()) && i > 0)
			{
				guiManager.LockerSprites[i].enabled = true;
			}
			else
			{
				guiManager.LockerSprites[i].enabled = false;
			}
			
			//Verifica quantidade de estrelas
			if(PlayerPrefs.GetInt("level-" + i.ToString()) == 0)
			{
				guiManager.Star1Sprites[i].enabled = false;
				guiManager.Star2Sprites[i].enabled = false;
				guiManager.Star3Sprites[i].enabled = false;
			}
			
			else if(PlayerPrefs.GetInt("level-" + i.ToString()) == 1)
			{
				guiManager.Star1Sprites[i].enabled = true;
				guiManager.Star2Sprites[i].enabled = false;
				guiManager.Star3Sprites[i].enabled = false;
			}
			
			else if(PlayerPrefs.GetInt("level-" + i.ToString()) == 2)
			{
				guiManager.Star1Sprites[i].enabled = true;
				guiManager.Star2Sprites[i].enabled = true;
				guiManager.Star3Sprites[i].enabled = false;
			}
			
			else if(PlayerPrefs.GetInt("level-" + i.ToString()) == 3)
			{
				guiManager.Star1Sprites[i].enabled = true;
				guiManager.Star2Sprites[i].enabled = true;
				guiManager.Star3Sprites[i].enabled = true;
			}
		}
	}
	
	
	//Faz transição de um level ao outro
	public void LevelContinue()
	{
		// Past the last course, the game returns to the menu instead.
		if (levelID < sceneManager.LevelObjects.Length - 1) 
		{
			StartCoroutine (LevelTransition());
		} 
		
		else 
		{
			BackToMainMenu(); //Caso não tenha level posterior ele volta ao menu
		}
	}
	
	
	//Efeito da transição de level
	IEnumerator LevelTransition()
	{
		guiManager.ShowPanel (3, false);
		guiManager.HidePanel (1);
		isCameraParentBall = false;
		yield return new WaitForSeconds(1.0f);
		
		//Chama a função de anuncio
		if(levelID != 0)
		{
			adManager.ShowInterstitialAd();
		}
		
		yield return new WaitForSeconds(1.0f);
		guiManager.HidePanel (3);
		levelID++;
		LevelStart ();
	}
	
	
	//Efeito da transição de de reset do level
	IEnumerator GameOverTransition()
	{
		guiManager.ShowPanel (3, false);
		guiManager.HidePanel (7);
		guiManager.HidePanel (8);
		yield return new WaitForSeconds(1.0f);
		
		//Chama a função de anuncio
		if(!showAdsFromGameOver)
		{
			showAdsFromGameOver = true;
			adManager.ShowInterstitialAd();
		}
		
		else
		{
			showAdsFromGameOver = false;
		}
		
		yield return new WaitForSeconds(1.0f);
		guiManager.HidePanel (3);
		LevelStart ();
	}


	#region Menu de Seleção de Personagem
	//Botões do menu de seleção de personagem
	public void LeftCharacter()
	{
		// The selector wraps around at both ends of the character list.
		if (selectPlayerCount == 0) 
		{
			selectPlayerCount = sceneManager.playerGame.PersonagemObject.Length - 1;
		}

		else 
		{
			selectPlayerCount--;
		}

		sceneManager.playerSelection.SetPlayerSelection (selectPlayerCount);
		UpdateButtonLabel ();
	}


	public void RightCharacter()
	{
		if (selectPlayerCount == sceneManager.playerGame.PersonagemObject.Length - 1)
		{
			selectPlayerCount = 0;
		} 

		else 
		{
			selectPlayerCount++;
		}

		sceneManager.playerSelection.SetPlayerSelection (selectPlayerCount);
		UpdateButtonLabel ();
	}


	public void SelectCharacter()
	{
		//Caso for o personagem selecionado ele apenas volta
		if (PlayerPrefs.GetInt ("playerID") == selectPlayerCount) 
		{
			sceneManager.playerGame.SetPlayer ();
			BackToMainMenu ();
		} 

		else 
		{
			//Caso for o personagem desbloqueado ele seleciona o personagem
			if(PlayerPrefs.GetInt("character-" + selectPlayerCount.ToString()) == 1)
			{
				PlayerPrefs.SetInt("playerID", selectPlayerCount);
				sceneManager.playerGame.SetPlayer ();
				BackToMainMenu ();
			}

			//Caso for bloqueado ele tenta comprar o personagem
			else
			{
				int coins = PlayerPrefs.GetInt ("total-coins");
				// A locked character costs 50000 coins. With fewer, nothing happens and the menu
				// stays open.
				if(coins >= 50000)
				{
					PlayerPrefs.SetInt ("total-coins", (coins-50000));
					PlayerPrefs.SetInt ("character-" + selectPlayerCount.ToString(), 1);
					PlayerPrefs.SetInt ("playerID", selectPlayerCount);
					sceneManager.playerGame.SetPlayer ();
					BackToMainMenu ();
				}
			}
		}
			
		UpdateCoinLabel ();
	}
	
	
	public void CharacterSelection()
	{
		if (justClicked) 
		{
			return;
		}
		StopCoroutine ("ResetJustClick");
		justClicked = true;
		StartCoroutine ("ResetJustClick");
		
		guiManager.ShowPanel (6, true);
		UpdateCoinLabel ();
		UpdateButtonLabel ();
	}

	
	//Update do Label do botão
	public void UpdateButtonLabel(){
		string labelText = string.Empty;

		//Caso o personagem escolhido for o personagem selecionado ele aparece como selecionado
		if (PlayerPrefs.GetInt ("playerID") == selectPlayerCount)
		{
			labelText = "Selected";
		} 

		else 
		{
			//Caso o personagem for desbloqueado ele permite a sua seleção
			if (PlayerPrefs.GetInt ("character-" + selectPlayerCount.ToString()) == 1) 
			{
				labelText = "Select";
			} 

			else 
			{
				// Must stay in step with the 50000 price in SelectCharacter.
				labelText = "50,000";
			}
		}

		guiManager.CharacterButtonLabel.text = labelText;
		UpdateCoinLabel ();
	}
	
	
	//Update da quantidade total de bolas douradas
	public void UpdateCoinLabel(){
		guiManager.GoldenBallsLabel.text = PlayerPrefs.GetInt ("total-coins").ToString ();
	}
	
	#endregion
	
	
	//Reseta delay de clique
	IEnumerator ResetJustClick()
	{
		yield return new WaitForSeconds (2.0f);
		justClicked = false;
	}

}
