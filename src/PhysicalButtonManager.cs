using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 物理互动按钮管理器
/// </summary>
public class PhysicalButtonManager : MonoBehaviour {
  // 所有对象集合
  List<string> allBtnName = new List<string>();

  // 按钮点击执行事件
  public event System.Action<GameObject> toDo;

  /// <summary>
  /// 添加按钮
  /// </summary>
  public void AddBtn(List<GameObject> allBtn) {
    foreach (GameObject btn in allBtn) {
      AddBtn(btn);
    }
  }

  public void AddBtn(GameObject[] allBtn) {
    foreach (GameObject btn in allBtn) {
      AddBtn(btn);
    }
  }

  public void AddBtn(GameObject btn) {
    // A name that was seen before is logged and ignored, so a second object with the same name
    // never gets a ButtonItem.
    if (allBtnName.Contains(btn.name)) {
      Debug.Log("有重名按钮" + btn.name);
      return;
    }
    allBtnName.Add(btn.name);
    // An object that already has a ButtonItem keeps it, and keeps its existing parent.
    if (btn.GetComponent<ButtonItem>() == null) {
      btn.gameObject.AddComponent<ButtonItem>();
      btn.GetComponent<ButtonItem>().parent = this;
    }
  }

  /// <summary>
  /// 按钮对象
  /// </summary>
  private class ButtonItem : MonoBehaviour
  {
    public PhysicalButtonManager parent;

    Button btn;

    /// <summary>
    /// Looks for the Button on this object first, then in its children; if neither has one, clicks
    /// are never forwarded.
    /// </summary>
    void Start() {
      btn = GetComponent<Button>();
      if (btn == null) {
        btn = GetComponentInChildren<Button>();
      }

      if (btn != null) {
        btn.onClick.AddListener(() => {
          // With no subscriber the event is null, so the click is dropped.
          if (parent.toDo != null) {
            parent.toDo(gameObject);
          }
        });
      }
    }
  }
}
