/*
 * Runs the eraser display for the homerun mini game. Each physics step it looks up the spawned
 * eraser by name, starts a camera move once mDirectionFlg is raised from outside, and lets a drag
 * that begins on hitCheck rotate EraserPos. It answers by setting mDirectionEndFlg, either at once
 * when GetResultNum is negative or 2.5 s after the camera move starts. SetLastPlay fills mLastPlay
 * from three PlayerPrefs values.
 */
using UnityEngine;
using System.Collections;

public class MiniGame_HomerunEraser : MonoBehaviour
{
	private bool mDirectionStartFlg;
	public bool mDirectionFlg;
	public bool mDirectionEndFlg;
	private GameObject mMiniGameEraser;
	public TextMesh mLastPlay;
	public Camera mCamera3D;
	public GameObject EraserPos;
	private bool mTouchFlg;
	public GameObject hitCheck;

	void Start()
	{
	}

	public void SetLastPlay()
	{
		int year = PlayerPrefs.GetInt( "DEFINE_MINI_GAME_YEAR" , 0 );
		int month = PlayerPrefs.GetInt( "DEFINE_MINI_GAME_MONTH" , 0 );
		int day = PlayerPrefs.GetInt( "DEFINE_MINI_GAME_DAY" , 0 );

		// A year of 0, which is also the default for a missing key, means no date was stored.
		if( year == 0 )
		{
			mLastPlay.text = "---------";
			return;
		}

		if( Define.IsEnglishLanguage() == true )
		{
			mLastPlay.text = month + "/" + day + "/" + year;
		}
		else
		{
			mLastPlay.text = year + "年" + month + "月" + day + "日";
		}
	}

	void FixedUpdate()
	{
		if( mMiniGameEraser == null )
		{
			// Retried every step while still null; the name must match the spawned clone's name
			// exactly.
			mMiniGameEraser = GameObject.Find( "MiniGameEraser01(Clone)" );
		}

		// mDirectionStartFlg latches, so the sequence starts only once however long mDirectionFlg
		// stays true.
		if( mDirectionFlg == true && mDirectionStartFlg == false )
		{
			mDirectionStartFlg = true;

			if( SingletonCustom<MiniGame_MiniGameManager>.Instance.GetResultNum() >= 0 )
			{
				StartCoroutine( "Fase1" );
			}
			else
			{
				mDirectionEndFlg = true;
			}
		}

		if( SingletonCustom<TouchManager>.Instance.TouchFlg( 0 ) == true )
		{

			// A drag must begin on hitCheck, but once begun it continues for as long as touch 0 is
			// held.
			if( SingletonCustom<TouchManager>.Instance.CheckHitObject( hitCheck , 0 ) == true )
			{
				mTouchFlg = true;
			}
		}
		else
		{
			mTouchFlg = false;
		}

		if( mTouchFlg == true )
		{
			// A vertical drag turns the eraser about world X and a horizontal drag turns it about
			// world Y, each scaled by 0.3. For example, a 10-unit drag to the right gives -3
			// degrees about Y.
			CalcManager.mCalcVector3.x = SingletonCustom<TouchManager>.Instance.GetMouseDeltaPos().y * 0.3f;
			CalcManager.mCalcVector3.y = -SingletonCustom<TouchManager>.Instance.GetMouseDeltaPos().x * 0.3f;
			CalcManager.mCalcVector3.z = 0;

			EraserPos.transform.Rotate( CalcManager.mCalcVector3 , Space.World );
		}
	}

	void Update()
	{
	}

	IEnumerator Fase1()
	{
		// The camera moves to 1.5 above the eraser over 1.5 s, and the 2.5 s wait holds that view
		// for one more second before the end flag is set.
		iTween.MoveTo( mCamera3D.gameObject ,
			iTween.Hash( "x" , mMiniGameEraser.transform.position.x , "y" , mMiniGameEraser.transform.position.y + 1.5f , "z" , mMiniGameEraser.transform.position.z , "time" , 1.5f , "easetype" , iTween.EaseType.easeInQuad ) );

		yield return new WaitForSeconds( 2.5f );
		mDirectionEndFlg = true;
	}
}
