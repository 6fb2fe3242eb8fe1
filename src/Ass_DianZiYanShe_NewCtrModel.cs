/*
 * Shows images collected from GbParent one at a time at random points of an 8 by 11 grid built in
 * Awake. ChangeSpite moves the next image to a random grid point and calls Move on its
 * Ass_DianZiYanShe_ParticleDesappear. GuangBanGuiWei sends every image to x -2000 at zero scale.
 * bgSounds plays on enable and when Menu, Escape or Home is pressed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//查理模型
public class Ass_DianZiYanShe_NewCtrModel : MonoBehaviour
{
    //模型的属性――――――

    private List<Vector3> myList = new List<Vector3>();

    private List<Image> Gbobj;

    public GameObject GbParent;

    public AudioSource bgSounds;

    private int index;

    public float Up = 0.15f; //模型y轴最大坐标

    public float Right = -0.22f; //模型x轴左端取值；左负右正

    private void OnEnable()
    {
        if (bgSounds && bgSounds.clip != null)
        {
            bgSounds.Play();
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Menu) || Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home))
        {
            if (bgSounds && bgSounds.clip != null)
            {
                bgSounds.Play();
            }
        }
    }

    /// <summary>
    /// 换图片
    /// </summary>
    public void ChangeSpite()
    {
        index++;
        // The index advances before use, cycling 1 to 8 and then 0, so Gbobj needs at least nine
        // images. Integer Random.Range excludes 88, which selects one of the 88 grid points.
        index %= 9;
        int inttemp = Random.Range(0, 88);
        Gbobj[index].transform.localPosition = myList[inttemp];
        Gbobj[index].transform.localRotation = Quaternion.identity;
        Gbobj[index].transform.localScale = new Vector3(1, 1, 1);
        Gbobj[index].transform.GetComponent<Ass_DianZiYanShe_ParticleDesappear>().Move();
    }

    //坐标初始化
    private void SetPos()
    {
        for (int i = 0; i < 8; i++)
        {
            for (int j = 0; j < 11; j++)
            {
                // With Right -0.22 and Up 0.15, columns run from x -0.22 to 0.18 in 0.04 steps and
                // rows from y 0.15 down to -0.1125 in 0.0375 steps.
                float tempx = Right + Mathf.Abs(2 * Right * j / 11);
                float tempy = Up - Mathf.Abs(2 * Up * i / 8);
                myList.Add(new Vector3(tempx, tempy, 0));
            }
        }
    }


    #region 辅助方法私有化

    //获取int
    private int GetInt(string name)
    {
        // Parses the text after the fourth character; shorter or non-numeric names throw.
        int result = int.Parse(name.Substring(4).Trim());
        return result;
    }
    #endregion

    void Awake()
    {
        Gbobj = new List<Image>();
        index = 0;
        SetPos();
        GetGBobj();
    }

    void Start()
    {

    }

    //初始化GBobj里的属性
    private void GetGBobj()
    {
        Image[] temps = GbParent.GetComponentsInChildren<Image>();
        for (int i = 0; i < temps.Length; i++)
        {
            Gbobj.Add(temps[i]);
        }
    }

    public void GuangBanGuiWei()
    {
        for (int i = 0; i < Gbobj.Count; i++)
        {
            Gbobj[i].transform.localPosition = new Vector3(-2000, 0, 0);
            Gbobj[i].transform.localRotation = Quaternion.identity;
            Gbobj[i].transform.localScale = Vector3.zero;
        }
    }
}
