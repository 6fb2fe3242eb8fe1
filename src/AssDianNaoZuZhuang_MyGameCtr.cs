/*
 * Records where each draggable part starts and where each destination slot sits, then referees the
 * assembly. It decides which parts count as placed and whether a part may be picked out of turn,
 * and it holds the toggles for dragging, hints, rotation and error windows. Start fills two nested
 * dictionaries keyed first by Position, Scale or Rotation and then by GameObject name. One comes
 * from children holding the slot trigger, the other from parent's draggable parts. A part counts
 * as placed once its AssDianNaoZuZhuang_ObjChoice component is disabled, and Update rebuilds the
 * eight placed flags from those components every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;//第三步：帮助VideoPlayer的命名空间
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;

public class AssDianNaoZuZhuang_MyGameCtr: MonoBehaviour{
    public GameObject parent;//先要在场景生成的父物体
    public GameObject grandparent;
    private Vector3 grandpos;//整体物体返回的初始坐标
    private Quaternion grandqua;
    /// <summary>
    /// Destination slot transforms from collectDes, looked up by "DES" plus the part name.
    /// </summary>
    private Dictionary<string, Dictionary<string, Vector3>> DesmyDic = new Dictionary<string, Dictionary<string, Vector3>>();

    public Dictionary<string, Dictionary<string, Vector3>> targetDic = new Dictionary<string, Dictionary<string, Vector3>>();

    private Dictionary<string, GameObject> targetNameDic = new Dictionary<string, GameObject>();
    public List<string> NameContainer;
    public List<bool> BoolContainer;
    private Dictionary<string, bool> drugIndex = new Dictionary<string, bool>();
    private List<bool> drugList = new List<bool>();
    /// <summary>
    /// Placed flag per part in the fixed order cpu, FengShan, NeiCunTiao, DianYuan, XianKa,
    /// GuangQu, GuTaiYinPan, JiXieYinPan. GetIndexBool treats this order as the assembly sequence.
    /// </summary>
    private bool[] containerList = new bool[8];
    public bool canRetset;
    public bool canweDrug;
    public bool canweHint;
    public AssDianNaoZuZhuang_ArraySortInRandom myASIR;
    public bool canUse = true;
    public GameObject cpu;
    public GameObject NeiCunTiao;
	public GameObject FengShan;
	public GameObject XianKa;
	public GameObject GuangQu;
    public GameObject DianYuan;
    public GameObject JiXieYinPan;
    public GameObject GuTaiYinPan;
    private int indexdrug;
    public Image nodrug;
    public Image norotate;
    public Camera maincam;
    private int indexRotate;
    public GameObject IndexErrorWindows;
    public GameObject PosErrorWindows;

    /// <summary>
    /// Both collect steps must finish before anything reads the dictionaries. Ini also snapshots
    /// grandparent's transform, so later resets return it to where it stood at startup.
    /// </summary>
    void Start (){
        collectDes();
        collectTarget(parent);
        collectdrugIndex();
        SetContainerList();
        Ini();

    }

    /// <summary>
    /// The dictionary indexer throws KeyNotFoundException for a name collectTarget never stored.
    /// Null comes back only when the stored object has been destroyed.
    /// </summary>
    public GameObject getTargetNameDic(string name){
        if (targetNameDic[name])
        {
            return targetNameDic[name];
        }
        else{
            return null;
        }
    }

    void Update()
    {
        // Because the flags are rebuilt every frame, they always follow the components' enabled
        // state, and a value written by SetBoolTrue lasts only until the next Update.
        SetContainerList();
    }

    private void collectdrugIndex()
    {
        for (int i = 0; i < 8;i++){
            drugList.Add(false);
        }
        drugIndex.Add("cpu",false);
        drugIndex.Add("fengshan",false);
        drugIndex.Add("neicuntiao",false);
        drugIndex.Add("dianyuan", false);
        drugIndex.Add("xianka", false);
        drugIndex.Add("guangqu", false);
        drugIndex.Add("jixieyingpan", false);
        drugIndex.Add("gutaiyingpan", false);
    }


    private void SetContainerList()
    {
        containerList[0] = !cpu.GetComponent<AssDianNaoZuZhuang_ObjChoice>().enabled;
        containerList[1] = !FengShan.GetComponent<AssDianNaoZuZhuang_ObjChoice>().enabled;
        containerList[2] = !NeiCunTiao.GetComponent<AssDianNaoZuZhuang_ObjChoice>().enabled;
        containerList[3] = !DianYuan.GetComponent<AssDianNaoZuZhuang_ObjChoice>().enabled;
        containerList[4] = !XianKa.GetComponent<AssDianNaoZuZhuang_ObjChoice>().enabled;
        containerList[5] = !GuangQu.GetComponent<AssDianNaoZuZhuang_ObjChoice>().enabled;
        containerList[6] = !GuTaiYinPan.GetComponent<AssDianNaoZuZhuang_ObjChoice>().enabled;
        containerList[7] = !JiXieYinPan.GetComponent<AssDianNaoZuZhuang_ObjChoice>().enabled;
    }


    /// <summary>
    /// Returns the AND of containerList[0] through containerList[index-1], meaning every part
    /// earlier in the order is placed. For index 3 this needs cpu, FengShan and NeiCunTiao placed.
    /// Index 0 or below returns true, and values above 8 read past the eight flags.
    /// </summary>
    public bool GetIndexBool(int index)
    {
        bool mybool = true;
        if (index==0)
        {
            mybool = true;
        }else if (index == 1)
        {
            mybool = containerList[0];
        }else
        {
            for (int i = 1; i < index+1; i++)
            {
                mybool = mybool && containerList[i - 1];
            }
        }

        return mybool;
    }

    public void SetBoolTrue(int index)
    {
        containerList[index] = true;
    }

    void Ini(){
         canRetset = false;
         canweDrug = true;
        canweHint = false;
        // Two different entries make returnCanRetSet report false until two equal names are
        // appended.
        NameContainer = new List<string>();
        NameContainer.Add("firstName");
        NameContainer.Add("SecondName");
        grandpos = grandparent.transform.position;
        grandqua = grandparent.transform.rotation;
    }

    /// <summary>
    /// Looks only at the last two entries and needs at least two of them, which Ini supplies.
    /// </summary>
    public bool returnCanRetSet(){
        int allcount = NameContainer.Count;
        string str1 = NameContainer[allcount-2];
        string str2 = NameContainer[allcount-1];
    if (str1 ==str2){
            return true;
        }else{
            return false;



        }

    }
   

    /// <summary>
    ///  collectDes()和collectTarget()，分别取得背景目标的数值和场景中插件物体的数值
    /// </summary>

    void collectDes()
    {
        DesmyDic.Add("Position", new Dictionary<string, Vector3>());
        DesmyDic.Add("Scale", new Dictionary<string, Vector3>());
        DesmyDic.Add("Rotation", new Dictionary<string, Vector3>());
        // GetComponentsInChildren also includes this object and by default skips inactive
        // children. Dictionary.Add throws ArgumentException if two slots share a name.
        for (int i = 0; i < GetComponentsInChildren<AssDianNaoZuZhuang_OnTriggerEnter>().Length; i++)
        {
            DesmyDic["Position"].Add(GetComponentsInChildren<AssDianNaoZuZhuang_OnTriggerEnter>()[i].gameObject.name,
                GetComponentsInChildren<AssDianNaoZuZhuang_OnTriggerEnter>()[i].gameObject.transform.position);
            DesmyDic["Scale"].Add(GetComponentsInChildren<AssDianNaoZuZhuang_OnTriggerEnter>()[i].gameObject.name,
                GetComponentsInChildren<AssDianNaoZuZhuang_OnTriggerEnter>()[i].gameObject.transform.localScale);
            DesmyDic["Rotation"].Add(GetComponentsInChildren<AssDianNaoZuZhuang_OnTriggerEnter>()[i].gameObject.name,
                GetComponentsInChildren<AssDianNaoZuZhuang_OnTriggerEnter>()[i].gameObject.transform.rotation.eulerAngles);
        }
    }

    void collectTarget(GameObject Obj)
    {
        targetDic.Add("Position", new Dictionary<string, Vector3>());
        targetDic.Add("Scale", new Dictionary<string, Vector3>());
        targetDic.Add("Rotation", new Dictionary<string, Vector3>());
        // With no parent, the inner dictionaries stay empty, so GameReset moves no parts and
        // objBack lookups throw KeyNotFoundException.
        if (Obj)
        {
            for (int i = 0; i < Obj.GetComponentsInChildren<AssDianNaoZuZhuang_ObjChoice>().Length; i++)
            {
                targetDic["Position"].Add(Obj.GetComponentsInChildren<AssDianNaoZuZhuang_ObjChoice>()[i].gameObject.name,
                    Obj.GetComponentsInChildren<AssDianNaoZuZhuang_ObjChoice>()[i].gameObject.transform.position);
                targetDic["Scale"].Add(Obj.GetComponentsInChildren<AssDianNaoZuZhuang_ObjChoice>()[i].gameObject.name,
                    Obj.GetComponentsInChildren<AssDianNaoZuZhuang_ObjChoice>()[i].gameObject.transform.localScale);
                targetDic["Rotation"].Add(Obj.GetComponentsInChildren<AssDianNaoZuZhuang_ObjChoice>()[i].gameObject.name,
                    Obj.GetComponentsInChildren<AssDianNaoZuZhuang_ObjChoice>()[i].gameObject.transform.rotation.eulerAngles);
                targetNameDic.Add(Obj.GetComponentsInChildren<AssDianNaoZuZhuang_ObjChoice>()[i].gameObject.name,
                    Obj.GetComponentsInChildren<AssDianNaoZuZhuang_ObjChoice>()[i].gameObject);
            }
        }
    }

    /// <summary>
    /// Replaces each part's stored start transform with its current one, so later objBack and
    /// GameReset return parts to this new spot.
    /// </summary>
    void checkTargetDicPos(GameObject Obj) {
        for (int i = 0; i < Obj.GetComponentsInChildren<AssDianNaoZuZhuang_ObjChoice>().Length; i++)
        {
            targetDic["Position"][Obj.GetComponentsInChildren<AssDianNaoZuZhuang_ObjChoice>()[i].gameObject.name]= Obj.GetComponentsInChildren<AssDianNaoZuZhuang_ObjChoice>()[i].gameObject.transform.position;
            targetDic["Scale"][Obj.GetComponentsInChildren<AssDianNaoZuZhuang_ObjChoice>()[i].gameObject.name]=
                Obj.GetComponentsInChildren<AssDianNaoZuZhuang_ObjChoice>()[i].gameObject.transform.localScale;
            targetDic["Rotation"][Obj.GetComponentsInChildren<AssDianNaoZuZhuang_ObjChoice>()[i].gameObject.name] =
                Obj.GetComponentsInChildren<AssDianNaoZuZhuang_ObjChoice>()[i].gameObject.transform.rotation.eulerAngles;
          
        }
    }
    /// <summary>
    /// 返回相对应物体的坐标
    /// </summary>

    public Vector3 returnRotation(string obj)
    {
        // Destination keys are "DES" plus the name: part "X" reads "DESX". An unknown name throws
        // KeyNotFoundException.
        return DesmyDic["Rotation"]["DES" + obj];
    }
    public Vector3 returnPos(string obj)
    {
        return DesmyDic["Position"]["DES" + obj];
    }
    public Vector3 returnScale(string obj)
    {
        return DesmyDic["Scale"]["DES" + obj];
    }

    /// <summary>
    /// 物体碰撞后重置坐标
    /// </summary>
    public void objReset(GameObject targetobj, GameObject Myobj)
    {
        // All three lookups use Myobj's name while targetobj is the one moved. ObjChoice passes
        // itself as both.
        targetobj.transform.position = returnPos(Myobj.name);
        targetobj.transform.localScale = returnScale(Myobj.name);
        targetobj.transform.rotation = Quaternion.Euler(returnRotation(Myobj.name));

    }

    /// <summary>
    /// Restores targetobj to the start transform recorded for Myobj by collectTarget or
    /// checkTargetDicPos.
    /// </summary>
    public void objBack(GameObject targetobj, GameObject Myobj)
    {
         targetobj.transform.position = targetDic["Position"][Myobj.name];
        targetobj.transform.localScale = targetDic["Scale"][Myobj.name];
        targetobj.transform.rotation = Quaternion.Euler(targetDic["Rotation"][Myobj.name]);
    }


    /// <summary>
    /// 重置
    /// </summary>
    public void GameReset(){
        // Every recorded part goes back to its start transform. Re-enabling all eight components
        // afterwards makes the next SetContainerList mark every part unplaced.
        foreach (var item in targetDic["Position"].Keys)
        {
            targetNameDic[item].transform.position = targetDic["Position"][item];
            targetNameDic[item].transform.localScale = targetDic["Scale"][item];
            targetNameDic[item].transform.rotation = Quaternion.Euler(targetDic["Rotation"][item]);
        }
        grandparent.transform.position = grandpos;
        grandparent.transform.rotation = grandqua;
        cpu.GetComponent<AssDianNaoZuZhuang_ObjChoice>().enabled = true;
        FengShan.GetComponent<AssDianNaoZuZhuang_ObjChoice>().enabled = true;
        NeiCunTiao.GetComponent<AssDianNaoZuZhuang_ObjChoice>().enabled = true;
        DianYuan.GetComponent<AssDianNaoZuZhuang_ObjChoice>().enabled = true;
        XianKa.GetComponent<AssDianNaoZuZhuang_ObjChoice>().enabled = true;
        GuangQu.GetComponent<AssDianNaoZuZhuang_ObjChoice>().enabled = true;
        GuTaiYinPan.GetComponent<AssDianNaoZuZhuang_ObjChoice>().enabled = true;
        JiXieYinPan.GetComponent<AssDianNaoZuZhuang_ObjChoice>().enabled = true;
    }

    /// <summary>
    /// Each call flips dragging: odd counts disable it and show nodrug, even counts re-enable it.
    /// The loop body ignores item, so it repeats one assignment per recorded part, and with no
    /// parts only the counter advances.
    /// </summary>
    public void Candrug(){
        indexdrug++;

        foreach(GameObject item in targetNameDic.Values){
            if (indexdrug%2==1){
                canweDrug = false;
                nodrug.gameObject.SetActive(true);
            }else{
                canweDrug = true;
                nodrug.gameObject.SetActive(false);
            }
        }
    }
    public void NoUse()
    {
        canUse = false;
    }

    public void CanUse()
    {
        canUse = true;
    }

    public void canWeHint()
    {
        canweHint = true;
    }

    /// <summary>
    /// This parameterless overload restores grandparent's startup transform and sets the main
    /// camera's field of view to 20 degrees.
    /// </summary>
    public void returnPos(){
        grandparent.transform.position = grandpos;
        grandparent.transform.rotation = grandqua;
        maincam.fieldOfView = 20;
    }

    /// <summary>
    /// Like Candrug, a call counter toggles state: odd counts disable the drag-rotation component
    /// on grandparent and show norotate, even counts undo that.
    /// </summary>
    public void canRotate(){
        indexRotate++;
        if(indexRotate%2 == 1){
            grandparent.GetComponent<AssDiNaoZuZhuang_CtrlCamera_3DTool>().enabled = false;
            norotate.gameObject.SetActive(true);
        }else{
            grandparent.GetComponent<AssDiNaoZuZhuang_CtrlCamera_3DTool>().enabled = true;
            norotate.gameObject.SetActive(false);
        }
        print("grandparent"+grandparent.GetComponent<AssDiNaoZuZhuang_CtrlCamera_3DTool>().enabled);
    }

    /// <summary>
    /// These only show or hide the windows. ObjChoice opens them on an out-of-order pick or a drop
    /// away from the slot.
    /// </summary>
    public void OpenOrCloseIndexErrorWindows(bool bl)
    {
        IndexErrorWindows.SetActive(bl);
    }


     public void OpenOrClosePosErrorWindows(bool bl)
    {
        PosErrorWindows.SetActive(bl);
    }
}
