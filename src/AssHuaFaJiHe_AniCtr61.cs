using UnityEngine;

public class AssHuaFaJiHe_AniCtr61 : MonoBehaviour
{
    public GameObject Obj61;
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Event targets that toggle Obj61. A null Obj61 is ignored.
    /// </summary>
    public void Obj61SetActive()
    {
        if (Obj61)
        {
            Obj61.SetActive(true);
        }
    }
    public void Obj61SetInActive()
    {
        if (Obj61)
        {
            Obj61.SetActive(false);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
