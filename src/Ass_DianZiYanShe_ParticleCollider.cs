/*
 * Marks particle hits with pooled Images on a grid. Awake builds 88 local positions and collects
 * the Images under GbParent. Each collision moves the next Image in a rotating pool to the grid
 * slot picked by the other object's name, then starts its Ass_DianZiYanShe_ParticleDesappear.Move.
 * GuangBanGuiWei parks every Image far off at scale zero.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Ass_DianZiYanShe_ParticleCollider : MonoBehaviour
{

    List<Image> Gbobj;
    public GameObject GbParent;

    int index;

    public float Up = 0.17f;
    public float Right = -0.23f;
    List<Vector3> myList = new List<Vector3>();
    void OnParticleCollision(GameObject other)
    {
        // The index advances before use and wraps at 9, so the first hit uses Image 1 and nine
        // Images are cycled. GbParent needs at least nine active Image children.
        index++;
        index = index % 9;
        print("碰撞的物体是" + other.name + GetInt(other.name) + "_" + index);
        Gbobj[index].transform.localPosition = myList[GetInt(other.name)];
        Gbobj[index].transform.localRotation = Quaternion.identity;
        Gbobj[index].transform.localScale = new Vector3(1, 1, 1);
        Gbobj[index].transform.GetComponent<Ass_DianZiYanShe_ParticleDesappear>().Move();
    }
    void SetPos()
    {

        // Grid of 8 rows by 11 columns stored row by row, so entry n is row n / 11, column n % 11.
        // Abs makes the sign of Right irrelevant: column 0 gives x = -0.23 and column 10 gives x ≈
        // 0.188; row 0 gives y = 0.17 and row 7 gives y ≈ -0.128.
        for (int i = 0; i < 8; i++)
        {
            for (int j = 0; j < 11; j++)
            {
                float xVaule = Mathf.Abs(2 * Right * j / 11f) - 0.23f;
                float yValue = 0.17f - Mathf.Abs(2 * Up * i / 8f);

                myList.Add(new Vector3(xVaule, yValue, 0));
            }
        }
    }
    private int GetInt(string name)
    {
        // Parses the name from its fifth character on; the result must be 0 to 87 to index myList.
        int a = int.Parse(name.Substring(4));
        return a;
    }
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
    void GetGBobj()
    {
        Image[] ImageLists = GbParent.GetComponentsInChildren<Image>();
        for (int i = 0; i < ImageLists.Length; i++)
        {
            Gbobj.Add(ImageLists[i]);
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
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            int xRandom = Random.Range(0, 87);
        }
    }
}
