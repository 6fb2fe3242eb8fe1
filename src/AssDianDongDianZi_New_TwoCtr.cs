/*
 * Models three switches that light circuit lines. myDic holds switches 1 to 3 as "Close" or
 * "Open", and ChangeValue flips one, then runs CheckState, CheckStateTwo and CheckThree as a
 * chain. CheckState shows each switch's own LineOne, LineTwo or LineThree objects. CheckStateTwo
 * lights Line_ONE, Line_Two and Line_Three and turns their text orange for the pairs 1+2, 2+3 and
 * 1+3. CheckThree turns on ResultLight when any pair line is active.
 * AssDianDongDianZi_New_TwoHover presses the switches by calling ChangeValue.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AssDianDongDianZi_New_TwoCtr : MonoBehaviour
{

    private Dictionary<int, string> myDic;
    public GameObject ResultLight;
    public GameObject[] LineOne;
    public GameObject[] LineTwo;
    public GameObject[] LineThree;

    public GameObject Line_ONE;
    public GameObject Line_Two;
    public GameObject Line_Three;
    public GameObject Line_Two_Two;

    public Text U;

    public Text[] textParent;

    public Image yumen;

    public AudioSource bgSounds;


    void Start()
    {
        // myDic is created here, so ChangeValue must not run before Start.
        myDic = new Dictionary<int, string>();
        ini();

        Screen.autorotateToLandscapeLeft = true;
    }

    void OnEnable()
    {
        if (bgSounds && bgSounds.clip != null)
        {
            bgSounds.Play();
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Return))
        {
            if (bgSounds && bgSounds.clip != null)
            {
                bgSounds.Play();
            }
        }
    }



    void ini()
    {
        CreatDic();

    }

    void CreatDic()
    {
        // Keys 1 to 3 must all exist, because CheckState and CheckStateTwo index them directly
        // without ContainsKey.
        myDic.Add(1, "Close");
        myDic.Add(2, "Close");
        myDic.Add(3, "Close");

    }


    /// <summary>
    /// An unknown index leaves myDic unchanged but still refreshes all lines. Two calls with the
    /// same index return that switch to its earlier state.
    /// </summary>
    public void ChangeValue(int index)
    {
        if (myDic.ContainsKey(index) && myDic[index] != null)
        {
            if (myDic[index] == "Close")
            {
                myDic[index] = "Open";
            }
            else if (myDic[index] == "Open")
            {
                myDic[index] = "Close";
            }

            Debug.Log("当前的值是" + index + "=" + myDic[index]);
        }


        CheckState();
    }


    void CheckState()
    {
        if (myDic[1] == "Open")
        {
            for (int i = 0; i < LineOne.Length; i++)
            {
                LineOne[i].SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < LineOne.Length; i++)
            {
                LineOne[i].SetActive(false);
            }
        }





        if (myDic[2] == "Open")
        {
            for (int i = 0; i < LineTwo.Length; i++)
            {
                LineTwo[i].SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < LineTwo.Length; i++)
            {
                LineTwo[i].SetActive(false);
            }
        }



        if (myDic[3] == "Open")
        {
            for (int i = 0; i < LineThree.Length; i++)
            {
                LineThree[i].SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < LineThree.Length; i++)
            {
                LineThree[i].SetActive(false);
            }
        }




        CheckStateTwo();

    }

    void CheckStateTwo()
    {
        // Each pair line needs both of its switches open. With 1 and 3 open and 2 closed, only
        // Line_Three lights and only textParent[2] turns orange.
        if (myDic[1] == "Open" && myDic[2] == "Open")
        {
            Line_ONE.SetActive(true);
            // Orange (RGB 1, 0.51, 0.03) marks an active path and white an inactive one.
            // textParent needs at least four entries, and a fifth when yumen is set.
            textParent[0].color = new Color(1, 0.51f, 0.03f);
        }
        else
        {
            Line_ONE.SetActive(false);
            textParent[0].color = new Color(1, 1, 1);
        }


        if (myDic[3] == "Open" && myDic[2] == "Open")
        {
            Line_Two.SetActive(true);
            textParent[1].color = new Color(1, 0.51f, 0.03f);
        }
        else
        {
            Line_Two.SetActive(false);
            textParent[1].color = new Color(1, 1, 1);
        }




        if (myDic[1] == "Open" && myDic[3] == "Open")
        {
            Line_Three.SetActive(true);
            textParent[2].color = new Color(1, 0.51f, 0.03f);
        }
        else
        {
            Line_Three.SetActive(false);
            textParent[2].color = new Color(1, 1, 1);
        }

        CheckThree();
    }

    void CheckThree()
    {
        // Reads activeInHierarchy, so the pair lines set just above also need active parents;
        // otherwise ResultLight stays off even with a pair of switches open.
        if (Line_ONE.gameObject.activeInHierarchy == false && Line_Two.gameObject.activeInHierarchy == false
            && Line_Three.gameObject.activeInHierarchy == false)
        {
            ResultLight.SetActive(false);
            textParent[3].color = new Color(1, 1, 1);


            // yumen is optional; when it is unset, textParent[4] is left unchanged.
            if (yumen)
            {
                yumen.color = new Color(1, 1, 1);
                textParent[4].color = new Color(1, 1, 1);
            }

        }
        else
        {
            ResultLight.SetActive(true);

            if (yumen)
            {
                yumen.color = new Color(1, 0.51f, 0.03f);
                textParent[4].color = new Color(1, 0.51f, 0.03f);
            }

            textParent[3].color = new Color(1, 0.51f, 0.03f);
        }
    }

    void CheckFour()
    {
        Line_Two_Two.SetActive(true);
    }
}
