using UnityEngine;

/// <summary>
/// 消しゴム全体の管理
/// A custom eraser is its body prefab with each saved part laid on it: at its grid place (moved by
/// the saved centre when asked), turned by 90 degrees a step, stood on its side or end, flipped.
/// </summary>
public class GlobalEraserManager : SingletonCustom<GlobalEraserManager>
{
	#region Const Define

	/// <summary>
	/// 消しゴムの数（PuckStatusManagerの性能表の行数）
	/// </summary>
	private const int ERASER_MAX_NUM = 180;

	/// <summary>
	/// カスタム消しゴムの本体と部品（部品番号を後ろに付ける）のプレハブ
	/// </summary>
	private const string CUSTOM_ERASER_PATH = "CustomEraser";
	private const string CUSTOM_OBJECT_PATH = "CustomObject";

	#endregion


	#region Method

	/// <summary>
	/// 消しゴムの数の取得
	/// </summary>
	public int GetEraserMaxNum()
	{
		return ERASER_MAX_NUM;
	}

	/// <summary>
	/// カスタム消しゴムの生成
	/// _centerFlg センターの調整を使うかどうか、_isCollider コライダーの有効、無効
	/// </summary>
	public GameObject CreateCustomEraser(CustomDataManager.CustomEraserData _data, Vector3 _pos, Quaternion _rot, bool _centerFlg = true, bool _isCollider = true)
	{
		GameObject eraser = (GameObject)Instantiate(Resources.Load(CUSTOM_ERASER_PATH), _pos, _rot);
		if (_data.objData == null)
		{
			return eraser;
		}
		foreach (CustomDataManager.CustomObjData objData in _data.objData)
		{
			GameObject obj = (GameObject)Instantiate(Resources.Load(CUSTOM_OBJECT_PATH + objData.objNo));
			obj.transform.parent = eraser.transform;
			obj.transform.localPosition = objData.localPos;
			if (_centerFlg)
			{
				obj.transform.localPosition += new Vector3(_data.centerPos.x, 0.0f, _data.centerPos.y);
			}
			// 壁スキン（1は横、2は縦）と反転
			obj.transform.localEulerAngles = new Vector3(objData.standNo == 2 ? -90.0f : 0.0f, objData.rotNo * 90.0f, (objData.standNo == 1 ? 90.0f : 0.0f) + (objData.reverseNo == 1 ? 180.0f : 0.0f));
			obj.transform.localScale = Vector3.one;
			foreach (Collider col in obj.GetComponentsInChildren<Collider>())
			{
				col.enabled = _isCollider;
			}
		}
		return eraser;
	}

	#endregion
}
