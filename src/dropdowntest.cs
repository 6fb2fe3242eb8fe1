using UnityEngine.UI;
using UnityEngine;


public class dropdowntest : MonoBehaviour
{

    /// <summary>
    /// Must be assigned in the inspector; Start subscribes to it and throws if it is empty.
    /// </summary>
    public Dropdown MyDropDown;
    // Use this for initialization
    void Start()
    {
        //添加一个选中下拉菜单后的委托方法
        MyDropDown.onValueChanged.AddListener(delegate
        {
            print("DIANJI");
        });
    }

    // Update is called once per frame
    void Update()
    {

        // Each press of "a" removes the second option; with fewer than two options RemoveAt
        // throws.
        if (Input.GetKeyDown("a"))
        {
            MyDropDown.options.RemoveAt(1);
            print("OK");
        }
    }


}
