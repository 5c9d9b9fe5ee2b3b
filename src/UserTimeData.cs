/*
 * Runs the coin refill countdown: every 15 minutes spent below the 5-coin cap adds one coin to
 * UserData. The remaining minutes and seconds live in static fields, ticked once a second by a
 * self-restarting coroutine, and are saved with the current UTC time under their own PlayerPrefs
 * key. On load, the time since that save is applied in SumTime, which grants the coins earned
 * while away and winds the countdown forward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;


public class UserTimeData : MonoBehaviour
{
    static UserTimeData _userTimedata = null;
    [System.Serializable]
    public class U_TimeData
    {
        public int saveNowMin;
        public int saveNowSec;
        public int saveYear;
        public int saveMonth;
        public int saveDay;
        public int saveHour;
        public int saveMin;
        public int saveSec;
    }

    public U_TimeData _timedata = new U_TimeData();

    public float NowTime;

    bool isOne = false;
    static int NowMin;
    static int NowSec;

    /// <summary>
    /// Holds the saved UTC date and time fields while LoadTimeData rebuilds the save moment.
    /// </summary>
    static AdsNowTime NowTimes;

    /// <summary>
    /// Coin cap for timed refills, checked before every grant and kept separately from
    /// UserData.userMaxCoin.
    /// </summary>
    static int maxCoin = 5;

    public static UserTimeData Instance
    {
        get
        {
            if ((object)_userTimedata == null)
            {
                _userTimedata = new UserTimeData();
            }
            return _userTimedata;
        }
    }
    private void Awake()
    {
        _userTimedata = this;
    }
    void Start()
    {
    }

    /// <summary>
    /// First-run path: starts the countdown at 15:00, saves it with the current time and reads it
    /// back, so the elapsed time is near zero, then begins ticking after 2 seconds.
    /// </summary>
    public void Setting()
    {
        Debug.Log("1");
        NowMin = 15;
        NowSec = 00;
        SetSaveTimeData();
        LoadTimeData();
        Invoke("TimeDelay", 2f);
    }
    public void TimeStart()
    {
        Debug.Log("2");
        LoadTimeData();
        Invoke("TimeDelay", 2f);
    }


    public bool delayTime = false;

    /// <summary>
    /// Each pass waits a second and then starts a fresh copy of itself, so the tick repeats for the
    /// object's lifetime; ticks do nothing until delayTime is set.
    /// </summary>
    IEnumerator TimerUpdate()
    {
        if (delayTime)
        {
            UpdateTime();
        }
        yield return new WaitForSeconds(1.0f);
        StartCoroutine(TimerUpdate());
    }

    void TimeDelay()
    {
        delayTime = true;
        StartCoroutine(TimerUpdate());
    }
    /// <summary>
    /// At 0:00 with coins below the cap, one coin is granted and the countdown restarts at 14:59.
    /// At the cap it stays at 0:00 until a coin is spent. From 1:00, the next tick gives 0:59.
    /// </summary>
    public static void UpdateTime()
    {

        if (NowSec <= 0)
        {
            if (NowMin > 0)
            {
                NowMin--;
                NowSec = 59;
            }
            if (NowMin == 0 && NowSec == 0)
            {
                if (UserData.GetUserCoin() < maxCoin)
                {
                    UserData.SetUserCoin(1);
                    NowMin = 14;
                    NowSec = 59;
                }

            }
        }
        else if (NowSec > 0)
        {
            NowSec--;
        }
    }
    /// <summary>
    /// Pads both parts to two digits: 7 minutes 5 seconds gives 07:05.
    /// </summary>
    public static string GetTime()
    {
        string min = NowMin.ToString();
        string sec = NowSec.ToString();
        if (NowMin < 10)
        {
            min = "0" + NowMin.ToString();
        }
        if (NowSec < 10)
        {
            sec = "0" + NowSec.ToString();
        }
        return min + ":" + sec;

    }
    /// <summary>
    /// The countdown and time stamp are saved only here and in Setting, so the offline gap is
    /// measured from the last quit.
    /// </summary>
    private void OnApplicationQuit()
    {
        SetSaveTimeData();
    }

    void SetSaveTimeData()
    {
        _timedata.saveNowMin = NowMin;
        _timedata.saveNowSec = NowSec;
        _timedata.saveYear = System.DateTime.UtcNow.Year;
        _timedata.saveMonth = System.DateTime.UtcNow.Month;
        _timedata.saveDay = System.DateTime.UtcNow.Day;
        _timedata.saveHour = System.DateTime.UtcNow.Hour;
        _timedata.saveMin = System.DateTime.UtcNow.Minute;
        _timedata.saveSec = System.DateTime.UtcNow.Second;
        SaveTimeData();
    }

    void SaveTimeData()
    {
        var formatter = new BinaryFormatter();
        var dataStream = new MemoryStream();
        formatter.Serialize(dataStream, _timedata);

        PlayerPrefs.SetString("SaveTimeData", System.Convert.ToBase64String(dataStream.GetBuffer()));
        PlayerPrefs.Save();
    }
    void LoadTimeData()
    {
        string saved = PlayerPrefs.GetString("SaveTimeData");
        if (!string.IsNullOrEmpty(saved))
        {
            if (saved.Length > 0)
            {
                var formatter = new BinaryFormatter();
                formatter.Binder = new UserData.SaveDataBinder(typeof(U_TimeData));
                var dataStream = new MemoryStream(System.Convert.FromBase64String(saved));

                _timedata = (U_TimeData)formatter.Deserialize(dataStream);
                NowMin = _timedata.saveNowMin;
                NowSec = _timedata.saveNowSec;
                NowTimes.Year = _timedata.saveYear;
                NowTimes.Moon = _timedata.saveMonth;
                NowTimes.Day = _timedata.saveDay;
                NowTimes.Hour = _timedata.saveHour;
                NowTimes.Min = _timedata.saveMin;
                NowTimes.Sec = _timedata.saveSec;

                // Duration makes the gap positive even if the device clock now reads earlier than
                // the saved time. Only days, hours, minutes and seconds are passed on.
                System.TimeSpan away = (System.DateTime.UtcNow - new System.DateTime(NowTimes.Year, NowTimes.Moon, NowTimes.Day, NowTimes.Hour, NowTimes.Min, NowTimes.Sec)).Duration();
                SumTime(0, 0, away.Days, away.Hours, away.Minutes, away.Seconds);
            }
        }
    }

    /// <summary>
    /// Counts elapsed time in whole minutes. Each full 15 grants a coin up to the cap, the
    /// remainder and the seconds are subtracted from the countdown, and a borrow past zero grants
    /// one more coin. Example: at 10:30 with 37 min 45 s away, 2 cycles give 2 coins, 7 minutes
    /// leave 3:30, and 45 seconds borrow a minute to end at 02:45.
    /// </summary>
    static void SumTime(int Year,int Month,int Day, int Hour,int Min, int Sec)
    {

        // At the cap, the countdown is left exactly as saved.
        if (UserData.GetUserCoin() >= maxCoin)
        {
            return;
        }

        int elapsedMinutes = 0;
        elapsedMinutes += (Year * 365 * 24 * 60);
        elapsedMinutes += (Month * 30 * 24 * 60);
        elapsedMinutes += (Day * 24 * 60);
        elapsedMinutes += (Hour * 60);
        elapsedMinutes += Min;

        int fullCycles = elapsedMinutes / 15;

        for(int i = 0; i < fullCycles; i++)
        {
            if(UserData.GetUserCoin() >= maxCoin)
            {
                break;
            }
            UserData.SetUserCoin(1);
        }

        int leftoverMinutes = elapsedMinutes % 15;

        if (NowMin >= leftoverMinutes)
        {
            NowMin -= leftoverMinutes;
        }
        else
        {
            
            NowMin += 15;
            NowMin -= leftoverMinutes;
            if (maxCoin > UserData.GetUserCoin())
            {
                UserData.SetUserCoin(1);
            }
        }

        if(NowSec >= Sec)
        {
            NowSec -= Sec;
        }
        else
        {
            NowSec += 60;
            NowSec -= Sec;
            if (NowMin > 0)
            {
                NowMin--;
            }
            else
            {
                if (maxCoin > UserData.GetUserCoin())
                {
                    UserData.SetUserCoin(1);
                }
                // Borrowing from 0 minutes restarts the cycle at 14 minutes, with the seconds
                // already adjusted above.
                NowMin = 14;
            }
        }
    }
}
