/*
 * Maps an int to active state: 0 hides the GameObject, 1 shows it, and other values do nothing.
 */
using UnityEngine;

public class SetActiveHelper : MonoBehaviour
{
    public void SetActive(int index)
    {
        if (index == 0)
        {
            base.gameObject.SetActive(false);
        }
        else if (index == 1)
        {
            base.gameObject.SetActive(true);

        }
    }

    
}
