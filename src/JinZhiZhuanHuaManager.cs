/*
 * ZhuHua clears the shared buffers, then hands the string to one converter chosen by the source
 * and target bases. Most converters parse with System.Convert into a 32-bit int and print it in
 * the target base; decimal input goes through QiangZhiZhuanHuaHelper first. Decimal to binary is
 * built by hand in the static lists m_ZhengShu and m_XiaoShu, so two conversions must not run at
 * the same time. A pair with equal bases returns an empty string.
 */
using System.Collections.Generic;
using UnityEngine;
using WXLLibs;

/// <summary>
/// Static helper for converting number strings between bases 2, 8, 10 and 16. Only decimal to
/// binary keeps a fraction; the other pairs convert whole numbers.
/// </summary>
public class JinZhiZhuanHuaManager {

    /// <summary>
    /// A value outside 1 to 4 falls to the last branch, which logs an error and returns an empty
    /// string.
    /// </summary>
    public enum JinZhiLeiXing
    {
        ErJinZhi =1,
        BaJinZhi = 2,
        ShiJinZhi =3,
        ShiLiuJinZhi = 4,
    }
    private static List<int> m_ZhengShu = new List<int>();
    private static List<double> m_XiaoShu = new List<double>();

    static void Init()
    {
        m_ZhengShu.Clear();
        m_XiaoShu.Clear();
    }
    public static string ZhuHua(JinZhiLeiXing m_StartType,JinZhiLeiXing m_EndTemp,string m_Data)
    {
        // Must come first, because the decimal-to-binary path appends to the lists and reads them
        // from index 0.
        Init();
        string Data = string.Empty;
        if (m_StartType == JinZhiLeiXing.ErJinZhi)
        {
            switch (m_EndTemp)
            {
                case JinZhiLeiXing.BaJinZhi:
                    Data =  ErJinZhiZhuangBaJinZhi(m_Data);
                    break;
                case JinZhiLeiXing.ShiJinZhi:
                    Data = ErJinZhiZhuangShiJinZhi(m_Data);
                    break;
                case JinZhiLeiXing.ShiLiuJinZhi:
                    Data = ErJinZhiZhuangShiLiuJinZhi(m_Data);
                    break;
            }
        }else if (m_StartType == JinZhiLeiXing.BaJinZhi)
        {
            switch (m_EndTemp)
            {
                case JinZhiLeiXing.ErJinZhi:
                    Data = BaJinZhiZhuangErJinZhi(m_Data);
                    break;
                case JinZhiLeiXing.ShiJinZhi:
                    Data = BaJinZhiZhuangShiJinZhi(m_Data);
                    break;
                case JinZhiLeiXing.ShiLiuJinZhi:
                    Data = BaJinZhiZhuangShiLiuJinZhi(m_Data);
                    break;
            }
        }else if (m_StartType == JinZhiLeiXing.ShiJinZhi)
        {
            switch (m_EndTemp)
            {
                case JinZhiLeiXing.ErJinZhi:
                    Data = ShiJinZhiZhuangErJinZhi(m_Data);
                    break;
                case JinZhiLeiXing.BaJinZhi:
                    Data = ShiJinZhiZhuangBaJinZhi(m_Data);
                    break;
                case JinZhiLeiXing.ShiLiuJinZhi:
                    Data = ShiJinZhiZhuangShiLiuJinZhi(m_Data);
                    break;
            }
        }else if (m_StartType == JinZhiLeiXing.ShiLiuJinZhi)
        {
            switch (m_EndTemp)
            {
                case JinZhiLeiXing.ErJinZhi:
                    Data = ShiLiuJinZhiZhuangErJinZhi(m_Data);
                    break;
                case JinZhiLeiXing.BaJinZhi:
                    Data = ShiLiuJinZhiZhuangBaJinZhi(m_Data);
                    break;
                case JinZhiLeiXing.ShiJinZhi:
                    Data = ShiLiuJinZhiZhuangShiJinZhi(m_Data);
                    break;
            }
        }
        else
        {
            Debuger.Log("进制转化发生错误", Application.loadedLevelName, null, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
        }

        return Data;
    }

    static string ErJinZhiZhuangBaJinZhi(string m_Data)
    {
        // Base 2, 8 and 16 input is read as a 32-bit two's-complement value: bad digits throw
        // FormatException, values past 32 bits throw OverflowException, and thirty-two binary ones
        // read as -1.
        return System.Convert.ToString(System.Convert.ToInt32(m_Data, 2), 8);
    }
    static string ErJinZhiZhuangShiJinZhi(string m_Data)
    {
        return System.Convert.ToInt32(m_Data, 2).ToString();
    }
    static string ErJinZhiZhuangShiLiuJinZhi(string m_Data)
    {
        // Hex letters come out in upper case, e.g. 255 gives FF.
        return System.Convert.ToString(System.Convert.ToInt32(m_Data, 2), 16).ToUpper();
    }
    static string BaJinZhiZhuangErJinZhi(string m_Data)
    {
        return System.Convert.ToString(System.Convert.ToInt32(m_Data, 8), 2);
    }
    static string BaJinZhiZhuangShiJinZhi(string m_Data)
    {
        return System.Convert.ToInt32(m_Data, 8).ToString();
    }
    static string BaJinZhiZhuangShiLiuJinZhi(string m_Data)
    {
        return System.Convert.ToString(System.Convert.ToInt32(m_Data, 8), 16).ToUpper();
    }

    static string ShiJinZhiZhuangErJinZhi(string m_Data)
    {
        int HaveNum = 0;
        string kjfsdlkj = string.Empty;
        // Halving collects remainders least significant first, so 6 gives 0, 1, 1. An integer part
        // of 0 or below adds nothing, leaving nothing before the point.
        for (int m_Num = QiangZhiZhuanHuaHelper.GetInt(m_Data) ; m_Num > 0; m_Num = (int)m_Num/2)
        {
            HaveNum++;
            m_ZhengShu.Add(m_Num % 2);
        }
        for (int hjg=0;hjg< HaveNum; hjg++)
        {
            // Reads the remainders from the end, so 6 becomes 110.
            kjfsdlkj += m_ZhengShu[HaveNum - (hjg + 1)].ToString();
        }

        Debuger.Log(kjfsdlkj);

        int HaveNum2 = 0;
        string kjfsdlkj2 = string.Empty;
        double dfd = QiangZhiZhuanHuaHelper.GetPointInt(m_Data, 3);
        // Doubling moves each fraction bit in front of the point: 0.625 gives 1.25 → 1, then 0.5 →
        // 0, then 1.0 → 1, ending at 0 as .101. A double's fraction runs out of bits, so the loop
        // ends, but 0.1 yields several dozen digits.
        while (dfd > 0)
        {
            HaveNum2++;
            dfd *= 2;
            if (dfd >= 1)
            {
                m_XiaoShu.Add(1);
                dfd -= 1;
            }
            else
            {
                m_XiaoShu.Add(0);
            }
        }
        for (int hjg = 0; hjg < HaveNum2; hjg++)
        {
            kjfsdlkj2 += m_XiaoShu[hjg].ToString();
        }
        // The point is added only when the fraction produced digits.
        if (HaveNum2 > 0)
        {
            kjfsdlkj += "." + kjfsdlkj2;
        }
        Debuger.Log(kjfsdlkj);
        return kjfsdlkj;
    }
    static string ShiJinZhiZhuangBaJinZhi(string m_Data)
    {
        // Only the integer from GetInt is converted, so any fraction is not carried over.
        return System.Convert.ToString(QiangZhiZhuanHuaHelper.GetInt(m_Data), 8);
    }
    static string ShiJinZhiZhuangShiLiuJinZhi(string m_Data)
    {
        return System.Convert.ToString(QiangZhiZhuanHuaHelper.GetInt(m_Data), 16).ToUpper();
    }

    static string ShiLiuJinZhiZhuangErJinZhi(string m_Data)
    {
        return System.Convert.ToString(System.Convert.ToInt32(m_Data, 16), 2);
    }
    static string ShiLiuJinZhiZhuangBaJinZhi(string m_Data)
    {
        return System.Convert.ToString(System.Convert.ToInt32(m_Data, 16), 8);
    }
    static string ShiLiuJinZhiZhuangShiJinZhi(string m_Data)
    {
        return System.Convert.ToInt32(m_Data, 16).ToString();
    }

}
