/*
 * Runs a pairing game over the child objects that carry AssHuaFaJiHe_OnPointCtr. Awake builds a
 * 4-by-6 grid of positions, indexes the children by name and hides their "bg" highlights; OnEnable
 * and Start shuffle the children onto that grid. NameList is read as a history of picked names,
 * and checkNum compares its last two entries. Desappear or DesappearError then plays a sound,
 * draws a green or red line with a mark between the pair, and tweens both objects. Only the
 * correct path hides the objects; either path finally clears NameList.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AssHuaFaJiHe_MyGameCtr : MonoBehaviour {
    /// <summary>
    /// Maps a child's name to its GameObject. Names must be unique among the children, or
    /// Dictionary.Add throws during Awake.
    /// </summary>
    Dictionary<string, GameObject> myDic = new Dictionary<string, GameObject>();
    /// <summary>
    /// Holds only the children with a SpriteRenderer, each mapped to its "bg" child, which is
    /// switched on as a highlight when that child is part of a pair.
    /// </summary>
    Dictionary<string, GameObject> spriteDic = new Dictionary<string, GameObject>();
    public List<string> NameList;
    /// <summary>
    /// Filled in getPos in GetComponentsInChildren order, and that order decides which grid band
    /// RandomSort puts each child in.
    /// </summary>
    AssHuaFaJiHe_OnPointCtr[] allempty;

    public GameObject errorMark;
    public GameObject RightMark;

    List<Vector3> myList = new List<Vector3>();


    public float desppearTime = 1f;

    // Use this for initialization
    void Awake() {
        // getPos must run first because it fills allempty and myList. RandomSort reads both, and
        // Unity calls it through OnEnable/Reset right after Awake and again from Start.
        getPos();
        collectGameObject();
        iniMark();
    }

    void iniMark() {
        errorMark.SetActive(false);
        RightMark.SetActive(false);


    }

    void Start() {
        RandomSort();
    }
    void Update() {

    }
    void collectGameObject() {
        // GetComponentsInChildren returns only active objects by default, so children that are
        // inactive at Awake are never indexed.
        for (int i = 0; i < GetComponentsInChildren<AssHuaFaJiHe_OnPointCtr>().Length; i++) {
            myDic.Add(GetComponentsInChildren<AssHuaFaJiHe_OnPointCtr>()[i].name, GetComponentsInChildren<AssHuaFaJiHe_OnPointCtr>()[i].gameObject);
        }
        for (int i = 0; i < GetComponentsInChildren<AssHuaFaJiHe_OnPointCtr>().Length; i++) {
            if (GetComponentsInChildren<AssHuaFaJiHe_OnPointCtr>()[i].GetComponent<SpriteRenderer>()) {
                // Every child with a SpriteRenderer needs a direct child named "bg", or
                // .gameObject on the failed Find throws.
                spriteDic.Add(GetComponentsInChildren<AssHuaFaJiHe_OnPointCtr>()[i].name, GetComponentsInChildren<AssHuaFaJiHe_OnPointCtr>()[i].transform.Find("bg").gameObject);
                GetComponentsInChildren<AssHuaFaJiHe_OnPointCtr>()[i].transform.Find("bg").gameObject.SetActive(false);

            }

        }
    }
    void getPos() {
        allempty = GetComponentsInChildren<AssHuaFaJiHe_OnPointCtr>();
        // Row i (0 to 3) and column j (0 to 5) give x = -6.5 + 2.8j, from -6.5 to 7.5, and y = 1.0
        // - 2.8i, from 1.0 to -7.4, with z fixed at -3. The list index is 6i + j, so row 0 covers
        // 0-5, rows 1-2 cover 6-17 and row 3 covers 18-23.
        for (int i = 0; i < 4; i++) {
            for (int j = 0; j < 6; j++)
                myList.Add(new Vector3(-6.5f + 2.8f * j, -2.8f * i + 1.0f, -3.0f));
        }


    }
    /// <summary>
    /// Builds random permutations of 0-11 in a and of 0-5 in b by drawing until every value has
    /// appeared. Children 0-5 fill the top row in b's order, children 6-17 fill the middle rows in
    /// a's order, and children 18-23 fill the bottom row in b's order again. For example, if b[0]
    /// is 3, children 0 and 18 both land in column 3. More than 24 children would index past
    /// myList.
    /// </summary>
    void RandomSort() {
        ArrayList a = new ArrayList();
        do {
            int num = UnityEngine.Random.Range(0, 12);
            if (!a.Contains(num)) {
                a.Add(num);
            }
        }
        while (a.Count < 12);
        ArrayList b = new ArrayList();
        do {
            int num = UnityEngine.Random.Range(0, 6);
            if (!b.Contains(num)) {
                b.Add(num);
            }
        }
        while (b.Count < 6);
        for (int i = 0; i < allempty.Length; i++) {

            if (i < 6) {

                allempty[i].transform.localPosition = myList[System.Convert.ToInt32(b[i])];
            }
            else if (i < 18) {

                allempty[i].transform.localPosition = myList[System.Convert.ToInt32(a[i - 6]) + 6];

            }
            else {

                allempty[i].transform.localPosition = myList[System.Convert.ToInt32(b[i - 18]) + 18];

            }
        }
    }

    /// <summary>
    /// Returns true only when there are at least two names and the last two share their first five
    /// characters but end in different characters. For example, "abcde_1" and "abcde_2" pass, while
    /// "abcde_1" and "abcdx_2" fail. A name shorter than five characters makes Substring throw.
    /// </summary>
    public bool checkNum() {
        if (NameList.Count > 1) {
            if (NameList[NameList.Count - 2].Substring(0, 5) == NameList[NameList.Count - 1].Substring(0, 5) && NameList[NameList.Count - 2] != NameList[NameList.Count - 1] 

&& NameList[NameList.Count - 2].Substring(NameList[NameList.Count - 2].Length - 1, 1) != NameList[NameList.Count - 1].Substring(NameList[NameList.Count - 1].Length - 1, 1)) {
                return true;
            }
            else {
                return false;
            }


        }
        else {
            return false;
        }

    }

    /// <summary>
    /// Both handlers need at least two entries in NameList, each a key in myDic. The sound comes
    /// from the most recently picked object.
    /// </summary>
    public void Desappear() {
        myDic[NameList[NameList.Count - 1]].GetComponent<AudioSource>().Play();
        StartCoroutine(Texiao());
    }
    public void DesappearError() {
        myDic[NameList[NameList.Count - 1]].GetComponent<AudioSource>().Play();
        StartCoroutine(TexiaoError());
    }
    /// <summary>
    /// The earlier pick's line renderer is drawn from the later pick to itself, and the mark sits
    /// at the midpoint shifted 0.2 along z. After one frame, both objects run itweenmove2 at the
    /// same time.
    /// </summary>
    IEnumerator Texiao() {

        myDic[NameList[NameList.Count - 2]].GetComponent<LineRenderer>().material.color = Color.green;
        RightMark.SetActive(true);
        myDic[NameList[NameList.Count - 2]].GetComponent<LineRenderer>().SetPosition(0, myDic[NameList[NameList.Count - 1]].transform.position);
        myDic[NameList[NameList.Count - 2]].GetComponent<LineRenderer>().SetPosition(1, myDic[NameList[NameList.Count - 2]].transform.position);
        RightMark.transform.position = (myDic[NameList[NameList.Count - 2]].transform.position + myDic[NameList[NameList.Count - 1]].transform.position) * 0.5f + new Vector3(0, 0, 0.2f);
        yield return 0;
        StartCoroutine(itweenmove2(myDic[NameList[NameList.Count - 1]]));

        StartCoroutine(itweenmove2(myDic[NameList[NameList.Count - 2]]));





    }
    IEnumerator TexiaoError() {
        myDic[NameList[NameList.Count - 2]].GetComponent<LineRenderer>().material.color = Color.red;
        errorMark.SetActive(true);
        myDic[NameList[NameList.Count - 2]].GetComponent<LineRenderer>().SetPosition(0, myDic[NameList[NameList.Count - 1]].transform.position);
        myDic[NameList[NameList.Count - 2]].GetComponent<LineRenderer>().SetPosition(1, myDic[NameList[NameList.Count - 2]].transform.position);
        errorMark.transform.position = (myDic[NameList[NameList.Count - 2]].transform.position + myDic[NameList[NameList.Count - 1]].transform.position) * 0.5f + new Vector3(0, 0, 0.2f);
        yield return 0;
        StartCoroutine(itweenmove2Error(myDic[NameList[NameList.Count - 1]]));

        StartCoroutine(itweenmove2Error(myDic[NameList[NameList.Count - 2]]));





    }
    /// <summary>
    /// NameList is read only before the first wait, so clearing it at the end leaves the other
    /// coroutine unaffected. Its later steps use only myobj.
    /// </summary>
    IEnumerator itweenmove2(GameObject myobj) {



        if (myDic[NameList[NameList.Count - 1]].GetComponent<SpriteRenderer>()) {
            print("ok");
            spriteDic[NameList[NameList.Count - 1]].SetActive(true);
            print(spriteDic[NameList[NameList.Count - 1]]);
        }
        if (myDic[NameList[NameList.Count - 2]].GetComponent<SpriteRenderer>()) {
            print("ok");
            spriteDic[NameList[NameList.Count - 2]].SetActive(true);
            print(spriteDic[NameList[NameList.Count - 2]]);
        }
        yield return new WaitForSeconds(desppearTime / 4);

        iTween.ShakeRotation(myobj, new Vector3(20, 40, 20), desppearTime);
        yield return new WaitForSeconds(desppearTime / 4);
        iTween.ScaleTo(myobj, new Vector3(1.2f, 1.2f, 1), desppearTime / 2);
        // With desppearTime = 1, the waits are 0.25 + 0.25 + 0.75 + 0.5, so each object disappears
        // about 1.75 s after the coroutine starts.
        yield return new WaitForSeconds(desppearTime * 3 / 4);
        myobj.GetComponent<LineRenderer>().SetPosition(0, Vector3.zero);
        myobj.GetComponent<LineRenderer>().SetPosition(1, Vector3.zero);
        yield return new WaitForSeconds(0.5f);

        myobj.gameObject.SetActive(false);

        // Sets the scale to 2 for sprite objects and 2.5 for others, so the object has that size
        // when setActive shows it again.
        if (myobj.GetComponent<SpriteRenderer>()) {
            iTween.ScaleTo(myobj, new Vector3(2, 2, 1), 0.1f);
        }
        else {
            iTween.ScaleTo(myobj, new Vector3(2.5f, 2.5f, 1), 0.1f);
        }


        NameList.Clear();
        RightMark.SetActive(false);
    }
    /// <summary>
    /// Same timing as itweenmove2, but the objects stay active. After a wrong pair, only the red
    /// line and the mark go away.
    /// </summary>
    IEnumerator itweenmove2Error(GameObject myobj) {



        if (myDic[NameList[NameList.Count - 1]].GetComponent<SpriteRenderer>()) {
            print("ok");
            spriteDic[NameList[NameList.Count - 1]].SetActive(true);
            print(spriteDic[NameList[NameList.Count - 1]]);
        }
        if (myDic[NameList[NameList.Count - 2]].GetComponent<SpriteRenderer>()) {
            print("ok");
            spriteDic[NameList[NameList.Count - 2]].SetActive(true);
            print(spriteDic[NameList[NameList.Count - 2]]);
        }
        yield return new WaitForSeconds(desppearTime / 4);

        iTween.ShakeRotation(myobj, new Vector3(20, 40, 20), desppearTime);
        yield return new WaitForSeconds(desppearTime / 4);
        iTween.ScaleTo(myobj, new Vector3(1.2f, 1.2f, 1), desppearTime / 2);
        yield return new WaitForSeconds(desppearTime * 3 / 4);
        myobj.GetComponent<LineRenderer>().SetPosition(0, Vector3.zero);
        myobj.GetComponent<LineRenderer>().SetPosition(1, Vector3.zero);
        yield return new WaitForSeconds(0.5f);


        if (myobj.GetComponent<SpriteRenderer>()) {
            iTween.ScaleTo(myobj, new Vector3(2, 2, 1), 0.1f);
        }
        else {
            iTween.ScaleTo(myobj, new Vector3(2.5f, 2.5f, 1), 0.1f);
        }


        NameList.Clear();

        errorMark.SetActive(false);
    }
    /// <summary>
    /// Returns the board to its starting look: every indexed child active and every bg highlight
    /// hidden.
    /// </summary>
    void setActive() {
        foreach (GameObject item in myDic.Values) {
            item.SetActive(true);
        }

        foreach (GameObject item in spriteDic.Values) {
            item.SetActive(false);
        }
    }

    /// <summary>
    /// The entry added here is removed by the Clear below, so NameList always ends empty. m is
    /// local and is 0 on each call.
    /// </summary>
    public void Reset() {
        int m = 0;
        NameList.Add("Reset" + m);
        setActive();
        RandomSort();
        NameList.Clear();
        m++;

        iniMark();
    }

    /// <summary>
    /// Re-enabling the object shows all pieces again, reshuffles them and hides both marks.
    /// </summary>
    void OnEnable() {
        Reset();
    }
}
