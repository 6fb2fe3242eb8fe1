/*
 * Static helpers for common UGUI effects, many of which start DOTween tweens on a GameObject's
 * transform, RectTransform, Image or Text and return at once while the tween runs. Paired effects
 * such as ShowPanel and Transparent store the object's starting position or colour, so that the
 * matching call can put it back. ShowText keeps a named tween so that later calls can replay it.
 * Its static dictionary is the only shared state, and entries are never removed from it. Text and
 * TextChnge only build strings, and FxFangBao is a per-object component that blocks repeated
 * actions for a set time.
 */
using DG.Tweening;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using WxlDebug;

/// <summary>
/// 常用UGUI效果类
/// </summary>
public static class FxManager
{
	/// <summary>
	/// 方便IOS调试
	/// </summary>
	public static void DebuEnter() {
		Debu.EnableLog();
	}


    /// <summary>
    /// 屏幕换方向
    /// </summary>
    /// <param name="state"></param>
    public static void ScreenRoation(int state) {
        // State 1 sets portrait and state 2 sets landscape-left. Any other value leaves the
        // orientation as it is.
        switch (state) {
            case 1:
                Screen.orientation = ScreenOrientation.Portrait;
                break;
            case 2:
                Screen.orientation = ScreenOrientation.LandscapeLeft;
                break;
        }
    }

	/// <summary>
	/// 物体随机缩放
	/// </summary>
	public static void Shake(GameObject obj, float range = 0.8f)
	{
		if (obj != null) {
			obj.transform.DOShakeScale (1f, new Vector3 (range, range, range));
		}
	}

	/// <summary>
	/// 按钮点击效果
	/// </summary>
	public static void BtnClick(GameObject obj, float range = 0.8f, float time = 0.3f)
	{
		if (obj != null) {
			// Scales to range over time, and when that step completes it scales back to 1. A full
			// click therefore takes about twice time and always ends at scale one, not at the
			// scale the object had before the call.
			obj.transform.DOScale (new Vector3 (range, range, range), time).OnStepComplete (delegate {
				obj.transform.DOScale (new Vector3(1,1,1),time);
			});
		}
	}

    /// <summary>
    /// 获取父物体下所有图片
    /// </summary>
    public static List<Image> GetAllImageFromParent(GameObject allImageParent)
    {
        List<Image> temp = new List<Image>();
        // Only direct children are checked, so images on grandchildren or on the parent itself are
        // not collected.
        foreach (Transform child in allImageParent.transform)
        {
            if (child.GetComponent<Image>() != null)
            {
                temp.Add(child.GetComponent<Image>());
            }
        }
        return temp;
    }
    /// <summary>
    /// 按钮变色
    /// </summary>
    public static void ShowBtnColor(GameObject btnObj, List<Image> allImage, float colorRange = 0.6f)
	{
		if (btnObj.GetComponent<Image> () != null) {
			// Every listed image is tinted first and the button is set to white after that, so a
			// button that is also in the list still ends up highlighted. With the default 0.6, the
			// others become grey at 60% alpha.
			for (int i = 0; i < allImage.Count; i++) {
				allImage[i].color = new Color (colorRange, colorRange,colorRange,colorRange);
			}
			btnObj.GetComponent<Image> ().color = new Color (1,1,1);
		}
	}
	/// <summary>
	/// 按钮变图
	/// </summary>
	public static void ShowBtnImage(GameObject btnObj, List<Image> allImage, Image showImage, Image baseImage)
	{
		if (btnObj.GetComponent<Image> () != null) {
			// This uses the same order as ShowBtnColor: all images get the base sprite, then the
			// button alone gets the show sprite.
			for (int i = 0; i < allImage.Count; i++) {
				allImage[i].sprite = baseImage.sprite;
			}
			btnObj.GetComponent<Image> ().sprite = showImage.sprite;
		}
	}

	/// <summary>
	/// 显示动画
	/// </summary>
	public static void ShowObj(GameObject obj, float time = 1, bool isEnter = true, float range = 1)
	{
		if (obj != null) {
			// Entering starts from scale zero so the object grows to range. Leaving shrinks it to
			// zero but does not deactivate it.
			if (isEnter) {
				obj.transform.localScale = new Vector3 (0, 0, 0);
				obj.transform.DOScale (new Vector3 (range, range, range), time);
			} else {
				obj.transform.DOScale (new Vector3 (0, 0, 0), time);
			}
		}
	}

	/// <summary>
	/// 位移动画1
	/// </summary>
	public static void MoveObj(GameObject obj, Vector3 position, float time = 1)
	{
		if(obj != null)
		{
			obj.transform.DOMove (position, time);
		}
	}

	/// <summary>
	/// 位移动画2
	/// </summary>
	public static void MoveObj(GameObject obj, GameObject position, float time = 1)
	{
		if (obj != null && position != null)
		{
			// The target's local position is used as the world-space destination of DOMove.
			obj.transform.DOMove (position.transform.localPosition, time);
		}
	}

	/// <summary>
	/// UI界面位移动画
	/// </summary>
	public static void ShowPanel(GameObject obj, float distance, int state, bool enter, float time = 1)
	{
		if (obj != null && obj.GetComponent<RectTransform>() != null) {
			RectTransform temp = obj.GetComponent<RectTransform> ();
			// The current anchored position is taken as the rest position, and endPos is the
			// position the panel slides from or to.
			Vector3 baseVector3 = temp.anchoredPosition3D;
			Vector3 endPos = Vector3.zero;

			// State 0 puts x at +distance, state 1 puts x at -distance and state 2 puts y at
			// distance, keeping the other axes. Any other state leaves endPos at the origin. The
			// values are absolute anchored coordinates, not offsets from the rest position.
			switch (state) {
			case 0:
				endPos = new Vector3 (distance, baseVector3.y, baseVector3.z);
				break;
			case 1:
				endPos = new Vector3 (-distance, baseVector3.y, baseVector3.z);
				break;
			case 2:
				endPos = new Vector3 (baseVector3.x, distance, baseVector3.z);
				break;
			}

			if (enter) {
				obj.SetActive (true);
				temp.anchoredPosition3D = endPos;
				temp.DOAnchorPos3D (baseVector3, time);
			} else {
				// Leaving slides out, then restores the rest position before hiding, so the next
				// enter call reads the same rest position again.
				temp.DOAnchorPos3D (endPos, time).OnComplete (delegate {
					temp.anchoredPosition3D = baseVector3;
					obj.SetActive(false);
				});
			}
		}
	}

	/// <summary>
	/// 循环调用这个方法可以让UI循环显示和不显示
	/// </summary>
	public static void LoopShowPanel(GameObject obj, float distance, int state, float time = 1)
	{
		// activeSelf decides the direction: a shown panel slides out and a hidden one slides in.
		if (obj.activeSelf) {
			ShowPanel (obj, distance, state, false, time);
		} else {
			ShowPanel (obj, distance, state, true, time);
		}
	}

    /// <summary>
    /// 文字显示
    /// </summary>
    private static Dictionary<string , Tweener> m_AllShowText = new Dictionary<string ,Tweener>();
    /// <summary>
    /// The first call with a name clears the Text and types _Data into it over time. The tween kept
    /// for that name is set not to auto-kill, so it can be reused. Later calls with the same name
    /// only restart that stored tween, and the text and _Data passed then are not used.
    /// </summary>
    public static void ShowText(string _TweenNane, Text text, string _Data, float time)
    {
        if (m_AllShowText.ContainsKey(_TweenNane))
        {
            m_AllShowText[_TweenNane].Restart(true , -1);
        }
        else
        {
            text.text = string.Empty;
            text.DOText(_Data, time, true);
            m_AllShowText.Add(_TweenNane , text.DOText(_Data, time, true).SetAutoKill(false));
        }
    }

    /// <summary>
    /// 文字排版，按指定字数换行
    /// </summary>
    private static string[] paiBanFu = new string[]{",",".",";",":","?","!","，","。","；","：","？","！","“","”","[","]"};
    /// <summary>
    /// Example with data "abcdef" and index 3: the working string "xxabcdef" breaks after "xxa" and
    /// after "bcd". Dropping the first two characters and adding two full-width spaces gives the
    /// spaces plus "a", then "bcd", then "ef" on separate lines. A text that ends exactly on a full
    /// line keeps a trailing break.
    /// </summary>
    public static string Text(string data, int index)
	{
        // Two extra characters are put in front so they count toward the first line's length. They
        // are removed again before returning.
        data = "xx" + data;
	    bool keepAdd = false;
		int i = 0;
		int j = 0;
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Length = 0;
		char[] charReader = data.ToCharArray();
		// i can run ahead of k when punctuation is pulled in, so the i check ends the loop once
		// every character has been used.
		for (int k = 0; k < charReader.Length; k++) {
			if (i < charReader.Length)
			{
        		stringBuilder.Append(charReader[i]);
		        j++;
	        	i++;
				// Once the current line holds index characters, one following punctuation mark
				// from paiBanFu is pulled onto this line so the next line does not begin with it.
				// A break is then added and the count restarts.
				if(j >= index) {
                	if(i < charReader.Length) {
                	    for(int x = 0; x < paiBanFu.Length; x ++) {
                	        if(charReader[i].ToString() == paiBanFu[x]) {
                	            stringBuilder.Append(charReader[i]);
                                i ++;
                                break;
                	        }
                	    }
                	}
					stringBuilder.Append("\n");
					j = 0;
				}
			} else {
				break;
			}
		}
	    stringBuilder.Remove(0, 2);
	    stringBuilder.Insert(0, "　　");
		return stringBuilder.ToString ();
	}

	/// <summary>
	/// 改变材质
	/// </summary>
	public static void ChangeMaterial(GameObject obj, Material material)
	{
		// Objects without a MeshRenderer are left unchanged.
		if (obj.GetComponent<MeshRenderer>() != null) {
			obj.GetComponent<MeshRenderer> ().material = material;
		}
	}

	/// <summary>
	/// 图片透明
	/// </summary>
	public static void Transparent(Image image, bool isTransparent, float time = 1)
    {
		if (image != null) {
			// The Image is enabled first so that a fade-in works on an image that an earlier
			// fade-out disabled.
			image.enabled = true;
			if (isTransparent) {
				Color tempColor = image.color;
				// Fading out tweens only alpha to zero, then disables the image and restores its
				// original colour, so the next fade-in has the right target.
				image.DOColor (new Color (image.color.r, image.color.g, image.color.b, 0), time).OnComplete (delegate {
					image.enabled = false;
					image.color = tempColor;
				});
			} else {
				Color tempColor = image.color;
				// Fading in jumps alpha to zero and tweens back to the colour the image had before
				// the call.
				image.color = new Color (image.color.r, image.color.g, image.color.b, 0);
				image.DOColor (tempColor, time);
			}
		}
	}

	/// <summary>
	/// 图片透明（批量）
	/// </summary>
	public static void Transparent(List<Image> image, bool isTransparent, float time = 1)
	{
		if (image.Count != 0) {
			for (int i = 0; i < image.Count; i++) {
				Transparent (image [i], isTransparent, time);
			}
		}
	}

    /// <summary>
    /// 防暴击
    /// </summary>
    public class FxFangBao : MonoBehaviour
    {
        /// <summary>
        /// This is the lock length in seconds. Each SetFangBao call overwrites it, even while the
        /// lock is on.
        /// </summary>
        private float time;
        private float timer = 0f;
        private bool isCanDo = true;
        void Update()
        {
            // While locked, timer adds each frame's time, and once it reaches time the lock lifts
            // and timer restarts from zero. Example: time 0.5 at 60 fps unlocks after about 30
            // frames.
            if (!isCanDo)
            {
                timer += Time.deltaTime;
                if (timer >= time)
                {
                    timer = 0;
                    isCanDo = true;
                }
            }
        }
        public void SetFangBao(float time, System.Action toDo)
        {
            this.time = time;
            if (isCanDo)
            {
                toDo();
                isCanDo = false;
            }
        }
    }
    public static void FangBaoClick(GameObject obj, float time, System.Action toDo)
    {
		// The component is added once per object, so all FangBaoClick calls on that object share
		// one lock.
		if (obj.GetComponent<FxFangBao> () == null) {
			obj.AddComponent<FxFangBao> ();
		}
        obj.GetComponent<FxFangBao>().SetFangBao(time, toDo);
    }

    /// <summary>
    /// 移动指定个像素
    /// </summary>
    public static void ImageMove(GameObject rec, int state, float range)
    {
        if (rec.GetComponent<RectTransform>() != null)
        {
            ImageMove(rec.GetComponent<RectTransform>(), state, range);
        }
    }
    /// <summary>
    /// 移动指定个像素
    /// </summary>
    public static void ImageMove(RectTransform rec, int state, float range)
    {
        Vector3 tempVecter = rec.anchoredPosition3D;
        // State 1 moves up, 2 down, 3 left and 4 right by range in anchored units. Any other state
        // writes the position back unchanged.
        switch (state)
        {
            case 1:
                tempVecter.y += range;
                break;
            case 2:
                tempVecter.y -= range;
                break;
            case 3:
                tempVecter.x -= range;
                break;
            case 4:
                tempVecter.x += range;
                break;
        }
        rec.anchoredPosition3D = tempVecter;
    }

    /// <summary>
    /// 缩放指定倍数
    /// </summary>
    public static void ImageScale(GameObject rec, int state, float range)
    {
        if (rec.GetComponent<RectTransform>() != null)
        {
            ImageScale(rec.GetComponent<RectTransform>(), state, range);
        }
    }
    public static void ImageScale(RectTransform rec, int state, float range)
    {
        Vector3 tempVecter = rec.localScale;
        // State 1 grows and state 2 shrinks x by range. The result is clamped at zero and copied
        // to y and z, so the scale is uniform afterward. Example: scale 1, state 2 and range 1.5
        // give -0.5, which is clamped to 0.
        switch (state)
        {
            case 1:
                tempVecter.x += range;
                break;
            case 2:
                tempVecter.x -= range;
                break;
        }
        if (tempVecter.x <= 0)
        {
            tempVecter.x = 0;
        }
        tempVecter.y = tempVecter.x;
        tempVecter.z = tempVecter.x;
        rec.localScale = tempVecter;
    }

    /// <summary>
    /// 音频播放
    /// </summary>
    public static void Sound(GameObject audio)
    {
        if (audio.GetComponent<AudioSource>() != null)
        {
            AudioSource tempAudio = audio.GetComponent<AudioSource>();
            // A sound plays only if a clip is set and nothing is playing, so repeated calls do not
            // restart a sound already in progress.
            if (tempAudio.clip != null && !tempAudio.isPlaying)
            {
                Sound(tempAudio);
            }
        }
    }
    public static void Sound(AudioSource audio)
    {
        if (audio != null)
        {
            audio.Play();
        }
    }

    /// <summary>
    /// 设置富文本大小和颜色
    /// </summary>
    public static string TextChnge(string data, float size = 0f, string color = null)
    {
        string result = data;
        // A size of 0 means no size tag. The colour tag wraps outside the size tag and takes hex
        // without '#'. Example: ("Hi", 20, "FF0000") gives
        // <color=#FF0000><size=20>Hi</size></color>.
        if (!size.Equals(0f)) {
            result = "<size=" + size + ">"+ result + "</size>";
        }
        if (color != null) {
            result = "<color=#" + color + ">" + result + "</color>";
        }
        return result;
    }

    public static void FlashOfLight(Image image) {
    }
}
