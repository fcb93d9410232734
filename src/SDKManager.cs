/*
 * Bridges the game to the Android activity for ads, payment, toasts and quitting, and throttles
 * native ads with settings fetched at start. At game start, InitSDk creates or finds the
 * persistent manager and caches the current activity in ao, which every later Java call uses.
 * Awake starts a download of configUrl whose JSON sets an error rate, a delay and a daily cap. A
 * failed request or bad field leaves them at zero. Video and Pay store caller actions that run
 * when the matching public callback method is invoked. Java calls that throw are swallowed, some
 * after a toast.
 */
using LitJson;
using System.Collections;
using System.Text.RegularExpressions;

using UnityEngine;
using System;
using System.Text;

public class SDKManager : MonoBehaviour
{
    /// <summary>
    /// Set by Banner; while it is false, LateUpdate calls Banner(false) again every frame.
    /// </summary>
    private bool IsShowBanner = true;
    internal bool CanShowVideoAd = true;
    private static SDKManager instance;
    /// <summary>
    /// Every Java call through ao sits in a try block, so a missing activity or method only drops
    /// that call.
    /// </summary>
    protected static AndroidJavaObject ao;
    private Action VideoSuccessAction;
    private Action VideoFailourAction;
    private Action PaySuccessAction;
    private Action PayFailourAction;
    /// <summary>
    /// ErrorRate is compared against a random draw in 0..1, delay is the seconds before a native
    /// ad, and maxCount caps forced failures per day. All three stay 0 until the download succeeds.
    /// </summary>
    private double ErrorRate;
    private double delay;
    private int maxCount;
    /// <summary>
    /// Where every instance fetches its ad config in Awake; the host and tests point it at a server
    /// on this machine before the first instance is created.
    /// </summary>
    public static string configUrl = "http://203.0.113.10:54140/Nativegame/Get?name=com.example.nearme.gamecenter";
    private static readonly object _lock = new object();
    public static SDKManager Instance
    {
        get
        {
            if (instance == null)
            {
                lock (_lock)
                {
                    if (instance == null)
                    {
                        GameObject go;

                        // Reuses an existing object named sdkManager instead of creating a second
                        // one; GetComponent gives null if that object lacks this component.
                        GameObject result = GameObject.Find("sdkManager");
                        if (result == null)
                        {
                            go = new GameObject("sdkManager");
                            // AddComponent runs Awake immediately, so the config download starts
                            // as soon as the manager is first created.
                            instance = go.AddComponent<SDKManager>();
                            DontDestroyOnLoad(go);
                        }
                        else
                        {
                            instance = result.GetComponent<SDKManager>();
                        }
                    }
                }
            }
            return instance;
        }
    }
    /// <summary>
    /// With the attribute's default timing this runs after the first scene loads, so the manager
    /// and ao exist before gameplay code asks for ads.
    /// </summary>
    [RuntimeInitializeOnLoadMethod]
    static void InitSDk()
    {
        Debug.Log("初始化SDK成功");
        var sdk = Instance;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            ao = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }

    void Awake()
    {
        StartCoroutine(GetPackageData());
    }
    public void LateUpdate()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            //返回键退出应用程序
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                try
                {
                    // On Android, Back (Escape) hands the exit flow to the Java side; the
                    // application itself quits in QuitCallBack when that is invoked.
                    ao.CallStatic("exitMyGame");
                }
                catch (Exception )
                {
                }

            }
        }
        if (!IsShowBanner)
        {
            Banner(false);
        }
    }
    /// <summary>
    /// 视频成功回调函数
    /// </summary>
    /// <param name="msg">回调返回消息</param>
    public void VideoSuccessCallBack(string msg)
    {

        // The message argument is ignored by all four result callbacks; a null stored action makes
        // each a no-op.
        if (VideoSuccessAction != null)
        {
            VideoSuccessAction();
        }
    }

    public void VideoFailourCallBack(string msg)
    {
        if (VideoFailourAction != null)
        {
            VideoFailourAction();
        }

    }
    public void PaySuccessCallBack(string msg)
    {
        if (PaySuccessAction != null)
        {
            PaySuccessAction();
        }

    }
    public void PayFailourCallBack(string msg)
    {
        if (PayFailourAction != null)
        {
            PayFailourAction();
        }

    }

    /// <summary>
    /// 退出游戏的回调函数
    /// </summary>
    /// <param name="msg">回调返回的消息</param>
    public void QuitCallBack(string msg)
    {

        Application.Quit();
    }

    #region 广告概率
    private IEnumerator GetPackageData()
    {
        // The request is yielded until it finishes; a network error takes the SetNomal branch.
        WWW www = new WWW(configUrl);
        yield return www;
        if (www.isDone && www.error == null)
        {
            // Trims surrounding double quotes and unescapes the text, so a JSON object sent as a
            // quoted, escaped string like "{\"addelay\":2}" becomes {"addelay":2} before parsing.
            string stringJson = System.Text.RegularExpressions.Regex.Unescape(UTF8Encoding.UTF8.GetString(www.bytes).Trim(new char[] { '\"' }));
            Debug.Log(stringJson);
            JsonData data = JsonMapper.ToObject(stringJson);
            SetRate(data);
        }
        else
        {
            SetNomal();
        }
    }
    /// <summary>
    /// 如果获取失败就是完全正常顺顺平平的加载
    /// 概率是无干扰
    /// </summary>
    private void SetNomal()
    {
        Debug.Log("获取失败");
        // With maxCount 0, Rate never forces a failure, and with delay 0 the native ad shows after
        // a one-frame wait.
        ErrorRate = 0;
        delay = 0;
        maxCount = 0;
    }
    /// <summary>
    /// 通过获取的数据将广告加载设置为概率不同的加载主要改变
    /// 1.加载时间 延迟delay
    /// 2.加载失败率 ErrorRate
    /// </summary>
    /// <param name="jsonData">支持 jsonObject的原游戏传过来的游戏数据 </param>
    private void SetRate(JsonData jsonData)
    {
        try
        {
            // All three keys must parse; if any fails, SetNomal resets every value, including ones
            // already set, so a valid rate with a bad delay ends as all zeros.
            ErrorRate = double.Parse(jsonData["aderrorrate"].ToString());
            delay = double.Parse(jsonData["addelay"].ToString());
            maxCount = int.Parse(jsonData["aderrormaxcount"].ToString());
            Debug.Log(string.Format("ErrorRate{0} delay{1} maxCount{2}", ErrorRate, delay, maxCount));
        }
        catch (Exception)
        {
            SetNomal();
        }


    }
    /// <summary>
    /// 判断今天是否是今天的统计，如果不是今天的记录的次数归0
    /// 
    /// </summary>
    /// <returns>通过概率判断后的加载结果的控制值</returns>
    public int JudgeRate()
    {
        // The stored date parses as that day's midnight, so any time on the next calendar day
        // gives Days of at least 1 and resets the count; the first call ever just stores today
        // with a zero count.
        if (!PlayerPrefs.HasKey("CurrentDataTime"))
        {
            PlayerPrefs.SetString("CurrentDataTime", string.Format(System.DateTime.Now.ToString("yyyy.MM.dd")));
            PlayerPrefs.SetInt("ToDayErrorCount", 0);
        }
        else
        {
            var date = System.DateTime.Now - System.DateTime.Parse(PlayerPrefs.GetString("CurrentDataTime"));

            if (date.Days >= 1)
            {
                PlayerPrefs.SetString("CurrentDataTime", string.Format(System.DateTime.Now.ToString("yyyy.MM.dd")));
                PlayerPrefs.SetInt("ToDayErrorCount", 0);
            }
        }
        return Rate();
    }
    /// <summary>
    ///  通过概率判断后的加载结果的控制值
    /// </summary>
    /// <returns></returns>
    public int Rate()
    {
        // Returns -1 only while today's count is below maxCount and the draw falls under
        // ErrorRate, and each -1 raises the count. With ErrorRate 0.3 and maxCount 2, about 30% of
        // calls return -1 until two have done so; after that every call returns 0.
        if (PlayerPrefs.GetInt("ToDayErrorCount", 0) < maxCount)
        {
            float r = UnityEngine.Random.Range(0f, 1f);
            if (r < ErrorRate)
            {
                PlayerPrefs.SetInt("ToDayErrorCount", PlayerPrefs.GetInt("ToDayErrorCount") + 1);
                return -1;
            }
            return 0;
        }
        return 0;
    }
    #endregion
    #region 公共方法

    /// <summary>
    /// 封装的banner广告加载 参数为加载还是关掉
    /// </summary>
    /// <param name="active"></param>
    public void Banner(bool active)
    {
        // The state is recorded before the Java call, so a hide request keeps being repeated by
        // LateUpdate even if this call throws.
        IsShowBanner = active;
        try
        {
            ao.CallStatic("showBannerAd", active);
        }
        catch (Exception)
        {
        }

    }

    /// <summary>
    /// 调用模块内Java editor里定义的showInterAd方法
    /// </summary>
    public void Inter()
    {
        try
        {
            ao.CallStatic("showInterAd");
        }
        catch (Exception )
        {
        }

    }
    /// <summary>
    /// 封装的 原生广告的代码
    /// </summary>
    /// <param name="index"></param>
    public void Native(int index = 1)
    {
        // Waits delay seconds, then passes JudgeRate's 0 or -1 to the Java native-ad method.
        StartCoroutine(ShowNative((float)delay));
    }

    public void EmbadNative(bool value)
    {
        try
        {
            // Unlike the other wrappers, this calls an instance method on the activity object
            // rather than a static one.
            ao.Call("showEmbadAd", value);
        }
        catch (Exception )
        {
        }
    }


    /// <summary>
    /// 调用模块内Java editor里定义的showVideoAd方法
    /// </summary>
    /// <param name="Success">视频成功回调函数</param>
    /// <param name="Failour">视频失败回调函数</param>
    public void Video(Action Success, Action Failour = null)
    {
        // Each call replaces both stored actions, so only the latest request's callbacks fire; a
        // null Failour clears any earlier failure action.
        VideoSuccessAction = null;
        VideoSuccessAction = Success;
        VideoFailourAction = null;
        VideoFailourAction = Failour;
        try
        {
            ao.CallStatic("showVideoAd");
        }
        catch (System.Exception )
        {
            showAsToast("暂无视频广告");
        }
    }

    public void Pay(Action Success, Action Failour)
    {
        PaySuccessAction = null;
        PaySuccessAction = Success;
        PayFailourAction = null;
        PayFailourAction = Failour;
        // Both pay actions are replaced first, so a doPay call that throws leaves the new actions
        // stored but never run by this method.
        try
        {
            ao.CallStatic("doPay");
        }
        catch (Exception)
        {
            showAsToast("购买功能未完成，暂时无法支付");
        }
    }
    /// <summary>
    /// 用Android的弹窗调试功能，Android独有
    /// </summary>
    /// <param name="text"></param>
    /// <param name="activity"></param>
    public void showAsToast(string text, AndroidJavaObject activity = null)
    {
        if (activity == null)
        {
            // Falls back to the current activity when none is passed.
            AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            activity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        }

        AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast");
        AndroidJavaObject context = activity.Call<AndroidJavaObject>("getApplicationContext");

        // Toasts must be created and shown on the Android UI thread, so makeText and show run
        // inside runOnUiThread.
        activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            AndroidJavaObject javaString = new AndroidJavaObject("java.lang.String", text);
            Toast.CallStatic<AndroidJavaObject>("makeText", context, javaString, Toast.GetStatic<int>("LENGTH_SHORT")).Call("show");
        }));

    }
    #endregion
    private IEnumerator ShowNative(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        try
        {
            // JudgeRate runs only after the wait, so the daily reset and the random draw happen
            // when the ad is requested from Java, not when Native was called.
            ao.CallStatic("showNativeAd", JudgeRate());
        }
        catch (Exception )
        {
        }

    }

}
