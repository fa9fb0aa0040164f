/*
 * Lazily created plain singleton holding session state: the playing flag, score, coins, revived
 * flag and current level. It saves the best score as a string and the level as an int in
 * PlayerPrefs. LoadingData must run at startup to restore them. StartPlayerGame resets the per-run
 * counters and raises onStartGame.
 */
using UnityEngine;

public class SceneControl
{
    private static SceneControl _instance;

    public bool isPlaying;

    private int _playScore;
    readonly string Key_historyMaxScore = "Key_historyMaxScore";
    readonly string Key_curLevel = "Key_curLevel";

    private int _playCoin;

    public bool _isRevived;
    public System.Action onStartGame;
    
    private int _curLevel = 1;

    public static SceneControl Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SceneControl();
            }
            return _instance;
        }
    }

    public int PlayScore
    {
        get
        {
            return _playScore;
        }
    }
    public int historyMaxScore
    {
        get;
        set;
    }

    public void LoadingData(int index, bool isOpenTest = false)
    {
        // The best score is stored as a string, so it is parsed back, defaulting to "0".
        historyMaxScore = int.Parse(PlayerPrefs.GetString(Key_historyMaxScore, "0"));

        if (isOpenTest)
        {
            // In test mode the level comes from the caller and is not saved; only AddCurLevel
            // writes it.
            _curLevel = index;
        }
        else
        {
            _curLevel = PlayerPrefs.GetInt(Key_curLevel, 1);
        }
    }

    /// <summary>
    /// 增加分数
    /// </summary>
    public void AddScore(int score)
    {
        _playScore += score;
        // Saved only when beaten; for example, with a best of 20, reaching 21 writes 21.
        if (_playScore > historyMaxScore)
        {
            historyMaxScore = _playScore;
            PlayerPrefs.SetString(Key_historyMaxScore, historyMaxScore.ToString());
        }
    }

    /// <summary>
    /// 当前游戏中获取的金币
    /// </summary>
    public int Playcoin
    {
        get
        {
            return _playCoin;
        }
    }

    public void AddCoin(int num)
    {
        _playCoin += num;
    }

    public void StartPlayerGame()
    {
        isPlaying = true;
        _isRevived = false;
        _playScore = 0;
        _playCoin = 0;

        if (onStartGame != null)
        {
            onStartGame();
        }
    }

    public int CurLevel
    {
        get
        {
            return _curLevel;
        }
    }

    public void AddCurLevel()
    {
        // Saved immediately. BeClearedByTheCustoms then reads CurLevel minus one as the cleared
        // level.
        _curLevel++;
        PlayerPrefs.SetInt(Key_curLevel, _curLevel);
    }
}
