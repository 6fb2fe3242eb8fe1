using UnityEngine;

public class ArPcApkCtrl : MonoBehaviour {

	//在这里控制是 PC 还是 APK
	//将APK包放入Android下  将PC放入WIN下  并将本文件中的值修改 OK

	
	//Start 

	//版本号
	static int assetbundleVorson = 28;

	//1 安卓 2 代表ios  3 代表win
	static int state = 1;

	/// <summary>
	/// Platform code shared by all scenes: 1 Android, 2 iOS, 3 Windows; PC scenes overwrite it with
	/// 3 at start.
	/// </summary>
	public static int State {
		get {
			return state;
		}
		set {
			state = value;
		}
	}

	/// <summary>
	/// Passed as the cache version to LoadFromCacheOrDownload, so raising it makes cached bundles
	/// reload.
	/// </summary>
	public static int AssetbundleVorson {
		get {
			return assetbundleVorson;
		}
		set {
			assetbundleVorson = value;
		}
	}

	//End 

	
	
}
