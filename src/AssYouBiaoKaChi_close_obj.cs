/*
 * Lets a UI event hide the object this component sits on.
 */
using UnityEngine;

public class AssYouBiaoKaChi_close_obj : MonoBehaviour
{

    public void close_game_object()
    {
        gameObject.SetActive(false);
    }
}
