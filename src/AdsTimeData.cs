/*
 * Keeps a countdown of minutes and seconds until an ad may play, held in static fields and ticked
 * once per second by a coroutine that restarts itself. Setting starts fresh at zero with ads
 * enabled, while TimeStart resumes from the saved state. Both load the saved record from
 * PlayerPrefs and begin ticking two seconds later. When loading, the real UTC time passed since
 * the last save is subtracted from the remaining countdown. The state and a UTC timestamp are
 * written as JSON to PlayerPrefs by Setting and on application quit, and GetTime formats the
 * countdown for display.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AdsTimeData : MonoBehaviour
{
    /// <summary>
    /// Set by Awake to the scene component, which Instance then returns.
    /// </summary>
    private static AdsTimeData _instance;
    public AdsTimeData.U_AdsTimeData _Adstimedata = new AdsTimeData.U_AdsTimeData();
    public float NowTime = 0.0f;
    public int coinmaxs = 1;
    private static AdsNowTime NowTimes;
    public int maxCoin = 0;
    /// <summary>
    /// Remaining countdown. It is static so UpdateTime, GetTime and AdsSumTime share one value,
    /// which is saved and restored through _Adstimedata.
    /// </summary>
    private static int NowMin = 0;
    private static int NowSec = 0;
    /// <summary>
    /// Gate read by TimerUpdate and set by TimeDelay, so the countdown only moves after the
    /// two-second delay.
    /// </summary>
    public bool delayTime = false;
    public bool isAdsPlayEnabled = false;

    public static AdsTimeData Instance
    {
        get
        {
            if ((object) AdsTimeData._instance == null)
                AdsTimeData._instance = new AdsTimeData();
            return AdsTimeData._instance;
        }
    }

    private void Awake()
    {
        AdsTimeData._instance = this;
    }

    private void Start()
    {
    }

    /// <summary>
    /// Saves the reset state before loading it, so the load reads the values just written and the
    /// elapsed time it subtracts is close to zero.
    /// </summary>
    public void Setting()
    {
        Debug.Log("광고시간 첫셍팅");
        this.isAdsPlayEnabled = true;
        this.maxCoin = 1;
        AdsTimeData.NowMin = 0;
        AdsTimeData.NowSec = 0;
        this.SetSaveTimeData();
        this.LoadTimeData();
        this.Invoke("TimeDelay", 2f);
    }

    public void TimeStart()
    {
        Debug.Log("2");
        this.LoadTimeData();
        this.Invoke("TimeDelay", 2f);
    }

    /// <summary>
    /// Ticks once when the gate is open, waits one second, then starts a new run of itself, so it
    /// repeats for as long as this component runs coroutines.
    /// </summary>
    private System.Collections.IEnumerator TimerUpdate()
    {
        if (this.delayTime)
            AdsTimeData.UpdateTime();
        yield return new UnityEngine.WaitForSeconds(1f);
        this.StartCoroutine(this.TimerUpdate());
    }

    private void TimeDelay()
    {
        this.delayTime = true;
        this.StartCoroutine(this.TimerUpdate());
    }

    /// <summary>
    /// Counts down one second per call. At 0:00 with maxCoin 0 it sets maxCoin to 1 and restarts at
    /// 2:59. With maxCoin 1 it enables ads, and any other maxCoin leaves the countdown at 0:00.
    /// </summary>
    public static void UpdateTime()
    {
        if (AdsTimeData.NowSec <= 0)
        {
            if (AdsTimeData.NowMin > 0)
            {
                --AdsTimeData.NowMin;
                AdsTimeData.NowSec = 59;
            }
            if (AdsTimeData.NowMin != 0 || AdsTimeData.NowSec != 0)
                return;
            if (AdsTimeData.Instance.maxCoin == 0)
            {
                AdsTimeData.Instance.maxCoin = 1;
                AdsTimeData.NowMin = 2;
                AdsTimeData.NowSec = 59;
            }
            else
            {
                if (AdsTimeData.Instance.maxCoin != 1)
                    return;
                AdsTimeData.Instance.isAdsPlayEnabled = true;
            }
        }
        else
        {
            if (AdsTimeData.NowSec <= 0)
                return;
            --AdsTimeData.NowSec;
        }
    }

    /// <summary>
    /// Pads each part below ten with a leading zero, so 2 minutes 5 seconds gives "02:05".
    /// </summary>
    public static string GetTime()
    {
        string min = AdsTimeData.NowMin.ToString();
        string sec = AdsTimeData.NowSec.ToString();
        if (AdsTimeData.NowMin < 10)
            min = "0" + AdsTimeData.NowMin.ToString();
        if (AdsTimeData.NowSec < 10)
            sec = "0" + AdsTimeData.NowSec.ToString();
        return min + ":" + sec;
    }

    /// <summary>
    /// Persists the countdown so LoadTimeData can subtract the time the app spent closed.
    /// </summary>
    private void OnApplicationQuit()
    {
        this.SetSaveTimeData();
    }

    private void SetSaveTimeData()
    {
        this._Adstimedata.saveNowMin = AdsTimeData.NowMin;
        this._Adstimedata.saveNowSec = AdsTimeData.NowSec;
        this._Adstimedata.saveYear = DateTime.UtcNow.Year;
        this._Adstimedata.saveMonth = DateTime.UtcNow.Month;
        this._Adstimedata.saveDay = DateTime.UtcNow.Day;
        this._Adstimedata.saveHour = DateTime.UtcNow.Hour;
        this._Adstimedata.saveMin = DateTime.UtcNow.Minute;
        this._Adstimedata.saveSec = DateTime.UtcNow.Second;
        this._Adstimedata.saveisAdsPlayEnabled = this.isAdsPlayEnabled;
        this._Adstimedata.savemaxCoin = this.maxCoin;
        this.SaveTimeData();
    }

    private void SaveTimeData()
    {
        PlayerPrefs.SetString("SaveAdsTimeData", JsonUtility.ToJson(this._Adstimedata));
        PlayerPrefs.Save();
    }

    private void LoadTimeData()
    {
        Debug.Log("광고시간로직 로드");
        string saved = PlayerPrefs.GetString("SaveAdsTimeData");
        // With no saved record, the current countdown stays as it is.
        if (string.IsNullOrEmpty(saved) || saved.Length <= 0)
            return;
        Debug.Log("데이터 있음");
        AdsTimeData.U_AdsTimeData loaded;
        try
        {
            loaded = JsonUtility.FromJson<AdsTimeData.U_AdsTimeData>(saved);
        }
        catch (ArgumentException)
        {
            return;
        }
        if (loaded == null)
            return;
        this._Adstimedata = loaded;
        this.isAdsPlayEnabled = this._Adstimedata.saveisAdsPlayEnabled;
        this.maxCoin = this._Adstimedata.savemaxCoin;
        AdsTimeData.NowMin = this._Adstimedata.saveNowMin;
        AdsTimeData.NowSec = this._Adstimedata.saveNowSec;
        AdsTimeData.NowTimes.Year = this._Adstimedata.saveYear;
        AdsTimeData.NowTimes.Moon = this._Adstimedata.saveMonth;
        AdsTimeData.NowTimes.Day = this._Adstimedata.saveDay;
        AdsTimeData.NowTimes.Hour = this._Adstimedata.saveHour;
        AdsTimeData.NowTimes.Min = this._Adstimedata.saveMin;
        AdsTimeData.NowTimes.Sec = this._Adstimedata.saveSec;
        // Duration makes the span non-negative, so a save time later than now still counts as
        // elapsed time. Only days, hours, minutes and seconds are passed on, with year and month
        // as zero.
        TimeSpan away = (DateTime.UtcNow - new DateTime(AdsTimeData.NowTimes.Year, AdsTimeData.NowTimes.Moon, AdsTimeData.NowTimes.Day, AdsTimeData.NowTimes.Hour, AdsTimeData.NowTimes.Min, AdsTimeData.NowTimes.Sec)).Duration();
        AdsTimeData.AdsSumTime(0, 0, away.Days, away.Hours, away.Minutes, away.Seconds);
    }

    /// <summary>
    /// Subtracts an elapsed span from the countdown. If the span covers all remaining time, the
    /// countdown ends and ads are enabled. Otherwise minutes drop by the elapsed minutes mod 3, and
    /// seconds borrow a minute when needed, wrapping minutes to 2 when none is left. Example: with
    /// 2:30 left and 1 minute 40 seconds away, leftover is 1, so minutes become 1. Seconds then
    /// become 30+60-40=50 and minutes 0, leaving 0:50.
    /// </summary>
    private static void AdsSumTime(int Year, int Month, int Day, int Hour, int Min, int Sec)
    {
        Debug.Log("불러오기 성공");
        int elapsedMinutes = Year * 525600 + Month * 43200 + Day * 1440 + Hour * 60 + Min;
        if (elapsedMinutes * 60 + Sec >= AdsTimeData.NowMin * 60 + AdsTimeData.NowSec)
        {
            AdsTimeData.NowMin = 0;
            AdsTimeData.NowSec = 0;
            AdsTimeData.Instance.isAdsPlayEnabled = true;
        }
        else
        {
            int leftoverMinutes = elapsedMinutes % 3;
            if (AdsTimeData.NowMin >= leftoverMinutes)
            {
                AdsTimeData.NowMin -= leftoverMinutes;
            }
            else
            {
                AdsTimeData.NowMin += 3;
                AdsTimeData.NowMin -= leftoverMinutes;
            }
            if (AdsTimeData.NowSec >= Sec)
            {
                AdsTimeData.NowSec -= Sec;
            }
            else
            {
                AdsTimeData.NowSec += 60;
                AdsTimeData.NowSec -= Sec;
                if (AdsTimeData.NowMin > 0)
                    --AdsTimeData.NowMin;
                else
                    AdsTimeData.NowMin = 2;
            }
        }
    }

    /// <summary>
    /// Record written by SaveTimeData and read by LoadTimeData. It holds the remaining countdown,
    /// the UTC save time split into parts, and the two flags.
    /// </summary>
    [Serializable]
    public class U_AdsTimeData
    {
        public int saveNowMin;
        public int saveNowSec;
        public int saveYear;
        public int saveMonth;
        public int saveDay;
        public int saveHour;
        public int saveMin;
        public int saveSec;
        public bool saveisAdsPlayEnabled;
        public int savemaxCoin;
    }
}
