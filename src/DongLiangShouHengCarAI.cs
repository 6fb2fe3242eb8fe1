/*
 * Moves this cart along its local x axis each frame and, on collisions between carts named Che1
 * and Che2, plays a spring-squeeze exchange while a TextMesh shows the speed. AddFourceToCar
 * stores a force in a static field shared by every instance and sets RunForword, and Update then
 * shifts the cart by that amount every frame. A collision is handled only while m_CtrlCanCollosion
 * is set. Handling clears the flag and each outcome sets it again. A contact between the carts
 * starts the CarDo coroutine, which moves the cart 0.75 units from where it was and passes the
 * distance to a callback that updates the speed text and the spring scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DongLiangShouHengCarAI : MonoBehaviour
{

    private GameObject m_Car;
    private GameObject m_TanHuan;
    private Animator m_TanHuangAni;
    /// <summary>
    /// Static, so both carts read and write the same force. It is the x step per frame in local
    /// units, and ShowSuDuText displays it multiplied by 100.
    /// </summary>
    private static float m_Force = 0;
    /// <summary>
    /// Only UpDateState reads this state. CarEmpty and Stop leave the position alone, RunForword
    /// adds m_Force to x each frame, and RunBack subtracts it.
    /// </summary>
    private enum CarState
    {
        CarEmpty,
        RunForword,
        RunBack,
        Stop
    }

    public static float GetForce()
    {
        return m_Force;
    }

    private void SetCarState(CarState m_State)
    {
        m_CarState = m_State;
    }

    private CarState GetCarState()
    {
        return m_CarState;
    }

    /// <summary>
    /// The force is stored for all instances and the state switches to RunForword, so the next
    /// Update moves this cart by _Force along +x.
    /// </summary>
    public void AddFourceToCar(float _Force)
    {
        m_Force = _Force;
        SetCarState(CarState.RunForword);
    }

    //给小车正向的力，让小车向前跑
    void CarForworld(float m_Force)
    {
        // The step is applied once per Update call with no Time.deltaTime factor, so the distance
        // covered per second follows the frame rate.
        m_Car.transform.localPosition = new Vector3(m_Car.transform.localPosition.x + m_Force, m_Car.transform.localPosition.y, m_Car.transform.localPosition.z);
    }
    //给小车负向的力，让小车向后走
    void CarBack(float m_Force)
    {
        m_Car.transform.localPosition = new Vector3(m_Car.transform.localPosition.x - m_Force, m_Car.transform.localPosition.y, m_Car.transform.localPosition.z);
    }

    private void TanHuanAni()
    {
        // Switching to New State and evaluating with Update(0) lets the following Play start
        // TanHuang from its first frame, even if it was already playing.
        m_TanHuangAni.Play("New State");
        m_TanHuangAni.Update(0);
        m_TanHuangAni.Play("TanHuang");
    }

    //使碰撞可以产生
    public void SetCanCollosion()
    {
        m_CtrlCanCollosion = true;
    }

    /// <summary>
    /// Gate for CarOnCollisionDo. It is cleared when a collision is handled and set again by
    /// SetCanCollosion, so any contacts in between are ignored.
    /// </summary>
    bool m_CtrlCanCollosion = true;

    void OnCollisionEnter(Collision obj)
    {
        CarOnCollisionDo(obj.gameObject);
    }

    public void CarOnCollisionDo(GameObject obj)
    {
        // Only carts named Che1 or Che2 react. For any other name the flag is left as it is and
        // the collision is dropped.
        switch (m_Car.name)
        {
            case "Che1":
                if (m_CtrlCanCollosion == true)
                {
                    m_CtrlCanCollosion = false;
                    Che1Collision(obj.gameObject);
                }
                break;
            case "Che2":
                if (m_CtrlCanCollosion == true)
                {
                    m_CtrlCanCollosion = false;
                    Che2Collision(obj.gameObject);
                }
                break;
            default:
                break;
        }
    }

    #region 车1碰撞部分

    /// <summary>
    /// Hitting TangHuang sends the cart forward again and starts the text slowdown effect. Any
    /// object other than TangHuang or Che2 just re-arms collisions.
    /// </summary>
    private void Che1Collision(GameObject _Obj)
    {
        switch (_Obj.gameObject.name)
        {
            case "TangHuang":
                SetCarState(CarState.RunForword);
                SetCanShow();
                SetCanCollosion();
                break;
            case "Che2":
                SetCarState(CarState.Stop);
                // Alternates on each contact with Che2. The first contact (true) pushes this cart
                // 0.75 along +x while slowing down. The next (false) brings it back along -x while
                // speeding up, then switches to RunBack.
                m_IsStop1 = !m_IsStop1;
                TanHuanAni();
                if (m_IsStop1)
                    CarStopDo(m_Force, true,
                        m =>
                        {
                            // Speed falls linearly with distance: m = 0 shows the full force, m =
                            // 0.375 shows half, and m = 0.75 shows zero.
                            ShowSuDuText((0.75f - m) / 0.75f * m_Force);
                            Che1TanhuangCtr(m);
                            // CarDo clamps the last distance to exactly 0.75, so this branch runs
                            // once, on the final step.
                            if (m >= 0.75f)
                            {
                                SetCanCollosion();
                                StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1.0f,
                                    () =>
                                    {
                                        // After the helper's 1.0 wait, this object's box collider
                                        // is resized to width 0.8.
                                        Che1BoxChange(0.8f);
                                    }));
                            }
                        }
                    , false);
                else CarStopDo(m_Force, false,
                    m =>
                    {
                        // Mirror of the case above: the shown speed rises from 0 at m = 0 to the
                        // full force at m = 0.75.
                        ShowSuDuText(m / 0.75f * m_Force);
                        Che1TanhuangCtr(m);
                        if (m >= 0.75f)
                        {
                            SetCarState(CarState.RunBack);
                            SetCanCollosion();
                        }
                    }, true);
                break;
            default:
                // Contacts with anything else re-arm the gate at once.
                SetCanCollosion();
                break;
        }
    }

    private void Che2Collision(GameObject _Obj)
    {
        switch (_Obj.gameObject.name)
        {
            // Reaching CubQian turns this cart back with the spring animation and starts the same
            // text slowdown effect that Che1 uses at TangHuang.
            case "CubQian":
                TanHuanAni();
                SetCarState(CarState.RunBack);
                SetCanShow();
                SetCanCollosion();
                break;
            case "Che1":
                SetCarState(CarState.Stop);
                // Che2 uses the opposite order from Che1. Its first contact moves it along +x
                // while speeding up and then runs forward. The second moves it along -x while
                // slowing down and resizes the collider after a wait.
                m_IsStop2 = !m_IsStop2;
                if (m_IsStop2)
                    CarStopDo(m_Force, true,
                        m =>
                        {
                            ShowSuDuText(m / 0.75f * m_Force);
                            if (m >= 0.75f)
                            {
                                SetCarState(CarState.RunForword);
                                SetCanCollosion();
                            }
                        }
                    , true);
                else CarStopDo(m_Force, false,
                    m =>
                    {
                        ShowSuDuText((0.75f - m) / 0.75f * m_Force);
                        if (m >= 0.75f)
                        {
                            SetCanCollosion();
                            StartCoroutine(IEnumeratorHelper.WaitForDoSomeThing(1.0f,
                                () =>
                                {
                                    Che1BoxChange(0.8f);
                                }));
                        }
                    }, false);
                break;
            default:
                SetCanCollosion();
                break;
        }
    }

    void Che1BoxChange(float _X)
    {
        // Only x is a parameter. The y 0.3 and z 0.35 values are written as fixed values and
        // replace the collider's current ones.
        gameObject.GetComponent<BoxCollider>().size = new Vector3(_X, 0.3f, 0.35f);
    }

    void CarStopDo(float _Force, bool _Is, System.Action<float> _Do, bool _JiaSu)
    {
        StartCoroutine(CarDo(_Force, 0.75f, _Is, m => { _Do(m); }, _JiaSu));
    }

    /// <summary>
    /// Moves the cart _Distance units from its starting x in three equal thirds and calls _Do with
    /// the distance covered after each frame. _Back true moves toward +x and false toward -x. With
    /// _JiaSu true the per-frame steps are _Force/3, _Force/2 and 3/4 of _Force (speeding up). With
    /// false they are 3/4, 1/2 and 1/3 (slowing down). The first step is always the full _Force.
    /// </summary>
    IEnumerator CarDo(float _Force, float _Distance, bool _Back, System.Action<float> _Do, bool _JiaSu)
    {
        float tempForce = _Force;
        float tempDistance = 0f;
        // Captured once, so each frame sets an absolute offset from the starting x instead of
        // adding to the current position.
        float tempPositionX = m_Car.transform.localPosition.x;
        while (true)
        {
            // Example with _Force 0.03 and _JiaSu false: the first step reaches 0.03 and the
            // first-third rule sets 0.0225. Past 0.25 the step becomes 0.015, and past 0.5 it
            // becomes 0.01, until the total reaches 0.75.
            tempDistance += tempForce;
            yield return null;
            // A force of zero leaves the distance at 0, so no branch changes anything and the loop
            // only ends when SetCarStop stops all coroutines.
            if (tempDistance > 0.0f && tempDistance < _Distance / 3.0f)
            {
                if (_JiaSu)
                    tempForce = _Force / 3.0f;
                else
                    tempForce = _Force / 4.0f * 3.0f;
            }
            else if (tempDistance >= _Distance / 3.0f && tempDistance < _Distance / 3.0f * 2.0f)
            {
                tempForce = _Force / 2.0f;
            }
            else if (tempDistance >= _Distance / 3.0f * 2.0f && tempDistance < _Distance)
            {
                if (_JiaSu)
                    tempForce = _Force / 4.0f * 3.0f;
                else
                    tempForce = _Force / 3.0f;
            }
            else if (tempDistance >= _Distance)
            {
                // Overshoot is clamped, so the callback and the final position both see exactly
                // _Distance.
                tempDistance = _Distance;
            }
            _Do(tempDistance);
            if (_Back)
            {
                m_Car.transform.localPosition = new Vector3(tempPositionX + tempDistance, m_Car.transform.localPosition.y, m_Car.transform.localPosition.z);
            }
            else
            {
                m_Car.transform.localPosition = new Vector3(tempPositionX - tempDistance, m_Car.transform.localPosition.y, m_Car.transform.localPosition.z);
            }
            if (tempDistance >= _Distance)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Scales the TanHuang child along z from the distance, and only on the object named Che1. From
    /// 0 to 0.25 it squeezes from 1 to 0.5 (1 - 2d). Between 0.25 and 0.5 it stays at 0.5. Above
    /// 0.5 up to 0.75 it stretches back from 0.5 to 1 (0.25 + (d - 0.375) * 2).
    /// </summary>
    void Che1TanhuangCtr(float _Disance)
    {
        if (this.gameObject.name.Equals("Che1"))
        {
            if (_Disance >= 0 && _Disance <= 0.25f)
            {
                m_TanHuan.transform.localScale = new Vector3(1, 1, 1 - 2 * _Disance);
            }
            else if (_Disance > 0.5f && _Disance <= 0.75f)
            {
                m_TanHuan.transform.localScale = new Vector3(1, 1, 0.25f + (_Disance - 0.375f) * 2);
            }

        }
    }


    #endregion

    #region 设定小车的自结束状态
    /// <summary>
    /// Full reset: stops motion, zeroes the text and the shared force, and puts the cart back at
    /// its start position. It also clears both toggles, so the next cart contact begins with the
    /// first step again, and ends every running coroutine, including CarDo, ShowText and pending
    /// waits.
    /// </summary>
    public void SetCarStop()
    {
        SetCarState(CarState.CarEmpty);
        ShowSuDuText(0f);
        InitCar();
        m_IsStop1 = false;
        m_IsStop2 = false;
        m_Force = 0f;
        StopAllCoroutines();
    }
    #endregion

    #region 文字的速度显示问题
    public void ShowSuDuText(float _Sudu)
    {
        // Shows the force times 100 with two decimals, for example 0.0123 becomes 1.23m/s.
        string m_TextStr = (_Sudu * 100.00f).ToString("0.00");
        m_CarSuDu.text = string.Format("{0}m/s", m_TextStr);
    }

    void SetCanShow()
    {
        // Mode 1 makes ShowText count down. While the mode is not 0, UpDateState leaves the text
        // to the coroutine.
        m_IsShowTextOnce = 1;
        StartCoroutine(ShowText(m_Force, 0.001f));
    }

    /// <summary>
    /// Text effect driven by m_IsShowTextOnce. Mode 1 lowers the shown value by _FuDu per frame
    /// until 0. Mode 2 raises it by _FuDu until m_Force, then mode 0 ends the coroutine and hands
    /// the text back to UpDateState. With m_Force 0.02 and a step of 0.001, that is about 20 frames
    /// down and 20 up.
    /// </summary>
    IEnumerator ShowText(float _Sudu, float _FuDu)
    {
        while (true)
        {
            if (m_IsShowTextOnce == 0)
            {
                yield break;
            }
            if (m_IsShowTextOnce == 1)
            {
                if (_Sudu > 0.0f)
                {
                    // Yielding an integer waits a single frame, like yield return null.
                    yield return 30;
                    _Sudu -= _FuDu;
                    if (_Sudu <= 0.0f)
                    {
                        _Sudu = 0.0f;
                        ShowSuDuText(_Sudu);
                    }
                    ShowSuDuText(_Sudu);
                }
                else
                {
                    m_IsShowTextOnce = 2;
                }
            }

            if (m_IsShowTextOnce == 2)
            {
                yield return 30;
                _Sudu += _FuDu;
                // Compares with the current shared force, so a force set in the meantime changes
                // the target.
                if (_Sudu >= m_Force)
                {
                    _Sudu = m_Force;
                    ShowSuDuText(_Sudu);
                    m_IsShowTextOnce = 0;
                    break;
                }
                ShowSuDuText(_Sudu);
            }
        }
    }


    #endregion

    #region 初始化小车位置
    public void InitCar()
    {
        m_Car.transform.localPosition = new Vector3(m_BaseTransform.transform.localPosition.x, m_BaseTransform.transform.localPosition.y, m_BaseTransform.transform.localPosition.z);
    }
    #endregion

    private GameObject m_BaseTransform;

    void Start()
    {
        m_Car = this.gameObject;
        m_TanHuan = m_Car.gameObject.transform.Find("TanHuang").gameObject;
        m_TanHuangAni = m_TanHuan.GetComponent<Animator>();
        m_CarState = CarState.CarEmpty;
        m_CarSuDu = gameObject.transform.Find("Cube/SuduText").gameObject.GetComponent<TextMesh>();
        // An extra empty object created at start, used only to hold the cart's initial local
        // position for InitCar.
        m_BaseTransform = new GameObject();
        m_BaseTransform.transform.localPosition = gameObject.transform.localPosition;
    }

    bool m_IsStop1;
    bool m_IsStop2;

    private TextMesh m_CarSuDu;

    CarState m_CarState;

    #region 逻辑更新
    private void UpDateState()
    {
        switch (GetCarState())
        {
            case CarState.CarEmpty:
                break;
            case CarState.RunForword:
                // The steady force is written to the text only while no ShowText effect is running
                // (mode 0).
                if (m_IsShowTextOnce.Equals(0))
                {
                    ShowSuDuText(m_Force);
                }
                CarForworld(m_Force);
                break;
            case CarState.RunBack:
                if (m_IsShowTextOnce.Equals(0))
                {
                    ShowSuDuText(m_Force);
                }
                CarBack(m_Force);
                break;
            case CarState.Stop:
                if (m_IsShowTextOnce.Equals(0))
                {
                    ShowSuDuText(0f);
                }
                break;
            default:
                break;
        }
    }
    #endregion

    void Update()
    {
        UpDateState();
    }


    private int m_IsShowTextOnce = 0;

}
