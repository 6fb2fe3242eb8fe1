/*
 * Relays Unity collisions with an object whose name equals CollisionName to subscribers through
 * two parameterless events, and at Start activates objsOpen and deactivates objsClose.
 * OnCollisionEnterEts and OnCollisionExitEts are public, so other code, such as a raycast check,
 * can raise the same events directly.
 */
using UnityEngine;
public class CollisionHelper : MonoBehaviour {
	//打开的2
	public GameObject[] objsOpen;
	//关闭的2
	public GameObject[] objsClose;
	//碰撞名称
	public string CollisionName;

	public event CollisionHandle CollisionEnterEts;
	public event CollisionHandle CollisionExitEts;
	
	// Use this for initialization
	void Start() {
		if(objsOpen.Length>0) {
			for(int i=0;i<objsOpen.Length;i++) {
				objsOpen[i].SetActive(true);
			}
		}

		if(objsClose.Length>0) {
			for(int i=0;i<objsClose.Length;i++) {
				objsClose[i].SetActive(false);
			}
        }
    }

    #region 触发使用射线判断碰撞
    /// <summary>
    /// Raises the event only when a handler is subscribed, so calling it with no subscribers does
    /// nothing.
    /// </summary>
    public void OnCollisionEnterEts()
    {
        if (CollisionEnterEts != null)
        {
            CollisionEnterEts();
        }
    }

    public void OnCollisionExitEts()
    {
        if (CollisionExitEts != null)
        {
            CollisionExitEts();
        }
    }
    #endregion
    #region 以碰撞形式使用
    /// <summary>
    /// Logs every contact, but raises the enter event only on an exact, case-sensitive name match
    /// with CollisionName.
    /// </summary>
    public void OnCollisionEnter(Collision collision)
	{
		print("OncollisionEnter");
		print(collision.gameObject.name);
		if(collision.gameObject != null && collision.gameObject.name == CollisionName)
		{
			OnCollisionEnterEts();
		}
	}
	public void OnCollisionExit(Collision collision)
	{
		if(GetComponent<Collider>().gameObject != null && collision.gameObject.name == CollisionName)
		{
			OnCollisionExitEts();
		}
	}
	public void OnCollisionStay(Collision collision)
	{
		if(GetComponent<Collider>().gameObject != null && collision.gameObject.name == CollisionName)
		{
			
		}
	}
    #endregion
}
