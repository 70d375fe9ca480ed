/*
 * Shows paged help over the scene as a singleton. The Japanese or English help prefab is created
 * only on the first request for that language, and its page objects are cached. ShowHelp resets to
 * page 0 and shows it with the return button and background. ClickHelp hides the current page and
 * shows the next one, or closes help after the last one. ClickCloseHelp closes from any page.
 * mHelpNo is shared by both languages, and each method picks its list by checking
 * Define.IsEnglishLanguage again.
 */
using UnityEngine;

/// <summary>
/// ヘルプシーン処理
/// </summary>
public class Scene_Help : SingletonCustom<Scene_Help>
{
    // ヘルププレハブ

    // 日本語ヘルプ用Prefab
    [SerializeField]
    private HelpManager mHelpObjJapanesePref;

    // 英語ヘルプ用Prefab
    [SerializeField]
    private HelpManager mHelpObjEnglishPref;

    // ヘルプ情報

    // 日本語ヘルプ格納オブジェクト
    private HelpManager mHelpObjJapanese;

    // 英語ヘルプ格納オブジェクト
    private HelpManager mHelpObjEnglish;

    // 日本語ヘルプ情報リスト
    private GameObject[] mHelpList;

    // 英語ヘルプ情報リスト
    private GameObject[] mHelpListEnglish;

    // 戻るボタン非表示
    [SerializeField]
    private GameObject mReturnButton;

    // BackGround
    [SerializeField]
    public GameObject mBackGround;

    // ヘルプで表示されるチュートリアルの箇所
    int mHelpNo = 0;

    /// <summary>
    /// ヘルプ表示メソッド
    /// </summary>
    public void ShowHelp()
    {
        // Every opening starts from the first page, even if the last viewing stopped partway
        // through.
        mHelpNo = 0;

        // 戻るボタンを表示
        mReturnButton.SetActive(true);
        mBackGround.SetActive(true);

        // 英語の時
        if (Define.IsEnglishLanguage())
        {
            // Unity's object bool check stays false until the first call, so the prefab is
            // instantiated and its page list fetched once per language, then reused.
            if (!mHelpObjEnglish)
            {
                // Helpオブジェクトを生成
                mHelpObjEnglish = (HelpManager)Instantiate(mHelpObjEnglishPref, transform.position, Quaternion.identity);
                // Parented under this object so the instance lives in the singleton's hierarchy.
                mHelpObjEnglish.transform.parent = transform;

                // ヘルプに使用する画像を格納した配列から必要なデータ取り出しておく
                mHelpListEnglish = mHelpObjEnglish.GetHelpList();
            }

            // Helpの画像を表示
            mHelpListEnglish[mHelpNo].SetActive(true);
        }

        //日本語の時
        else
        {
            if (!mHelpObjJapanese)
            {
                // Helpオブジェクトを生成
                mHelpObjJapanese = (HelpManager)Instantiate(mHelpObjJapanesePref, transform.position, Quaternion.identity);
                mHelpObjJapanese.transform.parent = transform;

                // ヘルプに使用する画像を格納した配列から必要なデータ取り出しておく
                mHelpList = mHelpObjJapanese.GetHelpList();
            }

            // Helpの画像を表示
            mHelpList[mHelpNo].SetActive(true);
        }

        // 上部下部のバナーの表示
        AdManager.Instance.ShowBanner(AdManager.BANNER_POS.TOP, true);
        // Help shows both banners; closing hides only the top one, leaving the bottom banner on.
        AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, true);
    }

    /// <summary>
    /// ヘルプを閉じるボタン
    /// </summary>
    public void ClickCloseHelp()
    {
        // 英語の時
        if (Define.IsEnglishLanguage())
        {
            // Only the current page is hidden; the help instance stays in the scene for the next
            // ShowHelp.
            mHelpListEnglish[mHelpNo].SetActive(false);
        }

        // 日本語の時
        else
        {
            mHelpList[mHelpNo].SetActive(false);
        }

        // SEを再生する
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);

        // 戻るボタンを非表示
        mReturnButton.SetActive(false);
        mBackGround.SetActive(false);

        // 上部のバナーを消す
        AdManager.Instance.ShowBanner(AdManager.BANNER_POS.TOP, false);
    }

    /// <summary>
    /// ヘルプボタン
    /// </summary>
    public void ClickHelp()
    {
        // 英語の時
        if (Define.IsEnglishLanguage())
        {
            // 今のページを消去
            mHelpListEnglish[mHelpNo].SetActive(false);

            // 次のページに
            mHelpNo++;

            // 終わりでなければ
            if (mHelpNo <= mHelpListEnglish.Length - 1)
            {
                // Example: with 3 pages, clicks from page 0 show page 1 and then page 2. The third
                // click takes mHelpNo to 3, which fails the check and closes help.
                mHelpListEnglish[mHelpNo].SetActive(true);

                // SEを再生する
                SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);
            }
            else
            {
                // SEを再生する
                SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);

                // 戻るボタンを非表示
                mReturnButton.SetActive(false);
                mBackGround.SetActive(false);

                // 上部のバナーを消す
                AdManager.Instance.ShowBanner(AdManager.BANNER_POS.TOP, false);
            }
        }

        // 日本語の時
        else
        {
            // 今のページを消去
            mHelpList[mHelpNo].SetActive(false);

            mHelpNo++;

            // Same paging as the English branch. After the last page, mHelpNo stays equal to the
            // page count until ShowHelp resets it.
            if (mHelpNo <= mHelpList.Length - 1)
            {

                mHelpList[mHelpNo].SetActive(true);

                // SEを再生する
                SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);
            }
            else
            {

                // 戻るボタンを非表示
                mReturnButton.SetActive(false);
                mBackGround.SetActive(false);

                // SEを再生する
                SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BUTTON_OK01);

                // 上部のバナーを消す
                AdManager.Instance.ShowBanner(AdManager.BANNER_POS.TOP, false);
            }
        }
    }
}
