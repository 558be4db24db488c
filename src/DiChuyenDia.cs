using UnityEngine;

public class DiChuyenDia : MonoBehaviour {

	private Vector2 oriAnchor;
	float vel=0.02f;
	float vel1 = 0.1f;
	bool modia;
	bool updia;
	private UIAnchor anchor;
	private float elapsed=0;
	bool xocdia=false;
	private Vector2 oriParentAnchor;
	Vector2 pos1;
	Vector2 pos2;
	Vector2 pos3;
	Vector2 pos4;
	UIAnchor parentAnchor;
	bool step1=false,step1XOK=false,step1YOK=false;
	bool step2=false,step2XOK=false,step2YOK=false;
	bool step3=false,step3XOK=false,step3YOK=false;
	bool step4=false,step4XOK=false,step4YOK=false;
	bool moXOK=false,moYOK=false;
	public delegate void XocXong(object o);
	public event XocXong Daxong;

	void Start () {
		anchor = GetComponent<UIAnchor>();
		oriAnchor = anchor.relativeOffset;
		gameObject.GetComponent<UI2DSprite>().enabled = false;
		parentAnchor = transform.parent.GetComponent<UIAnchor>();
		oriParentAnchor = parentAnchor.relativeOffset;
		pos1 = new Vector2(0.01f,0.024f);
		pos2 = new Vector2(-0.01f,0.022f);
		pos3 = new Vector2(-0.015f,0.024f);
		pos4 = new Vector2(oriParentAnchor.x,oriParentAnchor.y);
		
	}

	/// <summary>
	/// Runs three independent phases each physics tick: slide the plate in (updia), shake the
	/// parent through four waypoints (xocdia), slide the plate out (modia).
	/// </summary>
	void FixedUpdate () {
		if(updia){
			// elapsed keeps growing while sliding, so each tick's step is vel1*elapsed and the
			// motion accelerates; it is reset to 0 when each slide finishes.
			elapsed+=Time.deltaTime;
			if(anchor.relativeOffset.x<oriAnchor.x-vel1*elapsed){
				anchor.relativeOffset = new Vector2(anchor.relativeOffset.x + vel1*elapsed,anchor.relativeOffset.y);
			}
			else{
				anchor.relativeOffset = new Vector2(oriAnchor.x,anchor.relativeOffset.y);
				moXOK=true;
			}
			// The guard uses vel1 but the step uses vel, so Y creeps in at 0.02*elapsed per tick
			// while the snap threshold is wider.
			if(anchor.relativeOffset.y<oriAnchor.y-vel1*elapsed){
				anchor.relativeOffset = new Vector2(anchor.relativeOffset.x ,anchor.relativeOffset.y+vel*elapsed);
			}
			else{
				anchor.relativeOffset = new Vector2(anchor.relativeOffset.x,oriAnchor.y);
				moYOK=true;
			}
			// Both axes must snap before the shake starts; the flags are cleared so the next Updia
			// starts fresh.
			if(moXOK && moYOK){
				moXOK=false;
				moYOK=false;
				anchor.relativeOffset = new Vector2(oriAnchor.x,oriAnchor.y);
				updia = false;
				elapsed=0;
				// Child anchors are turned off so they stop repositioning the children while the
				// parent anchor is moved by hand.
				for(int i=0;i<parentAnchor.transform.childCount;i++){
					parentAnchor.transform.GetChild(i).GetComponent<UIAnchor>().enabled = false;
				}
				parentAnchor.relativeOffset = new Vector2(oriParentAnchor.x,oriParentAnchor.y);
				xocdia = true;
			}
		}
		// Shake waypoints run in order pos1 -> pos2 -> pos3 -> pos4, each moving x and y by vel/2
		// (0.01) per tick until both reach the target.
		if(xocdia)
		{
			// step1 stays true once reached, so this block is skipped until the cycle resets it at
			// the end of step4.
			if(!step1){
				if(parentAnchor.relativeOffset.x < pos1.x){
					parentAnchor.relativeOffset = new Vector2(parentAnchor.relativeOffset.x + vel/2,parentAnchor.relativeOffset.y);
				}
				else
				{
					parentAnchor.relativeOffset = new Vector2(pos1.x,parentAnchor.relativeOffset.y);
					step1XOK=true;
				}
				
				if(parentAnchor.relativeOffset.y < pos1.y){
					parentAnchor.relativeOffset = new Vector2(parentAnchor.relativeOffset.x ,parentAnchor.relativeOffset.y+vel/2);
				}
				else
				{
					parentAnchor.relativeOffset = new Vector2(parentAnchor.relativeOffset.x,pos1.y);
					step1YOK=true;
				}
				if(step1XOK && step1YOK){
					step1 = true;
					step2 = true;
					step1XOK=false;
					step1YOK=false;
				}
				
			}
			if(step2){
				if(parentAnchor.relativeOffset.x > pos2.x){
					parentAnchor.relativeOffset = new Vector2(parentAnchor.relativeOffset.x - vel/2,parentAnchor.relativeOffset.y);
				}
				else
				{
					parentAnchor.relativeOffset = new Vector2(pos2.x,parentAnchor.relativeOffset.y);
					step2XOK=true;
				}
				
				if(parentAnchor.relativeOffset.y > pos2.y){
					parentAnchor.relativeOffset = new Vector2(parentAnchor.relativeOffset.x ,parentAnchor.relativeOffset.y - vel/2);
				}
				else
				{
					parentAnchor.relativeOffset = new Vector2(parentAnchor.relativeOffset.x,pos2.y);
					step2YOK=true;
				}
				if(step2XOK && step2YOK){
					step2 = false;
					step3 = true;
					step2XOK=false;
					step2YOK=false;
				}
				
			}

			if(step3){
				if(parentAnchor.relativeOffset.x > pos3.x){
					parentAnchor.relativeOffset = new Vector2(parentAnchor.relativeOffset.x - vel/2,parentAnchor.relativeOffset.y);
				}
				else
				{
					parentAnchor.relativeOffset = new Vector2(pos3.x,parentAnchor.relativeOffset.y);
					step3XOK=true;
				}
				
				if(parentAnchor.relativeOffset.y < pos3.y){
					parentAnchor.relativeOffset = new Vector2(parentAnchor.relativeOffset.x ,parentAnchor.relativeOffset.y+ vel/2);
				}
				else
				{
					parentAnchor.relativeOffset = new Vector2(parentAnchor.relativeOffset.x,pos3.y);
					step3YOK=true;
				}
				if(step3XOK && step3YOK){
					step3 = false;
					step4 = true;
					step3XOK=false;
					step3YOK=false;
				}
				
			}

			if(step4){
				if(parentAnchor.relativeOffset.x < pos4.x){
					parentAnchor.relativeOffset = new Vector2(parentAnchor.relativeOffset.x + vel/2,parentAnchor.relativeOffset.y);
				}
				else
				{
					parentAnchor.relativeOffset = new Vector2(pos4.x,parentAnchor.relativeOffset.y);
					step4XOK=true;
				}
				
				if(parentAnchor.relativeOffset.y > pos4.y){
					parentAnchor.relativeOffset = new Vector2(parentAnchor.relativeOffset.x ,parentAnchor.relativeOffset.y - vel/2);
				}
				else
				{
					parentAnchor.relativeOffset = new Vector2(parentAnchor.relativeOffset.x,pos4.y);
					step4YOK=true;
				}
				// Cycle end: the parent anchor is restored and child anchors are turned back on
				// before Daxong fires, so listeners see the resting layout.
				if(step4XOK && step4YOK){
					step4XOK=false;
					step4YOK=false;
					step4 = false;
					xocdia = false;
					step1 = false;
					parentAnchor.relativeOffset = new Vector2(oriParentAnchor.x,oriParentAnchor.y);
					for(int i=0;i<parentAnchor.transform.childCount;i++){
						parentAnchor.transform.GetChild(i).GetComponent<UIAnchor>().enabled = true;
					}
					// Daxong is raised with no null check, so at least one handler must be
					// subscribed before the shake completes.
					Daxong("daxong");
				}
				
			}

		}
		if(modia){
			elapsed+=Time.deltaTime;
			// Slides the plate left until its x offset passes -1, then hides the sprite and puts
			// it back at its original offset for the next round.
			if(anchor.relativeOffset.x > -1f){
				anchor.relativeOffset = new Vector2(anchor.relativeOffset.x - vel1*elapsed,oriAnchor.y);
			}
			else{
				gameObject.GetComponent<UI2DSprite>().enabled = false;
				anchor.relativeOffset = new Vector2(oriAnchor.x,oriAnchor.y);
				
				modia = false;
				elapsed=0;
			}
		}
	}

	public void Updia(){
		// Start position off to the left; FixedUpdate slides it back toward oriAnchor.
		anchor.relativeOffset = new Vector2(-0.8f,-0.07f);
		gameObject.GetComponent<UI2DSprite>().enabled = true;
		updia = true;
	}

	public void Modia(){
		modia = true;
	}

}
