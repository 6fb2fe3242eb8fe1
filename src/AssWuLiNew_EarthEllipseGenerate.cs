using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Places empty child points on an ellipse with semi-axes a and b, then rotates the list so it
/// starts at indexStartPos.
/// </summary>
public class AssWuLiNew_EarthEllipseGenerate : MonoBehaviour
{
    public float a = 50;
    public float b = 30;
    /// <summary>
    /// A float step can leave out or add the last point. With angle 360 and nodeCount 10 the loop
    /// usually makes 11 points, with the first and last at the same place.
    /// </summary>
    public float nodeCount = 10;
    public float angle = 360;
    [SerializeField]
    public List<Transform> pointList;//存储定位点的列表
    public GameObject pre;//定位点预制体
    public int indexStartPos = 10;

    Transform[] tranCath;

    void Awake()
    {
        pointList = new List<Transform>();
        // Sort writes indexStartPos entries into this buffer, so it is sized to indexStartPos.
        tranCath = new Transform[indexStartPos];
        CreatePoints();

        Sort(pointList);
    }
    void CreatePoints()
    {
        float hudu = angle * Mathf.Deg2Rad;                     //角度转换为弧度
        float nodeAngle = hudu / nodeCount;                     //每个点的角度增量

        for (float i = 0; i <= hudu; i += nodeAngle)            //i 为当前点转动的弧度
        {
            //-a代替a的原因为，要确保生成的点的朝向在中心点的外部
            //因为数组的原因，您可能会发现生成的点的初始位置和您的预设是不一致的
            float xPos = -a * Mathf.Cos(i);
            float yPos = -b * Mathf.Sin(i);

            GameObject go = new GameObject(); //由于定位点只是一个目的地位置，并没有模型，所以可以使用空对象占位
            go.transform.SetParent(transform);//设置其父物体为当前实例物体
            go.transform.localPosition = new Vector3(xPos, yPos, 0);//设置相对位置
            pointList.Add(go.transform);
        }


    }
    //对生成的数据进行最后的排序使每个目的地的位置的先后顺序符合我们的要求

    void Sort(List<Transform> pointList)
    {
        for (int i = 0; i < indexStartPos; i++)
        {

            tranCath[i] = pointList[i];
        }
        // The removal count matches the copy count, so the list rotates by indexStartPos.
        pointList.RemoveRange(0, indexStartPos);
        for (int i = 0; i < indexStartPos; i++)
        {
            pointList.Add(tranCath[i]);
        }
        Debug.Log("初始的位置是" + pointList[0].position);
        Debug.Log("数组的个数是" + pointList.Count);
    }
}
