/*
 * Holds private scene name and code strings: the main scene name, plus codes grouped under their
 * comments.
 */
using UnityEngine;

public class SceneData
    {
        private string m_MainScene = "MainScene";

        // 花体几何
        private string HuaBanJiHe = "BYMD";

    private string CaiJing = "BYCJ";


        //大学物理第三版
        private string DaXueWuLiDiSanBan = "BYWL";
        private string DaXueWuLi_Shang = "BY4162";
        private string DaXueWuLi_Xia = "BY4163";
}
