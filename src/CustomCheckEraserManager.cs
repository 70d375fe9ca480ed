/*
 * Rotates an object by dragging. A touch that starts on hitCheckObj keeps turning rotObj until it
 * is released, and InitRotation restores the rotation saved in Awake. The check flag is only
 * stored and returned.
 */
using UnityEngine;

public class CustomCheckEraserManager : SingletonCustom<CustomCheckEraserManager> {

	[SerializeField]
	GameObject hitCheckObj;

	[SerializeField]
	GameObject rotObj;


	bool touchFlg;



	Quaternion defRot;

	bool checkFlg;
	void Awake(){
		defRot = rotObj.transform.localRotation;
	}
	void Update(){

		// touchFlg latches: once set, it stays true while the touch continues, even after it
		// leaves the hit object.
		if(SingletonCustom<TouchManager>.Instance.TouchFlg(0)){
			if(SingletonCustom<TouchManager>.Instance.CheckHitObject(hitCheckObj)){
				touchFlg = true;
			}
		}else{
			touchFlg = false;
		}
		if (touchFlg) {
			// A vertical drag turns the object around world X and a horizontal drag around world
			// Y, using a shared scratch vector.
			CalcManager.mCalcVector3.x = SingletonCustom<TouchManager>.Instance.GetMouseDeltaPos().y;
			CalcManager.mCalcVector3.y = -SingletonCustom<TouchManager>.Instance.GetMouseDeltaPos().x;
			CalcManager.mCalcVector3.z = 0;
			rotObj.transform.Rotate(CalcManager.mCalcVector3,Space.World);
		}

		
	}

	public void InitRotation(){
		rotObj.transform.localRotation = defRot;
	}

	public void SetCheckFlg(bool _value){
		checkFlg = _value;
	}
	public bool IsCheckFlg(){
		return checkFlg;
	}
		
}
