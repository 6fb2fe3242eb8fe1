/*
 * Collects every AudioSource under GameLoop/SoundManager into a table keyed by name and plays one
 * clip at a time over a background source named BG. Play stops any running clip, pauses BG, and
 * runs WaiteSoundEnd on the MonoBehaviour from Init, which plays the clip for its length and then
 * resumes BG. Menu, Pause and Stop act on the same two sources. Init must run before Play or End,
 * since both use the table without a null check.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dra_SoundManager_001
{
	private static Dictionary<string,AudioSource> allAudio;  //保留的音频
	private static AudioSource runingAudio;  //运行的音频
	private static AudioSource BgAudio;  //Bg音频
	private static GameObject soundManager;
	private static MonoBehaviour baseMono;

	public Dra_SoundManager_001()
	{
	}

	#region --------------------开发者调用函数
	public static void Init(MonoBehaviour mono) //开发层调用 进入scene的时候实例化调用
	{
		RenvozaDebug.Debu.Log("声音管理器初始化");
		if (allAudio == null) {
			allAudio = new Dictionary<string, AudioSource>();
		} else {
			// On a repeat Init this drops the sources of the previous scene before AddSound
			// refills the table.
			allAudio.Clear();
		}

        soundManager = GameObject.Find("GameLoop/SoundManager");
		baseMono = mono;
		AddSound(soundManager);
	}
	public static void End () { //退出时调用
		allAudio.Clear();
		allAudio = null;
		runingAudio = null;
		BgAudio = null;
		soundManager = null;
		baseMono = null;
	}
	#endregion
	#region --------------------引擎大师可以调用
	public static void Menu() {
		//这是面板上的按钮的失去焦点事件--加入了手指控制器的事件调用
		RenvozaDebug.Debu.Log("Muen按钮事件监听");
		if(BgAudio != null){
			if(BgAudio.isPlaying){
				BgAudio.Pause();
			}else{
				BgAudio.Play();
			}
		}
		if(runingAudio != null && runingAudio.isPlaying){
			runingAudio.Stop();
		}
	}
	public static void Play(string name){  //播放当前声音
		// Unknown names do nothing. Without baseMono the clip becomes runingAudio but is not
		// played.
		if(allAudio.ContainsKey(name)){
			if(runingAudio != null && runingAudio.isPlaying){  //播放中断
				runingAudio.Stop();
			}
			runingAudio = allAudio[name];
			if (BgAudio != null && BgAudio.isPlaying) { //bgsound被中断
				BgAudio.Pause();
			}
			if(baseMono!=null){
				baseMono.StartCoroutine(WaiteSoundEnd(runingAudio,() => {
					if (BgAudio != null && BgAudio.isPlaying == false) {//bgsount继续播放
						BgAudio.Play();
					}
				}));
			}
		}
	}
	public static void Pause () {
		if (runingAudio!=null && runingAudio.isPlaying) {
			runingAudio.Pause();
		}
		if (BgAudio!=null && BgAudio.isPlaying) {
			BgAudio.Pause();
		}
	}
	public static void Stop ()
	{
		if (runingAudio!=null && runingAudio.isPlaying) {
			runingAudio.Stop();
		}
		if (BgAudio!=null && BgAudio.isPlaying == false) {
			BgAudio.Play();
		}
	}
	#endregion

	#region  private区域
	private static IEnumerator WaiteSoundEnd (AudioSource myAudio,System.Action toDo) {
		if(myAudio){
			myAudio.Play();
			yield return new WaitForSeconds(myAudio.clip.length);
			myAudio.Stop();
		}
		toDo();
	}
	private static void AddSound(GameObject obj) {
		foreach (Transform item in obj.transform) {
			if(item.GetComponent<AudioSource>()!=null){
				// The first child found with a given name wins, and later duplicates anywhere in
				// the tree are only logged, because the walk recurses into every child.
				if(allAudio.ContainsKey(item.name)){
					Debug.Log("已经有音效：" + item.name);
				}else{
					allAudio.Add(item.name, item.GetComponent<AudioSource>());
					if (item.name == "BG") { //设置背景音乐
						BgAudio = item.GetComponent<AudioSource>();
					}
				}

			}
			if(item.childCount!=0){
				AddSound(item.gameObject);
			}
		}
	}
	#endregion 
}
