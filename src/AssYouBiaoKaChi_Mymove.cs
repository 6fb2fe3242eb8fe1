/*
 * Keeps this object resting on a ground collider under the pointer while it is dragged, lifted by
 * a fixed height. Awake finds the camera and the ground by scene object name, and each drag
 * callback casts a ray from the pointer onto that ground.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class AssYouBiaoKaChi_Mymove : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public Camera myCam;
    public Collider groundCollider;
    public GameObject CoinAni;
    /// <summary>
    /// Added to the hit point's height rather than used as a rate: a hit at y = 0 puts the object
    /// at y = 0.5.
    /// </summary>
    public float speed = 0.5f;

    void Awake()
    {
        // Overwrites any Inspector assignment, so the scene needs objects with these names.
        myCam = GameObject.Find("CameraOBJ").GetComponent<Camera>();
        groundCollider = GameObject.Find("Plane").GetComponent<Collider>();

    }

    void Start()
    {

    }
    void Update()
    {
    }

    public void OnBeginDrag(PointerEventData eventData)
    {   
        RaycastHit hit = new RaycastHit();
        //因为坐标系不同,所以需要将屏幕坐标转化为摄像头坐标系的坐标,True就是说机器人始终在地上跟着你的手指走
        if (groundCollider.Raycast(myCam.ScreenPointToRay(Input.mousePosition), out hit, 9999f))
        {
            transform.position = hit.point + new Vector3(0, speed, 0);
        }
        
    }

    public void OnDrag(PointerEventData eventData)
    {
        RaycastHit hit = new RaycastHit();
        
        //因为坐标系不同,所以需要将屏幕坐标转化为摄像头坐标系的坐标,True就是说机器人始终在地上跟着你的手指走
        if (groundCollider.Raycast(myCam.ScreenPointToRay(Input.mousePosition), out hit, 9999f))
        {
            transform.position = hit.point + new Vector3(0, speed, 0);
        }
        
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        RaycastHit hit = new RaycastHit();
        //因为坐标系不同,所以需要将屏幕坐标转化为摄像头坐标系的坐标,True就是说机器人始终在地上跟着你的手指走
        if (groundCollider.Raycast(myCam.ScreenPointToRay(Input.mousePosition),out hit, 9999f))
        {
            transform.position = hit.point + new Vector3(0, speed, 0);
        }

    }
}
