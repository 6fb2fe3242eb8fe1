using UnityEngine;

public class AssHuaFaJiHe_AniCtr_321 : MonoBehaviour
{
    public GameObject Model;
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Despite its name, this always deactivates Model. Meant to be called as an event; a null
    /// Model is ignored.
    /// </summary>
    public void SetActive()
    {
        if (Model)
        {
            Model.SetActive(false);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
