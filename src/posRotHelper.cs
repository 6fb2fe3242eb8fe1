/*
 * Reads and writes this GameObject's transform using int flags and separate float components, so
 * callers never handle a Vector3 or Quaternion. Each getter uses world space when isLocal is 0 and
 * local space when it is 1. It rounds one axis to weishu decimal places with Math.Round and
 * returns a double. Any other flag returns 0. The setters build a Vector3 or an Euler rotation
 * from x, y and z and assign it the same way; they do nothing for other flags.
 */
using System;
using UnityEngine;

public class posRotHelper : MonoBehaviour
{
    /// <summary>
    /// weishu must be 0 to 15, or Math.Round throws ArgumentOutOfRangeException. Example:
    /// position.x of 1.23456f with weishu 2 widens to double and rounds to 1.23.
    /// </summary>
    public double GetPositionX(int weishu, int isLocal)
    {
        if (isLocal == 0)
        {
            double x = Math.Round(this.transform.position.x, weishu);
            return x;
        }
        else if (isLocal == 1)
        {
            double x = Math.Round(this.transform.localPosition.x, weishu);
            return x;
        }
        return 0;
    }
    public double GetPositionY(int weishu, int isLocal)
    {
        if (isLocal == 0)
        {
            double y = Math.Round(this.transform.position.y, weishu);
            return y;
        }
        else if (isLocal == 1)
        {
            double y = Math.Round(this.transform.localPosition.y, weishu);
            return y;
        }
        return 0;
    }
    public double GetPositionZ(int weishu, int isLocal)
    {
        if (isLocal == 0)
        {
            double z = Math.Round(this.transform.position.z, weishu);
            return z;
        }
        else if (isLocal == 1)
        {
            double z = Math.Round(this.transform.localPosition.z, weishu);
            return z;
        }
        return 0;
    }
    /// <summary>
    /// eulerAngles reports degrees from 0 to 360, so an x of -10 passed to SetRotation reads back
    /// here as about 350.
    /// </summary>
    public double GetRotationX(int weishu, int isLocal)
    {
        if (isLocal == 0)
        {
            double x = Math.Round(this.transform.rotation.eulerAngles.x, weishu);
            return x;
        }
        else if (isLocal == 1)
        {
            double x = Math.Round(this.transform.localRotation.eulerAngles.x, weishu);
            return x;
        }
        return 0;
    }
    public double GetRotationY(int weishu, int isLocal)
    {
        if (isLocal == 0)
        {
            double y = Math.Round(this.transform.rotation.eulerAngles.y, weishu);
            return y;
        }
        else if (isLocal == 1)
        {
            double y = Math.Round(this.transform.localRotation.eulerAngles.y, weishu);
            return y;
        }
        return 0;
    }
    public double GetRotationZ(int weishu, int isLocal)
    {
        if (isLocal == 0)
        {
            double z = Math.Round(this.transform.rotation.eulerAngles.z, weishu);
            return z;
        }
        else if (isLocal == 1)
        {
            double z = Math.Round(this.transform.localRotation.eulerAngles.z, weishu);
            return z;
        }
        return 0;
    }

    public void SetPostion(int isLocal, float x,float y,float z)
    {
        if (isLocal == 0)
        {
            transform.position = new Vector3(x,y,z);
        }
        if(isLocal == 1)
        {
            transform.localPosition = new Vector3(x,y,z);
        }
    }

    public void SetRotation(int isLocal, float x, float y, float z)
    {
        if (isLocal == 0)
        {
            transform.rotation = Quaternion.Euler(new Vector3(x, y, z));
        }
        if (isLocal == 1)
        {
            transform.localRotation = Quaternion.Euler(new Vector3(x, y, z));
        }
    }

}
