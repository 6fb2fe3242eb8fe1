/*
 * Spins the scene object named Axis about its local z axis every frame. On Start it also loads the
 * molecule prefab from Resources and finds the EmissionMouth transform. Test moves the assigned
 * mol object a short step in a randomly tilted leftward direction.
 */
using UnityEngine;

public class MolecularSieveController : MonoBehaviour {

    private Transform axis;
    const float rotateDeg = -15;
    GameObject molecule;
    Transform emissionMouth;
    const float moleculeSize = 0.018f;

    public int deg;
    public GameObject mol;
    Quaternion qua;

    void Start()
    {
        Init();
    }

    void Init()
    {
        axis = GameObject.Find("Axis").transform;
        // Resources.Load returns null when no asset named molecule exists, and the "as" cast also
        // gives null if it is not a GameObject.
        molecule = Resources.Load("molecule") as GameObject;
        emissionMouth = GameObject.Find("EmissionMouth").transform;
    }

    private Vector3[] moleculeMoveDirs;
    // Update is called once per frame
    void Update ()
    {
        Rotating(axis);
	}

    /// <summary>
    /// 轴旋转
    /// </summary>
    void Rotating(Transform obj)
    {
        // Turns -15 degrees each frame, so the spin rate rises and falls with the frame rate.
        obj.Rotate(Vector3.forward, rotateDeg);
    }

    /// <summary>
    /// 发射分子
    /// </summary>
    void EmissionMolecule()
    {
        CreateMolecule(10);
    }

    /// <summary>
    /// 生成分子
    /// </summary>
    /// <param name="moleculeNum">分子数量</param>
    void CreateMolecule(int moleculeNum)
    {
        for (int i = 0; i < moleculeNum; i++)
        {
            Molecular[] mols = new Molecular[moleculeNum];
        }
    }

    void MoveMolecule(GameObject molecule)
    {

    }

    void Test()
    {
        // The int overload of Random.Range excludes its upper bound, so each angle is a whole
        // number from -30 to 30.
        qua = Quaternion.Euler(Random.Range(-30, 31), Random.Range(-30, 31), Random.Range(-30, 31));
        Vector3 dir = qua * Vector3.left;
        // Moves 0.5 units per second along a direction up to 30 degrees off Vector3.left on each
        // axis.
        mol.transform.position += dir * Time.deltaTime * 0.5f;
    }
}
