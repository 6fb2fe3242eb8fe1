/*
 * Runs a pairing game over the child objects that carry AssXiDaoTou_OnPointClickGameCtr. Awake
 * builds a 6-by-4 grid of positions and random permutations, and randomSort also maps each of the
 * first twelve children to a partner name and a word sprite. Start indexes the children, then
 * targetResort places them on the grid. checkNum judges the last two names in myList, a list this
 * class never adds to. Desappear or DesappearError then joins that pair with a line, shows a
 * marker and runs the vanishing or shaking effect, and buttonReset reactivates everything and
 * reshuffles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class AssXiDaoTou_MyGameCtr : MonoBehaviour
{
    /// <summary>
    /// array is a permutation of 0..11 and array2 of 0..5, both rebuilt by randomSort; array2 is
    /// shared by the row-0 and row-3 placement and by NameChange.
    /// </summary>
    int[] array;
    int[] array2;
    int[] array3;

    public AudioSource myaudio;
    public AudioClip myclipbj;
    public AudioClip[] myclip;

    public List<string> myList;
    Dictionary<string, GameObject> myDic = new Dictionary<string, GameObject>();
    Dictionary<GameObject, int> myTarget = new Dictionary<GameObject, int>();

    List<Vector3> myList2 = new List<Vector3>();

    AssXiDaoTou_OnPointClickGameCtr[] allempty;

    public GameObject[] spriteWordBg;
   

    private List<string> mySprite = new List<string>();
    /// <summary>
    /// mySpriteObj maps child index to each AssXiDaoTou_None object, and mySpriteObj3 maps a row-0
    /// or row-3 object to its grid slot for ReflectNum.
    /// </summary>
    Dictionary<int, GameObject> mySpriteObj = new Dictionary<int, GameObject>();
    Dictionary<int, GameObject> mySpriteObj2 = new Dictionary<int, GameObject>();
    Dictionary<GameObject, int> mySpriteObj3 = new Dictionary<GameObject, int>();
    Dictionary<string, GameObject> SpriteObj = new Dictionary<string, GameObject>();

    /// <summary>
    /// Maps each of the first twelve children's names to the name of its partner chosen through
    /// array2.
    /// </summary>
    Dictionary<string, string> NameChange = new Dictionary<string, string>();

    public GameObject Right;
    public GameObject error;

    public AssXiDaoTou_MyGameCtr core;

    LineRenderer sd;
    public float desppearTime;
    public float t2;

    void Awake () {

        array = new int[12];
        array2 = new int[6];
        getPos();
        randomSort();
        Right.SetActive(false);
        error.SetActive(false);

    }


    private void Start()
    {
        if (myclipbj)
        {
            myaudio.PlayOneShot(myclipbj);
        }
        collectGameObject();
        targetResort();
    }

    public void buttonReset()
    {
       
        if (myList!=null)
        {
            int num = 0;
            core.myList.Clear();
            // Reactivating before randomSort matters because GetComponentsInChildren skips
            // inactive objects, which would shrink the count used to assign word sprites.
            setActive();
            randomSort();
            targetResort();
            num++;
            Right.SetActive(false);
            error.SetActive(false);
        }
       
    }

    public void buttonResetForOther()
    {
        if (myList != null)
        {
            core.myList.Clear();
        }
    }

    void setActive()
    {
        foreach (var item in myDic.Values)
        {
            item.SetActive(true);
        }
    }

    void getPos()
    {
        allempty = GetComponentsInChildren<AssXiDaoTou_OnPointClickGameCtr>();

        for (int row = 0; row < 4; row++)
        {
            for (int col = 0; col < 6; col++)
            {
                // Slot index is row*6+col: x runs from -6.5 to 7.5 in steps of 2.8 and z from -3
                // to 4.2 in steps of 2.4, so slots 0-5 form row 0 and slots 18-23 form row 3.
                myList2.Add(new Vector3(-6.5f + 2.8f * col, 0, -3f + 2.4f * row));
            }
        }
    }

    void targetResort()
    {
        // Cleared first so the next reset can Add the same keys again without a duplicate-key
        // exception, and ReflectNum finds this layout's entries.
        mySpriteObj3.Clear();
        // Needs at least 24 entries in allempty. Children 0-11 go to slots 6-17 (rows 1 and 2) in
        // the order of array, while children 12+k and 18+k both use array2[k] and so share a
        // column in rows 0 and 3; e.g. array2[2] = 4 puts child 14 at slot 4 and child 20 at slot
        // 22.
        for (int i = 0; i < myList2.Count; i++)
        {
            if (i < 12)
            {
                allempty[i].transform.localPosition = myList2[array[i] + 6];
            }
            else if (i < 18)
            {
                allempty[i].transform.localPosition = myList2[array2[i-12]];
                mySpriteObj3.Add(allempty[i].gameObject, array2[i-12]);
            }
            else
            {
                allempty[i].transform.localPosition = myList2[(array2[i-18])+18];
                mySpriteObj3.Add(allempty[i].gameObject, array2[i - 18] + 18);
            }
        }
    }

    void randomSort() 
    {
        System.Collections.ArrayList al = new System.Collections.ArrayList();

        do
        {
            // Draws until all twelve values have appeared, which yields a permutation; repeated
            // draws are discarded.
            int ns = Random.Range(0, 12);  //产生范围内的随机数 
            if (!al.Contains(ns))
            {
                al.Add(ns);
            }
        }
        while (al.Count < 12);

        for (int i = 0; i < array.Length; i++)
        {
            if (i < 12)
            {
                array[i] = System.Convert.ToInt32(al[i]);
            }
            
        }

        System.Collections.ArrayList al2 = new System.Collections.ArrayList();

        do
        {
            int ns = Random.Range(0, 6);  //产生范围内的随机数 
            if (!al2.Contains(ns))
            {
                al2.Add(ns);
            }
        }
        while (al2.Count < 6);

        for (int j = 0; j < array2.Length; j++)
        { 
                array2[j] = System.Convert.ToInt32(al2[j]);  
        }

        // Word sprites go to the first half of the active children, by order, so spriteWordBg
        // needs at least that many entries; existing keys are overwritten so reshuffles reuse
        // them.
        for (int x = 0; x < GetComponentsInChildren<AssXiDaoTou_OnPointClickGameCtr>().Length/ 2; x++)
        {
            if (!SpriteObj.ContainsKey(GetComponentsInChildren<AssXiDaoTou_OnPointClickGameCtr>()[x].gameObject.name))
            {
                SpriteObj.Add(GetComponentsInChildren<AssXiDaoTou_OnPointClickGameCtr>()[x].gameObject.name, spriteWordBg[x]);
            }
            else
            {
                SpriteObj[GetComponentsInChildren<AssXiDaoTou_OnPointClickGameCtr>()[x].gameObject.name] = spriteWordBg[x];
            }
        }


        for (int i = 0; i < 12; i++)
        {
            if (i < 6)
            {
                if (!NameChange.ContainsKey(allempty[i].gameObject.name))
                {
                    // E.g. with array2 = 3,0,5,1,4,2, child 0 maps to child 3's name and child 7
                    // to child array2[1]+6, that is child 6.
                    NameChange.Add(allempty[i].gameObject.name, allempty[array2[i]].gameObject.name);
                }
                else
                {
                    NameChange[allempty[i].gameObject.name] = allempty[array2[i]].gameObject.name;
                }

            }
            else
            {
                if (!NameChange.ContainsKey(allempty[i].gameObject.name))
                {
                    NameChange.Add(allempty[i].gameObject.name, allempty[(array2[i - 6] + 6)].gameObject.name);
                }
                else
                {
                    NameChange[allempty[i].gameObject.name] = allempty[(array2[i - 6] + 6)].gameObject.name;
                }

            }

            print(NameChange[allempty[i].name] + "__"+allempty[i].name);
        }
        // Word sprites start hidden and are revealed by itweenmove2 and itweenmove3.
        foreach (var item in spriteWordBg)
        {
            item.gameObject.SetActive(false);
        }
    }

    public void Desappear()
    {
        // Random.Range with int bounds excludes the upper one, so one of myclip[0..2] plays;
        // DesappearError uses myclip[3], so myclip needs four clips.
        int i = Random.Range(0, 3);
        myaudio.PlayOneShot(myclip[i]);
        StartCoroutine(texiao());
    }

    public void DesappearError()
    {
       
        myaudio.PlayOneShot(myclip[3]);
        StartCoroutine(texiaoError());
    }

    IEnumerator texiao()
    {
        Right.SetActive(true);
        //特效  
        myDic[myList[myList.Count - 2]].GetComponent<LineRenderer>().material.color = Color.green;
        myDic[myList[myList.Count - 1]].GetComponent<LineRenderer>().material.color = Color.green;

        myDic[myList[myList.Count - 2]].GetComponent<LineRenderer>().SetPosition(0, myDic[myList[myList.Count - 2]].transform.position);
        myDic[myList[myList.Count - 2]].GetComponent<LineRenderer>().SetPosition(1, myDic[myList[myList.Count - 1]].transform.position);
        Right.transform.position = (myDic[myList[myList.Count - 2]].transform.position + myDic[myList[myList.Count - 1]].transform.position) / 2;
        // The per-object coroutines start one frame after the line and marker are placed.
        yield return null;

        StartCoroutine(itweenmove2(myDic[myList[myList.Count - 2]]));
        StartCoroutine(itweenmove2(myDic[myList[myList.Count - 1]]));
    }

    IEnumerator texiaoError()
    {
        error.SetActive(true);
        //特效  
        myDic[myList[myList.Count - 2]].GetComponent<LineRenderer>().material.color = Color.red;
        myDic[myList[myList.Count - 1]].GetComponent<LineRenderer>().material.color = Color.red;

        myDic[myList[myList.Count - 2]].GetComponent<LineRenderer>().SetPosition(0, myDic[myList[myList.Count - 2]].transform.position);
        myDic[myList[myList.Count - 2]].GetComponent<LineRenderer>().SetPosition(1, myDic[myList[myList.Count - 1]].transform.position);
        error.transform.position = (myDic[myList[myList.Count - 2]].transform.position + myDic[myList[myList.Count - 1]].transform.position) / 2;
        yield return null;

        StartCoroutine(itweenmove3(myDic[myList[myList.Count - 2]]));
        StartCoroutine(itweenmove3(myDic[myList[myList.Count - 1]]));
    }

    public bool checkNum()
    {
        if (myList.Count > 1)
        {
            // Substring(0, 4) throws for a name shorter than four characters; names that agree in
            // their first four characters but differ overall return true, e.g. abcd1 and abcd2,
            // while identical names return false.
            if (myList[myList.Count - 2].Substring(0, 4) == myList[myList.Count - 1].Substring(0, 4))
            {
                if (myList[myList.Count - 2] != myList[myList.Count - 1])
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    public GameObject ReflectTarget(GameObject obj)
    {
        // Resolves by child order: the click object's index in myTarget selects the
        // AssXiDaoTou_None object at the same index, and the result is null if either lookup
        // fails.
        if (myTarget.ContainsKey(obj) && mySpriteObj.ContainsKey(myTarget[obj]))
        {
            return mySpriteObj[myTarget[obj]];
        }
        else
        {
            return null;
        }
    }

    public int ReflectNum(GameObject obj)
    {
        if (mySpriteObj3.ContainsKey(obj))
        {
            // Row-0 slots 0-5 come back unchanged and row-3 slots 18-23 become 6-11, e.g. a stored
            // 22 returns 10; unknown objects return 0, the same as slot 0.
            if (mySpriteObj3[obj] < 6)
            {
                return mySpriteObj3[obj];
            }
            else
            {
                return mySpriteObj3[obj] - 12;
            }
        }
        else
        {
            return 0;
        }
    }

    void collectGameObject()
    {
        for (int i = 0; i < GetComponentsInChildren<AssXiDaoTou_None>().Length; i++)
        {
            // Dictionary.Add throws on a repeated key, so this runs once per instance, each None
            // object may hold only one Image in its hierarchy, and click object names must be
            // unique.
            mySpriteObj.Add(i, GetComponentsInChildren<AssXiDaoTou_None>()[i].gameObject);

            foreach (var item in mySpriteObj[i].GetComponentsInChildren<UnityEngine.UI.Image>())
            {
                mySpriteObj2.Add(i, item.gameObject);

                item.gameObject.SetActive(false);

            }
        }

        for (int i = 0; i < GetComponentsInChildren<AssXiDaoTou_OnPointClickGameCtr>().Length; i++)
        {
            myDic.Add(GetComponentsInChildren<AssXiDaoTou_OnPointClickGameCtr>()[i].gameObject.name, GetComponentsInChildren<AssXiDaoTou_OnPointClickGameCtr>()[i].gameObject);
        }
        for (int i = 0; i < GetComponentsInChildren<AssXiDaoTou_OnPointClickGameCtr>().Length; i++)
        {
            myTarget.Add(GetComponentsInChildren<AssXiDaoTou_OnPointClickGameCtr>()[i].gameObject, i);
        }
    }

    IEnumerator itweenmove2(GameObject myobj)
    {
        // The guards test keys built from the object's own name, but the entry shown is its
        // NameChange partner's, so that key must also exist in SpriteObj.
        if (NameChange.ContainsKey(myobj.name)&&SpriteObj.ContainsKey(myobj.name+"word"))
        {
            SpriteObj[NameChange[myobj.name]+"word"].SetActive(true);
        }
        if (NameChange.ContainsKey(myobj.name) && SpriteObj.ContainsKey(myobj.name))
        {
            SpriteObj[NameChange[myobj.name]].SetActive(true);
        }

        // With desppearTime 2, shaking starts at 0.5 s, shrinking to 0.6 runs from 1 s to 2 s, and
        // the object is cleared and hidden at 2.5 s.
        yield return new WaitForSeconds(desppearTime / 4);

        iTween.ShakeRotation(myobj, new Vector3(10f, 20f, 10f), desppearTime);

        yield return new WaitForSeconds(desppearTime / 4);

        iTween.ScaleTo(myobj, new Vector3(0.6f, 0.6f, 0.6f), desppearTime/2);

        yield return new WaitForSeconds((3*desppearTime) / 4);

        myobj.GetComponent<LineRenderer>().SetPosition(0, Vector3.zero);
        myobj.GetComponent<LineRenderer>().SetPosition(1, Vector3.zero);
        myobj.gameObject.SetActive(false);

        iTween.ScaleTo(myobj, new Vector3(1f, 1f, 1f), 0.1f);

        Right.SetActive(false);
    }

    IEnumerator itweenmove3(GameObject myobj)
    {
        if (NameChange.ContainsKey(myobj.name) && SpriteObj.ContainsKey(myobj.name + "word"))
        {
            SpriteObj[NameChange[myobj.name] + "word"].SetActive(true);
        }
        if (NameChange.ContainsKey(myobj.name) && SpriteObj.ContainsKey(myobj.name))
        {
            SpriteObj[NameChange[myobj.name]].SetActive(true);
        }

        yield return new WaitForSeconds(desppearTime / 4);

        iTween.ShakeRotation(myobj, new Vector3(10f, 20f, 10f), desppearTime);

        yield return new WaitForSeconds(desppearTime / 4);

        // Unlike itweenmove2, the object is neither shrunk nor hidden, so a wrong pair stays on
        // the board once its line is cleared, 5/4 of desppearTime after the start.
        yield return new WaitForSeconds((3 * desppearTime) / 4);

        myobj.GetComponent<LineRenderer>().SetPosition(0, Vector3.zero);
        myobj.GetComponent<LineRenderer>().SetPosition(1, Vector3.zero);
        error.SetActive(false);
    }
}
