/*
 * Turns the camera from a one-finger drag, then clamps its local Euler angles into the per-axis
 * limit ranges each frame. Drag deltas are taken in viewport units, which run 0 to 1 across the
 * screen, so with rotMultiplyer 90 a full-width swipe turns about 90 degrees. Mouse dragging runs
 * only while isDragging is set, which only NewSwipe does.
 */
using UnityEngine;

public class cameraRotationScript : MonoBehaviour {
	Vector3 eulerShit;
	public int rotMultiplyer;
	
	
	public float[] xLimit;
	public float[] yLimit;
	/// <summary>
	/// Each limit array holds the minimum at index 0 and the maximum at index 1.
	/// </summary>
	public float[] zLimit;
	
	private Vector2 firstPressPos; 
	private Vector2 secondPressPos; 
	private Vector2 currentSwipe;
	
	private Vector3 mouseLastFramePosition;
	private bool isDragging;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	//mobileswipe
	mobileSwipe();
	clamper();
	}
	void clamper(){
			eulerShit=transform.localEulerAngles; 
			// Local angles come back in 0 to 360, so an x above xLimit[1]+10 is read as negative.
			// With limits -20 and 30, 350 becomes -10 and stays, while 100 becomes -260 and clamps
			// to -20.
			if(eulerShit.x>=0 && eulerShit.x <= xLimit[1]+10){												
		      eulerShit.x=Mathf.Clamp(eulerShit.x,xLimit[0],xLimit[1]);
			}else{
			eulerShit.x=Mathf.Clamp(eulerShit.x-360,xLimit[0],xLimit[1]);
			}
		    eulerShit.y=Mathf.Clamp(eulerShit.y,yLimit[0],yLimit[1]);
			eulerShit.z=Mathf.Clamp(eulerShit.z,zLimit[0],zLimit[1]);
			transform.localEulerAngles=eulerShit;
	}
	public void mobileSwipe()
	{
		if(Input.touchCount>0)
		{
			Touch touch = Input.GetTouch(0);

			switch(touch.phase)
			{
			case TouchPhase.Began:
				mouseLastFramePosition = camera.ScreenToViewportPoint(touch.position);
				break;
			case TouchPhase.Moved:
				// The delta is measured from the last Began or Moved sample, so each frame adds
				// only the new motion.
				Vector3 deltaMovement = camera.ScreenToViewportPoint(touch.position) - mouseLastFramePosition;

				mouseLastFramePosition = camera.ScreenToViewportPoint(touch.position);
				transform.Rotate(-deltaMovement.y * rotMultiplyer,deltaMovement.x * rotMultiplyer, 0);
				break;
			case TouchPhase.Ended:
				break;
			}
		}
		if(isDragging)
		{
			Vector3 deltaMovement = camera.ScreenToViewportPoint(Input.mousePosition) - mouseLastFramePosition;

			mouseLastFramePosition = camera.ScreenToViewportPoint(Input.mousePosition);
			
			transform.Rotate(deltaMovement.y * rotMultiplyer,-deltaMovement.x * rotMultiplyer, 0);
		}
	}
	public void NewSwipe(){
	
	if(Input.GetMouseButtonDown(0)&&Input.touchCount==1)
		{
			mouseLastFramePosition = camera.ScreenToViewportPoint(Input.mousePosition);
			isDragging = true;
		}
		if(isDragging)
		{
			Vector3 deltaMovement = camera.ScreenToViewportPoint(Input.mousePosition) - mouseLastFramePosition;
			
			mouseLastFramePosition = camera.ScreenToViewportPoint(Input.mousePosition);
			
			transform.Rotate(deltaMovement.y * rotMultiplyer,-deltaMovement.x * rotMultiplyer, 0);
		}
		if(Input.GetMouseButtonUp(0))
		{
			isDragging = false;
		}
	}
}
