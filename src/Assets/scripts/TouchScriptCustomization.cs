/*
 * Tracks single-finger swipes. Update records where each touch began and where it last moved. When
 * a touch ends, Update stores its displacement as a normalized direction and as absolute
 * distances. Each frame, Dragging checks those values against direction and distance thresholds,
 * but only if the swipe started inside BaseLayer's rect.
 */
using UnityEngine;

public class TouchScriptCustomization : MonoBehaviour {
	Vector2 directionAttack;
	Vector2 StartVector2;
	Vector2 ScreenScaleV2;
	Vector2 EndVector2;
	Vector2 startPosAttack;
	float minDistanceY;
	float minDistanceX;
	

	public UnityEngine.UI.Image BaseLayer;

	public Rect UI_Rect;
	float DistanceF;
	// Use this for initialization
	void Start ()
	{
		// Both minimum distances come from screen height. On a 1080-pixel-tall screen each is 54
		// pixels.
		minDistanceY = Screen.height / 20f;
		minDistanceX = Screen.height / 20f;
		UI_Rect = BaseLayer.rectTransform.rect;
		Debug.Log (UI_Rect);
	}

	void Dragging ()
	{
		// The start point is converted through the rect transform's InverseTransformPoint and
		// tested against its local rect. Passing true also matches rects whose width or height is
		// negative.
		if (UI_Rect.Contains(BaseLayer.rectTransform.InverseTransformPoint(startPosAttack), true)) {
						// A swipe counts as mostly horizontal when the direction has x beyond
						// ±0.65 and y within ±0.64. For example, (100, 30) normalizes to about
						// (0.96, 0.29).
						if (directionAttack.x > 0.65f && (directionAttack.y < 0.64f && directionAttack.y > -0.64f) && EndVector2.x > minDistanceX) {
								
						}

						if (directionAttack.x < -0.65f && (directionAttack.y < 0.64f && directionAttack.y > -0.64f) && EndVector2.x > minDistanceX) {
							
						}

						if (directionAttack.y > 0.65f && (directionAttack.x < 0.64f && directionAttack.x > -0.64f) && EndVector2.y > minDistanceY) {
								
						}

						if (directionAttack.y < -0.65f && (directionAttack.x < 0.64f && directionAttack.x > -0.64f) && EndVector2.y > minDistanceY) {
							
						}

						// This is the tap case: both absolute distances fall below the minimum.
						if (EndVector2.y < minDistanceY && EndVector2.x < minDistanceX) {
							
						} 
				}
		
	}
	// Update is called once per frame
	void Update ()
	{	
		// All touches write to the same fields, so when several fingers are down, the last touch
		// processed in the frame wins.
		for (int i = 0; i < Input.touchCount; ++i) {
			if (Input.GetTouch (i).phase == TouchPhase.Began) {
				EndVector2 = Vector2.zero;
				directionAttack = Vector2.zero;
				ScreenScaleV2 = Input.GetTouch (i).position;
				StartVector2 = Input.GetTouch (i).position;
				startPosAttack = Input.GetTouch (i).position;
			}
			
			if (Input.GetTouch (i).phase == TouchPhase.Moved) {
				ScreenScaleV2 = Input.GetTouch (i).position;
				DistanceF = Vector2.Distance (StartVector2, ScreenScaleV2);
			}
			
			if (Input.GetTouch (i).phase == TouchPhase.Ended) {
				EndVector2 = ScreenScaleV2 - StartVector2;
				directionAttack = EndVector2;
				directionAttack.Normalize ();

				// The signs are dropped only after directionAttack has been taken, so the
				// direction keeps left/right and up/down while EndVector2 holds plain distances.
				if (EndVector2.x < 0) {
					EndVector2 = new Vector2 (EndVector2.x * -1, EndVector2.y);
				}
				
				if (EndVector2.y < 0) {
					EndVector2 = new Vector2 (EndVector2.x,EndVector2.y * -1);
				}
			}
		}
		
		Dragging ();
	}
}
