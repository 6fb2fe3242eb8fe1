/*
 * Saves Obj's starting pose in Start and restores it in ResetPos, which runs when called directly
 * or on a pointer click while isClick is set. isLocalPos picks local or world space, and
 * isCanField also restores Mcam's field of view.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class AssDianGongDianZi_AddCompomentReset : MonoBehaviour, IPointerClickHandler {
    public GameObject Obj;
	public Camera Mcam;
    Vector3 pos;
    Quaternion Qua;
    public float view = 60f;
    public bool isClick;
    public bool isLocalPos;
	public bool isCanField;
    void Start () {
        // ResetPos checks isLocalPos again, so changing it after Start writes saved local values
        // into world space, or the reverse.
        if (isLocalPos)
        {
            pos = Obj.transform.localPosition;
            Qua = Obj.transform.localRotation;
        }
        else
        {
            pos = Obj.transform.position;
            Qua = Obj.transform.rotation;
        }
    }
    public void ResetPos()
    {
        if (isLocalPos)
        {
            Obj.transform.localPosition = pos;
            Obj.transform.localRotation = Qua;
        }
        else
        {
            Obj.transform.position = pos;
            Obj.transform.rotation = Qua;
        }
		if (isCanField)
		{
			if(Mcam!=null)
			{
				Mcam.fieldOfView = view;
				print (view);
			}

		}
    }
	void Update () {
	}

    public void OnPointerClick(PointerEventData eventData)
    {
            if (isClick)
            {
				ResetPos();                
            }  
    }

}
