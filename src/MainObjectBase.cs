/*
 * Serves as the base for placed objects, holding effect prefabs, a material and a type number set
 * from outside. It can also move back and forth: once MoveDelayTime has run out and moving is on,
 * each frame sets the velocity to cos(mMoveTime) times mMoveDir, scaled per axis by MOVE_MAG.
 */
using UnityEngine;

public class MainObjectBase : MonoBehaviour {

  protected ParticleSystem mApperEffectPref;
  protected ParticleSystem mApperEffect;

  protected ObjDeleteEffect mDeleteEffectPref;
  protected ObjDeleteEffect mDeleteEffect;
  protected bool mDeleteEffectFlg;

  protected Material mMaterial;

  protected bool mCreateEffectFlg;

  protected bool mMoveFlg;
  protected float mMoveTime;
  protected Vector3 mMoveDir;

  protected Vector3 MOVE_MAG = new Vector3( 1.8f, 0.0f, 2.0f );
  protected float MOVE_SPEED = 1.0f;
  protected float MoveDelayTime = 3.5f;

  protected int mType;

  public void Awake()
  {
    mCreateEffectFlg = true;
    mMoveFlg = false;
    mMoveTime = 0;
    mDeleteEffectFlg = true;
  }

  public void Update()
  {
    // This countdown runs every frame even while moving is off, so a move turned on later starts
    // at once if 3.5 s have already passed.
    MoveDelayTime -= Time.deltaTime;

    if ( mMoveFlg && MoveDelayTime < 0)
    {
      mMoveTime += Time.deltaTime;
      // Because velocity follows cos, the object swings with a period of about 6.3 s. A zero
      // MOVE_MAG.y keeps vertical speed at 0; a direction of (1,0,0) peaks at 1.8 units per
      // second.
      CalcManager.mCalcVector3 = Mathf.Cos( mMoveTime ) * mMoveDir;
      CalcManager.mCalcVector3.x *= MOVE_MAG.x;
      CalcManager.mCalcVector3.y *= MOVE_MAG.y;
      CalcManager.mCalcVector3.z *= MOVE_MAG.z;
      gameObject.rigidbody.velocity = CalcManager.mCalcVector3;
    }
  }

  public void ObjectDestroy()
  {
    Object.Destroy( gameObject );
  }

  public void SetMaterial( Material _material )
  {
    mMaterial = _material;
  }

  public void SetCreateEffectFlg( bool _flg )
  {
    mCreateEffectFlg = _flg;
  }

  public void SetApeerEffect( ParticleSystem _ApperEffect )
  {
    mApperEffectPref = _ApperEffect;
  }

  public void SetDeleteEffect( ObjDeleteEffect _DeleteEffect )
  {
    mDeleteEffectPref = _DeleteEffect;
  }

  public void SetMoveFlg( bool _flg )
  {
    mMoveFlg = _flg;
  }

  public void SetMoveDir( Vector3 _moveDir )
  {
    // Setting a direction also turns moving on.
    mMoveFlg = true;
    mMoveDir = _moveDir;
  }

  public void SetObjectType( int _type )
  {
    mType = _type;
  }

  public int GetObjectType()
  {
    return mType;
  }

}
