/*
 * Builds a grid of points strictly between RUP1 and LDP1, drops those lying well inside the LD–RU
 * box, and spawns a Dianzifu copy under parent at each remaining point, keyed by position in
 * fuhao. Every half second GameCheck hides the copies inside the LDMOVE–RUMOVE box, shows the
 * rest, and moves left1, left2, right1 and right2 to randomly chosen marker positions. The markers
 * are the AssMoDian_None children of parentzhenghao, read in OcurrPos, which must run before
 * OcurrObj. Keys A and S, and b1 and b2, narrow or widen pmove along x by 0.002.
 */
using System.Collections.Generic;
using UnityEngine;

public class AssMoDian_RmSort: MonoBehaviour
{
    List<Vector3> TransList = new List<Vector3>();
    List<Vector3> TransListlocal = new List<Vector3>();
    List<Vector3> TransListP1 = new List<Vector3>();
    Dictionary<int, GameObject> zhenghao = new Dictionary<int, GameObject>();
    /// <summary>
    /// Keys must be distinct because Dictionary.Add throws on a repeated key; this holds while LDP1
    /// and RUP1 differ on every axis with more than one step.
    /// </summary>
    Dictionary<Vector3, GameObject> fuhao = new Dictionary<Vector3, GameObject>();

    public Transform LD;
    public Transform RU;

    public Transform LD2;
    public Transform RU2;

    public Transform LDP1;
    public Transform RUP1;
    public Transform LDMOVE;
    public Transform RUMOVE;
    public GameObject Dianzi;
    public GameObject Dianzifu;
    public Transform parent;
    public Transform parentzhenghao;
    public GameObject light;

    /// <summary>
    /// Grid steps per axis; the defaults give 3 × 3 × 2 = 18 points before filtering.
    /// </summary>
    public int ap = 3;
    public int bp = 3;
    public int cp = 2;

    public int ZhengDianZiNum = 3;

    int truec;
    int falsec;

    float index;

    public Transform pmove;

    public GameObject left1;
    public GameObject left2;
    public GameObject right1;
    public GameObject right2;

    // Use this for initialization
    void Start()
    {
        OcurrPos();        
        OcurrObj();        
    }
    
    void OcurrPos()
    {
        AssMoDian_None[] OBJ = parentzhenghao.GetComponentsInChildren<AssMoDian_None>();
        for (int i = 0; i < OBJ.Length; i++)
        {
            TransList.Add(OBJ[i].transform.position);
            TransListlocal.Add(OBJ[i].transform.localPosition);
            zhenghao.Add(i, OBJ[i].gameObject);
        }
        for (int i = 0; i < zhenghao.Count; i++)
        {                    
        }      
     
        for (int l = 0; l < ap; l++)
        {
            for (int m = 0; m < bp; m++)
            {
                for (int n = 0; n < cp; n++)
                {
                    // Point l sits (l+1)/(ap+1) of the way from RUP1 to LDP1, so with ap = 3 the
                    // fractions are 1/4, 2/4 and 3/4 and neither corner is used.
                    float px = (l + 1) * (LDP1.position.x - RUP1.position.x) / (ap + 1) + RUP1.position.x;
                    float py = (m + 1) * (LDP1.position.y - RUP1.position.y) / (bp + 1) + RUP1.position.y;
                    float pz = (n + 1) * (LDP1.position.z - RUP1.position.z) / (cp + 1) + RUP1.position.z;

                    // A point is skipped only if it lies more than 0.2 inside the LD–RU box on all
                    // three axes.
                    if (px < RU.position.x-0.2f&&px>LD.position.x+0.2f&&py < RU.position.y - 0.2f && py > LD.position.y + 0.2f&&pz < RU.position.z - 0.2f && pz > LD.position.z + 0.2f)//通过位置来摆放有序电子
                    {
                        continue;
                    }
                    TransListP1.Add(new Vector3((l + 1) * (LDP1.position.x - RUP1.position.x) / (ap + 1), (m + 1) * (LDP1.position.y - RUP1.position.y) / (bp + 1), (n + 1) * (LDP1.position.z - RUP1.position.z) / (cp + 1)) + RUP1.position);
                }
            }
        }
    }

    void OcurrObj()
    {       

        for (int i = 0; i < TransListP1.Count; i++)
        {

            GameObject dianzi = (GameObject)Instantiate(Dianzifu, Vector3.zero, Quaternion.identity);
            dianzi.transform.SetParent(parent);
            dianzi.transform.position = TransListP1[i];
            fuhao.Add(TransListP1[i], dianzi);
            if (dianzi.GetComponentInChildren<AssDianGongDianZi_DoMovement>())
            {
            }
            if (dianzi.GetComponentInChildren<AssDianGongDianZi_wayPointsGenerate>())
            {
            }
        }
        GameCheck();       
    }
    void GameCheck()
    {
        truec = 0;
        falsec = 0;
        for (int j = 0; j < TransListP1.Count; j++)
        {
            if (fuhao[TransListP1[j]] != null)
            {

                // Strictly inside LDMOVE–RUMOVE on every axis means hidden; a point on a face
                // counts as outside.
                if (TransListP1[j].x > LDMOVE.position.x && TransListP1[j].x < RUMOVE.position.x && TransListP1[j].y > LDMOVE.position.y && TransListP1[j].y < RUMOVE.position.y && TransListP1[j].z > LDMOVE.position.z && TransListP1[j].z < RUMOVE.position.z)
                {
                    truec++;
                    fuhao[TransListP1[j]].SetActive(false);
                    
                }
                else
                {
                    falsec++;
                    fuhao[TransListP1[j]].SetActive(true);
                }
            }
        }
        System.Collections.ArrayList list = new System.Collections.ArrayList();
        // Draws four distinct integers from 5 to 19, since Random.Range with ints excludes the
        // upper bound.
        do
        {
            int rn = Random.Range(5, 20);
            if (!list.Contains(rn))
            {
                list.Add(rn);         
            }

        } while (list.Count < 4);

        if (left1)
        {
            left1.transform.localPosition = TransListlocal[int.Parse(list[0].ToString())];
        }
        if (left2)
        {
            left2.transform.localPosition = TransListlocal[int.Parse(list[1].ToString())];
        }
        if (right1)
        {
            // Right-side picks add 20, giving indices 25 to 39, so parentzhenghao needs at least
            // 40 markers.
            right1.transform.localPosition = TransListlocal[20+int.Parse(list[2].ToString())];
        }
        if (right2)
        {
            right2.transform.localPosition = TransListlocal[20+int.Parse(list[3].ToString())];
        }


    }
	private void Update()
	{
        index += Time.deltaTime;
        // index counts seconds: GameCheck runs once it passes 0.5, and the counter then restarts
        // at 0.
        if (index > 0.5f)
        {            
            GameCheck();
            index = 0;
        }

        if (Input.GetKeyDown(KeyCode.A))
        {
            Vector3 localScale = pmove.localScale;
            localScale.x -= 0.002f;
            pmove.localScale = new Vector3(localScale.x, localScale.y, localScale.z);
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            Vector3 localScale = pmove.localScale;
            localScale.x += 0.002f;
            pmove.localScale = new Vector3(localScale.x, localScale.y, localScale.z);
        }

    }

    public void b1()
    {
        Vector3 localScale = pmove.localScale;
        // b1 shrinks only while x is above zero; the A key, the S key and b2 have no limit.
        if (localScale.x >0)
        {
            localScale.x -= 0.002f;
        }
        
        pmove.localScale = new Vector3(localScale.x, localScale.y, localScale.z);
    }
    public void b2()
    {
        Vector3 localScale = pmove.localScale;
        localScale.x += 0.002f;
        pmove.localScale = new Vector3(localScale.x, localScale.y, localScale.z);
    }
}
