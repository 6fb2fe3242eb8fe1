/*
 * Shuffles eight scene objects among their own starting positions and records which slot name each
 * object's position now belongs to, so that objBack can return a target to the matching stored
 * pose. Start captures the eight positions first, so SortInRandom must not run before it.
 * SortInRandom draws a random permutation into array, moves the objects and refreshes nameindex.
 * objBack then reads position, scale and rotation from the shared myAGC.targetDic tables.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AssDianNaoZuZhuang_ArraySortInRandom : MonoBehaviour {

    public GameObject[] myObj;
    Vector3[] myPos;
    public GameObject parent;

    public AssDianNaoZuZhuang_MyGameCtr myAGC;

    /// <summary>
    /// Holds the last permutation: array[i] is the index of the captured position that object i now
    /// stands on.
    /// </summary>
    public int[] array = new int[8];
    string[] nameSort = new string[8];
    /// <summary>
    /// Maps a fixed slot name to the slot name whose position it was given; keys persist across
    /// shuffles and later shuffles overwrite their values.
    /// </summary>
    Dictionary<string, string> nameindex = new Dictionary<string, string>();


    // Use this for initialization
	void Start () {
        myPos = new Vector3[8];
        colloctPos();
	}

    void colloctPos()
    {
        // Expects myObj to hold at least eight objects; a shorter array throws
        // IndexOutOfRangeException here.
        for (int i = 0; i < 8; i++)
        {
            myPos[i] = myObj[i].transform.position;
            myObj[i].transform.position = myPos[i];
        }
    }

    void RandomSort()
    {
        nameSort = new string[] { "Cpu", "FengShan", "NeiCunTiao", "DianYuan", "XianKa", "GuangQu", "GuTaiYinPan", "JiXieYinPan" };
        ArrayList Num = new ArrayList();

        // Integer Random.Range excludes its upper bound, so draws are 0..7; repeats are dropped
        // until all eight values are present, which yields a permutation in draw order.
        while (true)
        {
            int MyRandom = UnityEngine.Random.Range(0, 8);

            if (Num.Contains(MyRandom) == false)
            {
                Num.Add(MyRandom);
            }
            if (Num.Count >= 8) break;
        }


        for (int i = 0; i < 8; i++)
        {
            int iNum = System.Convert.ToInt32(Num[i]);
            array[i] = iNum;
            // Example: if Num starts with 3, object 0 moves to the position captured from object
            // 3.
            myObj[i].transform.position = myPos[array[i]];
        }

        for (int i =0; i  < 8 ; i++)
        {
            if (nameindex.ContainsKey(nameSort[i]) == false)
            {
                // Example: with array[0] = 3, the first name in nameSort maps to the fourth, so
                // objBack later finds the first slot's position under the fourth name.
                nameindex.Add(nameSort[i],nameSort[array[i]]);
                
                print(nameSort[i] + "__" + myObj[i]);
            }
            else
            {
                nameindex[nameSort[i]] = nameSort[array[i]];
            }

       
        }
    }

    public void SortInRandom()
    {
  
        RandomSort();
    }

    /// <summary>
    /// Position is looked up by the shuffled slot name (the object's own name before any shuffle),
    /// but scale and rotation by the object's own name.
    /// </summary>
    public void objBack ( GameObject targetobj , GameObject Myobj )
    {
        // Falls back to the object's own name when no shuffle has added an entry for it.
        targetobj.transform.position = myAGC.targetDic["Position"][nameindex.ContainsKey(Myobj.name) ? nameindex[Myobj.name] : Myobj.name];
        targetobj.transform.localScale = myAGC.targetDic["Scale"][Myobj.name];
        targetobj.transform.rotation = Quaternion.Euler(myAGC.targetDic["Rotation"][Myobj.name]);
    }

}
