/*
 * Turns EventSystem pointer callbacks into parameterless events that fire only when the object the
 * pointer entered is named CheckName. Each IPointer handler checks eventData, pointerEnter and its
 * name for null, compares the name, then calls the matching On…Ets method, which invokes its event
 * if anything subscribed. The On…Ets methods are public, so code can raise an event without any
 * pointer input. Start is empty; ini must be called explicitly to set the object states.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class PointerClickHelper : MonoBehaviour,IPointerClickHandler,IPointerDownHandler,IPointerExitHandler,IPointerUpHandler,IPointerEnterHandler {
	public string CheckName;
	public GameObject[] closeObj;
	public GameObject[] openObj;
	
	public event myPointerClickHandle PointerClickEts;
	public event myPointerClickHandle PointerDownEts;
	public event myPointerClickHandle PointerExitEts;
	public event myPointerClickHandle PointerUpEts;
	public event myPointerClickHandle PointerEnterEts;
	
	void Start() {
	}
	/// <summary>
	/// Hides closeObj first and then shows openObj, so an object listed in both ends up active.
	/// </summary>
	public void ini() {
		if(closeObj.Length>0)
		{
			for(int i=0;i<closeObj.Length;i++)
			{
				closeObj[i].SetActive(false);
			}
		}
		
		if(openObj.Length>0)
		{
			for(int i=0;i<openObj.Length;i++)
			{
				openObj[i].SetActive(true);
			}
		}
	}

	public void OnPointerCLickEts()
	{
		if(PointerClickEts != null)
		{
			PointerClickEts();
		}
		print("12");
	}

	public void OnPointerDownEts()
	{
		if(PointerDownEts != null)
		{
			PointerDownEts();
		}
	}
	public void OnPointerExitEts()
	{
		if(PointerExitEts != null)
		{
			PointerExitEts();
		}
	}

	public void OnPointerUpEts()
	{
		if(PointerUpEts != null)
		{
			PointerUpEts();
		}
	}

	public void OnPointerEnterEts()
	{
		if(PointerEnterEts != null)
		{
			PointerEnterEts();
		}
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		// pointerEnter can be a child of this component's object, so only a child or self whose
		// own name is CheckName raises the event; pointer actions on differently named children
		// are ignored.
		if(eventData!=null&&eventData.pointerEnter != null && eventData.pointerEnter.name != null)
		{
			if(eventData.pointerEnter.name == CheckName)
			{
				OnPointerCLickEts();
			}
		}
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		if(eventData != null&&eventData.pointerEnter != null && eventData.pointerEnter.name != null)
		{
			if(eventData.pointerEnter.name == CheckName)
			{
				OnPointerDownEts();
			}
		}
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		if(eventData != null&&eventData.pointerEnter != null && eventData.pointerEnter.name != null)
		{
			if(eventData.pointerEnter.name == CheckName)
			{
				OnPointerExitEts();
			}
		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		if(eventData != null&&eventData.pointerEnter != null && eventData.pointerEnter.name != null)
		{
			if(eventData.pointerEnter.name == CheckName)
			{
				OnPointerUpEts();
			}
		}
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		if(eventData != null&&eventData.pointerEnter != null && eventData.pointerEnter.name != null)
		{
			if(eventData.pointerEnter.name == CheckName)
			{
				OnPointerEnterEts();
			}
		}
	}
}
