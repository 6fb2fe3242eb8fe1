/*
 * When this Toggle turns on, a prefab is loaded from Resources by this object's trimmed name and
 * placed at a fixed position and angle, and obj is shown; turning it off destroys that instance
 * and hides obj.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 加载预制体以及动画播放
/// </summary>
public class AssHuaFaJiHe_CreatePrefabsAndPlayAnimator : MonoBehaviour
{
    Toggle tog;
    public GameObject obj;
    GameObject temp;
    // Use this for initialization
    void Start()
    {
        tog = GetComponent<Toggle>();
        tog.onValueChanged.AddListener(CreateObj);
    }
    void CreateObj(bool isCreat)
    {
        if (isCreat)
        {
            // The Resources path comes from this GameObject's name, so renaming the toggle changes
            // which asset loads; only the latest instance is kept in temp.
            temp = Instantiate(Resources.Load(name.Trim()), new Vector3(0, 1, -5), Quaternion.Euler(new Vector3(10, 120, -15))) as GameObject;

            obj.SetActive(true);
        }
        else
        {
            Destroy(temp);
            obj.SetActive(false);
        }
    }
}
