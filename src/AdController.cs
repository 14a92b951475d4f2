/*
 * Forwards ad, customer-service and privacy-policy requests from the game to the Android activity.
 * A static constructor creates a persistent object that carries the single instance, so callers
 * use AdController.instance without placing the component in a scene. Each public method logs a
 * message, fetches the current activity through UnityPlayer, and calls the Java method of the same
 * name with no arguments.
 */
using UnityEngine;

public class AdController : MonoBehaviour
{
	public static AdController instance;

	/// <summary>
	/// Runs on first use of the type; DontDestroyOnLoad keeps the object, and so the instance,
	/// alive across scene loads.
	/// </summary>
	static AdController() {
		GameObject gameObject = new GameObject ("AndroidObj");
		DontDestroyOnLoad (gameObject);
		instance = gameObject.AddComponent<AdController> ();
	}

	//插屏广告
	public void ChaPing() {
		Debug.Log ("调用插屏");

		// The using blocks dispose the Java class and activity references right after the call;
		// the activity must define a method with this exact name.
		using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject _context = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
			_context.Call ("ChaPing");
		}
	}
    
    //面板的插屏
    public void OnPanelCha()
    {
        Debug.Log("面板的插屏");

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject _context = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            _context.Call("OnPanelCha");
        }
    }
    //开始面板的插屏
    public void StartCha()
    {
        Debug.Log("游戏开始面板的插屏");

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject _context = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            _context.Call("StartCha");
        }
    }

    

    //简单模式的视频广告
    public void GameVideoSimple()
    {
        Debug.Log("简单模式的视频广告");

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject _context = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            _context.Call("GameVideoSimple");
        }
    }

    //联系客服
    public void KeFu()
    {
        Debug.Log("联系客服");

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject _context = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            _context.Call("KeFu");
        }
    }


    //隐私政策
    public void YinSi()
    {
        Debug.Log("隐私政策");

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject _context = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            _context.Call("YinSi");
        }
    }


}
