/*
 * Makes a button show one panel out of obj, chosen by mychoice, hiding Commmon and every other
 * entry; enabling the component hides all of obj first.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssXianDaiGongChengTuXue_ButtonCtr : MonoBehaviour
{

    public GameObject[] obj;
    Button myButton;
    public GameObject Commmon;
    public Choice mychoice = Choice.One;
    // Use this for initialization
    void Start()
    {

        // A Button must be on the same object; the click listener is added once in Start.
        myButton = GetComponent<Button>();
        myButton.onClick.AddListener(() =>
        {
            buttonEvent();
        });
    }
    void OnEnable()
    {
        for (int i = 0; i < obj.Length; i++)
        {
            if (obj.Length > i - 1)
            {
                // Starts with every panel hidden each time this component is enabled.
                obj[i].SetActive(false);
            }
        }

    }
    void setActive(int u)
    {
        Commmon.SetActive(false);
        for (int i = 0; i < obj.Length; i++)
        {
            if (obj.Length > i - 1)
            {
                obj[i].SetActive(false);
            }
        }
        // obj needs more than u entries; e.g. touying asks for index 5, so six are required.
        obj[u].SetActive(true);
    }
    void buttonEvent()
    {
        // Maps the six Choice cases to indices 0 to 5; any other value leaves the panels
        // unchanged.
        switch (mychoice)
        {
            case Choice.One:
                setActive(0);
                break;
            case Choice.two:
                setActive(1);
                break;
            case Choice.three:
                setActive(2);
                break;
            case Choice.four:
                setActive(3);
                break;
            case Choice.kongjian:
                setActive(4);
                break;
            case Choice.touying:
                setActive(5);
                break;
            default:
                break;
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
