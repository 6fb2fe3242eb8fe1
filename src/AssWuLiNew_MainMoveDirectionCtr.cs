using UnityEngine;



/// <summary>
/// Listens for long presses and only logs them; the camera movement is done in the scene
/// controller.
/// </summary>
public class AssWuLiNew_MainMoveDirectionCtr : MonoBehaviour
{
    public AssWuLiNew_MoveDirectionCtr Left_Ctr;
    public AssWuLiNew_MoveDirectionCtr Right_Ctr;
    // Start is called before the first frame update
    void Start()
    {
        Left_Ctr.LongPress += MoveLeft;
        Right_Ctr.LongPress += MoveRight;
    }

    void MoveRight()
    {
        print("MoveRight");
    }

    void MoveLeft()
    {
        print("MoveLeft");

    }

    // Update is called once per frame
    void Update()
    {

    }
}
