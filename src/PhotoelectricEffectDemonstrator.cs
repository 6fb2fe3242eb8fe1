using UnityEngine;
using UnityEngine.UI;

public class PhotoelectricEffectDemonstrator : MonoBehaviour {

    private Animator GQ_PHX_Ani;
	// Use this for initialization
	void Start ()
    {
        Init();
	}

    void Init()
    {
        GQ_PHX_Ani = GetComponent<Animator>();
    }

	// Update is called once per frame
	void Update ()
    {
		
	}

    /// <summary>
    /// 光紫外线按钮
    /// </summary>
    void Ultraviolet_Light_On()
    {
        // Ultraviolet uses layer 1 and white light uses layer 2. Nothing here lowers either
        // weight, so after both calls both layers stay at full weight.
        GQ_PHX_Ani.SetBool("Ultraviolet_Light_IsOn", true);
        GQ_PHX_Ani.SetLayerWeight(1, 1);
    }

    /// <summary>
    /// 光白光按钮
    /// </summary>
    void White_Light_On()
    {
        GQ_PHX_Ani.SetBool("White_Light_IsOn", true);
        GQ_PHX_Ani.SetLayerWeight(2, 1);
    }
}
