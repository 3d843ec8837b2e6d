// Stand-in for the NGUI interface kit: a plain replacement holding what the widgets show, with no
// drawing. A tween goes to its end at once.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}


public class UISprite : MonoBehaviour
{
}


public class UISlider : MonoBehaviour
{
	public float value;
}


public class TweenScale : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to = new Vector3(1, 1, 1);

	public void PlayForward()
	{
		transform.localScale = to;
	}

	public void PlayReverse()
	{
		transform.localScale = from;
	}
}


/// <summary>
/// Forward shows its object and plays its tween; reverse plays the tween back and hides the object.
/// </summary>
public class UIPlayTween : MonoBehaviour
{
	public void Play(bool forward)
	{
		TweenScale tween = GetComponent<TweenScale>();
		if (forward)
		{
			gameObject.SetActive(true);
			tween?.PlayForward();
		}
		else
		{
			tween?.PlayReverse();
			gameObject.SetActive(false);
		}
	}
}
