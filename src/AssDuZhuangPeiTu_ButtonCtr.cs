/*
 * Makes its Button show one chosen object from obj: a click hides every element and activates the
 * one picked by mychoice, and disabling the component hides them all. Each Choice value maps to
 * the index one below its number, so One_1 (1) shows obj[0] and four_2 (9) shows obj[8].
 */
using UnityEngine;
using UnityEngine.UI;
public class AssDuZhuangPeiTu_ButtonCtr : MonoBehaviour {

    public GameObject[] obj;
    Button myButton;
    public enum Choice
    {
        One_1 = 1,
        One_2 = 2,
        two_1 = 3,
        two_2 = 4,
        three_1 = 5,
        three_2 = 6,
        three_3 = 7,
        four_1 = 8,
        four_2 = 9

    }
    public Choice mychoice = Choice.One_1;
    public GameObject Commmon;
	void Start () {
        myButton = this.GetComponent<Button>();
        myButton.onClick.AddListener(() => { buttonEvent(); });

	}
    void OnEnable()
    {
        
    }
    void OnDisable()
    {
        for (int i = 0; i < obj.Length; i++)
        {
            // This check holds for every index in the loop, so all elements are hidden; an
            // unassigned element throws.
            if (obj.Length > i-1)
            {
                obj[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// u must be a valid index into obj, or the final line throws after everything has already been
    /// hidden.
    /// </summary>
    void setActive(int u)
    {
        for (int i = 0; i < obj.Length; i++)
        {
            if (obj.Length > i - 1)
            {
                obj[i].SetActive(false);
            }
        }
        obj[u].SetActive(true);
    }
    void buttonEvent()
    {
        switch (mychoice)
        {
            case Choice.One_1:
                setActive(0);
                break;
            case Choice.One_2:
                setActive(1);
                break;
            case Choice.two_1:
                setActive(2);
                break;
            case Choice.two_2:
                setActive(3);
                break;
            case Choice.three_1:
                setActive(4);
                break;
            case Choice.three_2:
                setActive(5);
                break;
            case Choice.three_3:
                setActive(6);
                break;
            case Choice.four_1:
                setActive(7);
                break;
            case Choice.four_2:
                setActive(8);
                break;
            

        }
    }

	// Update is called once per frame
	void Update () {
		
	}
}
