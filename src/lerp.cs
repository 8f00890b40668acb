/*
 * Animates a UI element toward a target set through its setters. lt picks one of four modes:
 * anchored position, uniform scale, Image alpha or Text alpha. Each frame Update moves the value
 * by smoothness × deltaTime of the remaining gap and marks proccesing. Within tolerance it snaps
 * to the target, can activate another object and can hide itself. A Button on the same object
 * stays non-interactable while a move runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class lerp : MonoBehaviour {
	public enum lerptype { position, scale, alpha, alphatext };
	private Button self;
	public lerptype lt;
	Vector2 lerppos;
	/// <summary>
	/// alpha and scale default to 0, so an alpha or scale instance heads toward 0 from its first
	/// frame unless SetAlpha or SetScale is called.
	/// </summary>
	float alpha;
	float scale;
	RectTransform rectr;
	public Image img;
	Text text;

	public bool proccesing;

	[Header("Lerp bittikten sonra bir obje açmak için obje ata(Optional)")]
	public bool reverse;
	public bool canbeuse;

	public GameObject activate;

	public bool deactivethis;
	public float smoothness = 10;
	public Vector2 firstpos, lastpos;

	public bool dontclose;


	public bool closeatstart;
	public bool strictDontCloseEver;
	void Start () {
		rectr = GetComponent<RectTransform> ();
		// Starting from the current position, position mode stays idle until SetPosX or SetPosY.
		lerppos = rectr.anchoredPosition;
		img = GetComponent<Image> ();
		text = GetComponent<Text> ();
		if (GetComponent<Button> () != null) {
			self = GetComponent<Button> ();
		}
		if (closeatstart) {
			gameObject.SetActive (false);
		}
	}
	bool isApproximate (float a, float b){
		if (Mathf.Abs (a - b) < 0.01f) {
			return true;
		} else {
			return false;
		}
	}
	bool isApproximate (Vector3 a, Vector3 b){
		// Vector2 arguments convert to Vector3 here, so position mode counts 0.1 units as arrived;
		// the float overload uses 0.01.
		if (Vector3.Distance(a,b) < 0.1f) {
			return true;
		} else {
			return false;
		}
	}
	void Update () {
		if (self!=null && self.interactable != !proccesing) {
			self.interactable = !proccesing;
		}
		if (lt == lerptype.position) {
			if (!isApproximate (rectr.anchoredPosition, lerppos)) {
				proccesing = true;
				rectr.anchoredPosition = Vector2.Lerp (rectr.anchoredPosition, lerppos, smoothness * Time.deltaTime);
			} else if (isApproximate (rectr.anchoredPosition, lerppos) && proccesing) {
				rectr.anchoredPosition = lerppos;
				lastpos = rectr.anchoredPosition;
				// activate fires only when canbeuse is set, in the inspector or through
				// SetActivation(true).
				if (activate != null && canbeuse) {
					activate.SetActive (true);
					if (deactivethis) {
						gameObject.SetActive (false);
					}
				}
				if (!dontclose) {
					
					// Hides the object after a move of more than 5 units in one direction: with
					// reverse, toward positive x or y, otherwise toward negative. With firstpos.y
					// = 0 and a target of -600 without reverse, -600 < -5, so the object hides.
					if (reverse) {
						if ((lastpos.y - firstpos.y) > 5 || (lastpos.x - firstpos.x) > 5) {
							if (!strictDontCloseEver) {
								gameObject.SetActive (false);
							}
						}
					}
					if (!reverse) {
						if ((lastpos.y - firstpos.y) < -5 || (lastpos.x - firstpos.x) < -5) {
							if (!strictDontCloseEver) {
								gameObject.SetActive (false);
							}
						}
					}
					
				}
				// dontclose lasts one move only; DontCloseMe must be called again before each move
				// that should keep the object shown.
				dontclose = false;
				proccesing = false;
			}
		}
		if (lt == lerptype.alpha) {
			if (!isApproximate (img.color.a, alpha)) {
				proccesing = true;
				img.color = Color.Lerp (img.color, new Color (img.color.r, img.color.g, img.color.b, alpha), smoothness * Time.deltaTime);
			
			}
			else if(isApproximate(img.color.a,alpha) && proccesing){
					img.color = new Color (img.color.r, img.color.g, img.color.b, alpha);
					proccesing = false;
					if (activate != null && canbeuse) {
						activate.SetActive (true);
						if (deactivethis) {
							gameObject.SetActive (false);
						}
					}
				
			}
		}
		if (lt == lerptype.alphatext) {
			if (!isApproximate (text.color.a, alpha)) {
				proccesing = true;
				text.color = Color.Lerp (text.color, new Color (text.color.r, text.color.g, text.color.b, alpha), smoothness * Time.deltaTime);
			}
			else if (isApproximate (text.color.a, alpha) && proccesing) {
				text.color = new Color (text.color.r, text.color.g, text.color.b, alpha);
				proccesing = false;
				if (activate != null && canbeuse) {
					activate.SetActive (true);
					if (deactivethis) {
						gameObject.SetActive (false);
					}
				}
			}
		}
		if (lt == lerptype.scale) {
			// Only the x scale is compared; all three axes are set together.
			if (!isApproximate (rectr.localScale.x, scale)) {
				proccesing = true;
				rectr.localScale = Vector3.Lerp (rectr.localScale, new Vector3 (scale, scale, scale), smoothness * Time.deltaTime);
			}
			else if (isApproximate (rectr.localScale.x, scale) && proccesing) {
				rectr.localScale = new Vector3 (scale, scale, scale);
				proccesing = false;
					if (activate != null && canbeuse) {
						activate.SetActive (true);
						if (deactivethis) {
							gameObject.SetActive (false);
						}
					}
				
			}
		}
	}
	public void SetPosX(float x){
		lerppos.x = x;
		// firstpos records the start so the arrival check can tell which way the move went.
		firstpos = rectr.anchoredPosition;
	}
	public void SetPosY(float y){
		lerppos.y = y;
		firstpos = rectr.anchoredPosition;
	}
	public void DontCloseMe () {
		dontclose = true;
	}
	public void SetAlpha(float a){
		alpha = a;
	}
	public void SetScale(float s){
		scale = s;
	}
	public void SetActivation(bool a){
		canbeuse = a;
	}
}
