/*
 * Toggles a set of key objects when this object is clicked. Each click flips a shared visibility
 * flag, and when the pressed object's trimmed name equals this object's trimmed name, every entry
 * in GQ_PHX_Keys is set active or inactive to match the flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;


    public class CPShowKey : MonoBehaviour, IPointerClickHandler
    {
        public GameObject[] GQ_PHX_Keys;

        private bool GQ_PHX_IsShow;//是否在显示
        private string GQ_PHX_ClickGameObj = string.Empty;//点击的gameobj

        private void SetShowKey(GameObject[] keys)
        {
            foreach (GameObject key in keys)
            {
                key.SetActive(GQ_PHX_IsShow);
            }
        }

        private void Update()
        {
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            GQ_PHX_ClickGameObj = eventData.pointerPress.name.Trim();
            GQ_PHX_IsShow = !GQ_PHX_IsShow;
            if (GQ_PHX_ClickGameObj.Equals(gameObject.name.Trim()))
            {
                SetShowKey(GQ_PHX_Keys);
            }
        }
    }
