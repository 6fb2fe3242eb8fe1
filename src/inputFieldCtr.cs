/*
 * Singleton that checks the two input fields every frame. It sets mybool only when both hold
 * numbers below 32768, and other scripts read the flag through inputFieldCtr.instance.
 */
using Develop;
using System;
using UnityEngine;
using UnityEngine.UI;

public class inputFieldCtr : MonoSingleton<inputFieldCtr>
{

    [HideInInspector]
    public bool mybool;
    private Text inputone;
    private Text inputtwo;
    // Use this for initialization
    void Start()
    {
        mybool = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The Texts are looked up again on every frame rather than cached. Each is the first Text
        // found under the Field1 or Field2 object.
        inputone = TransformHelper.FindChild(transform, "Field1").GetComponentInChildren<Text>();
        inputtwo = TransformHelper.FindChild(transform, "Field2").GetComponentInChildren<Text>();
        isNumOverStep();
    }

    private void isNumOverStep()
    {
        try
        {
            // Both fields must be non-empty and parse below 32768. For example, "40000" makes the
            // flag false, while "-3" passes. Text that is not a number throws, so the catch below
            // leaves mybool at its previous value.
            if (inputone.text != string.Empty && Convert.ToInt32(inputone.text) < 32768 && inputtwo.text != string.Empty && Convert.ToInt32(inputtwo.text) < 32768)
            {
                mybool = true;
            }
            else
            {
                mybool = false;
            }
        }
        catch (Exception)
        {

        }
    }
}
