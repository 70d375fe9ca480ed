/*
 * A singleton that holds inspector-set stage-name lists for each area in three modes and turns
 * them into Resources paths. Stage prefabs load on first request, and their stage component is
 * cached in per-mode area×stage arrays allocated in Awake. Callers must keep the area below the
 * mode's list count, and the stage below both CHALLENGE_ONESET_NUM and that area's name count.
 */
using UnityEngine;
using System.Collections.Generic;

public class Challenge_StageList : SingletonCustom<Challenge_StageList> {
    [System.Serializable]
    public struct AreaStageList
    {
        public string[] stageNameList;
        /// <summary>
        /// Every slot starts as an empty string rather than null, and the array is sized to
        /// _stageNum.
        /// </summary>
        public AreaStageList(int _stageNum)
        {
            stageNameList = new string[_stageNum];
            for (int i = 0; i < stageNameList.Length; i++)
            {
                stageNameList[i] = string.Empty;
            }
        }
    }
    [SerializeField]
    public List<AreaStageList> singleStageList;
    [SerializeField]
    public List<AreaStageList> partyModeBattleStageList;
    [SerializeField]
    public List<AreaStageList> partyModeCoopStageList;
    private string assetPath;
    private GameObject stagePref;
    private Challenge_Stage[,] singleStagePrefList;
    private PartyMode_Stage[,] multiBattleStagePrefList;
    private PartyMode_Stage[,] multiCoopStagePrefList;
    // 初期化
    void Awake()
    {
        // The caches are sized to area count × CHALLENGE_ONESET_NUM from the serialized lists. A
        // stage number at or above CHALLENGE_ONESET_NUM falls outside them.
        singleStagePrefList = new Challenge_Stage[singleStageList.Count, Challenge_Data.CHALLENGE_ONESET_NUM];
        multiBattleStagePrefList = new PartyMode_Stage[partyModeBattleStageList.Count, Challenge_Data.CHALLENGE_ONESET_NUM];
        multiCoopStagePrefList = new PartyMode_Stage[partyModeCoopStageList.Count, Challenge_Data.CHALLENGE_ONESET_NUM];
    }
    // _typeのステージプレファブ取得
    public GameObject GetStagePref(Challenge_Data.ChallengeType _type, int _areaNo, int _stageNo)
    {
        // SINGLE reads the Challenge_Stage cache, and every other type goes to the party-mode
        // lookup.
        switch (_type)
        {
            case Challenge_Data.ChallengeType.SINGLE:
                return GetSingleStagePref(_areaNo, _stageNo).gameObject;
            default:
                return GetMultiStagePref(_type, _areaNo, _stageNo).gameObject;
        }
    }
    // 単体ステージプレファブ取得
    public Challenge_Stage GetSingleStagePref(int _areaNo, int _stageNo)
    {
        // The path is rebuilt before the cache check, so assetPath holds the latest requested path
        // even on a cache hit.
        assetPath = GetAssetPath(Challenge_Data.ChallengeType.SINGLE, _areaNo, _stageNo);
        if (singleStagePrefList[_areaNo, _stageNo] != null)
        {
            return singleStagePrefList[_areaNo, _stageNo];
        }
        Debug.Log("assetPath : " + assetPath);
        // On the first request, the prefab must exist under Resources and carry a Challenge_Stage.
        // Later calls return the cached component without loading again.
        singleStagePrefList[_areaNo, _stageNo] = (Resources.Load(assetPath) as GameObject).GetComponent<Challenge_Stage>();
        
        return singleStagePrefList[_areaNo, _stageNo];
    }
    // マルチステージプレファブ取得
    public PartyMode_Stage GetMultiStagePref(Challenge_Data.ChallengeType _type, int _areaNo, int _stageNo)
    {
        assetPath = GetAssetPath(_type, _areaNo, _stageNo);
        // Battle and coop keep separate caches. Any other type falls through and returns null.
        switch (_type)
        {
            case Challenge_Data.ChallengeType.PARTY_MODE_BATTLE:
                if (multiBattleStagePrefList[_areaNo, _stageNo] != null)
                {
                    return multiBattleStagePrefList[_areaNo, _stageNo];
                }
                multiBattleStagePrefList[_areaNo, _stageNo] = (Resources.Load(assetPath) as GameObject).GetComponent<PartyMode_Stage>();
                return multiBattleStagePrefList[_areaNo, _stageNo];
            case Challenge_Data.ChallengeType.PARTY_MODE_COOP:
                if (multiCoopStagePrefList[_areaNo, _stageNo] != null)
                {
                    return multiCoopStagePrefList[_areaNo, _stageNo];
                }
                multiCoopStagePrefList[_areaNo, _stageNo] = (Resources.Load(assetPath) as GameObject).GetComponent<PartyMode_Stage>();
                return multiCoopStagePrefList[_areaNo, _stageNo];
        }
        return null;
    }
    // 各種エリア数取得
    public int AreaNum(Challenge_Data.ChallengeType _type)
    {
        // Each count is the number of areas in the mode's serialized list; an unlisted type gives
        // 0.
        switch (_type)
        {
            case Challenge_Data.ChallengeType.SINGLE:
                return singleStageList.Count;
            case Challenge_Data.ChallengeType.PARTY_MODE_BATTLE:
                return partyModeBattleStageList.Count;
            case Challenge_Data.ChallengeType.PARTY_MODE_COOP:
                return partyModeCoopStageList.Count;
        }
        return 0;
    }
    // アセットパスゲット
    private string GetAssetPath(Challenge_Data.ChallengeType _type, int _areaNo, int _stageNo)
    {

        switch (_type)
        {
            case Challenge_Data.ChallengeType.SINGLE:
                // D2 pads the area to two digits, so area 3 with stage name Stage1 gives
                // ChallengeStage/Area03/Stage1, relative to a Resources folder.
                return "ChallengeStage/Area" + _areaNo.ToString("D2") + "/" + singleStageList[_areaNo].stageNameList[_stageNo]; 
            case Challenge_Data.ChallengeType.PARTY_MODE_BATTLE:
                return "PartyModeStage/Battle/Area" + _areaNo.ToString("D2") + "/" + partyModeBattleStageList[_areaNo].stageNameList[_stageNo]; 
            case Challenge_Data.ChallengeType.PARTY_MODE_COOP:
                return "PartyModeStage/Coop/Area" + _areaNo.ToString("D2") + "/" + partyModeCoopStageList[_areaNo].stageNameList[_stageNo]; 
        }
        return string.Empty;
    }
}
