/*
 * Fits a fixed-size UI panel into the real screen, or into the parent canvas in the editor, by
 * scaling it evenly, then fills the leftover space with two black bars. Awake locks the screen
 * orientation and stores the panel and the parent Canvas. Start picks the target width and height,
 * scales the panel through GetBiLi, then creates, sizes and places the bars. ScreenRatio compares
 * the target's aspect with the panel's own aspect, and that one answer decides both the scale axis
 * and whether the bars sit left/right or top/bottom.
 */
using UnityEngine;
using UnityEngine.UI;
using WxlDebug;


public class ScreenAdaptation : MonoBehaviour
{
    // 调整显示框
    RectTransform m_AdjustPanel;
    // 添加黑边
    Image[] mAllBlackEdge;
    Canvas canvas;
    /// <summary>
    /// The target area in canvas units, set in Start and read by every sizing step; on devices the
    /// longer screen side always goes into m_Width.
    /// </summary>
    private float m_Hight;
    private float m_Width;
    //自行选择屏幕方向
    public bool isPortrait = false;


    private void Awake()
    {
        Debu.Log(new object[] { "屏幕适配开始" });
     
        //界面运行的时候打印log
        Debu.EnableLog();
        //获得显示窗口
        m_AdjustPanel = GetComponent<RectTransform>();
        // Null when the parent has no Canvas, in which case GetCanvasRatio returns all zeros.
        canvas = transform.parent.GetComponent<Canvas>();
        //调整屏幕的方向
        SetScreenRoation();
        SetHVBi();
      
    }

    void Start()
    {
        // Clips the panel's children to the panel's rect, so content cannot draw over the bars.
        this.gameObject.AddComponent<RectMask2D>();
  
        //初始化显示出来的界面的长宽比
        if (canvas != null)
        {
            //调出界面父物体的长宽比
            GetCanvasRatio();
        }
        //获得当前屏幕的长宽比
        GetScreenRatio();
        //获得显示界面的长宽比
        GetPanelRatio();

        //在编辑器下输出的界面比例应该与父物体的比例相同
        if (Application.isEditor)
        {
            // Each GetCanvasRatio call reads the canvas rect again and logs again.
            m_Width = GetCanvasRatio()[0];
            m_Hight = GetCanvasRatio()[1];

        }
        else
        {
            //默认屏幕长宽比 宽为 m_Width  高为m_Hight
            if (GetScreenRatio()[0] > GetScreenRatio()[1])
            {
                m_Width = GetScreenRatio()[0];
                m_Hight = GetScreenRatio()[1];
            }
            else
            {
                // For example, a 1080x2400 portrait screen gives m_Width 2400 and m_Hight 1080.
                m_Width = GetScreenRatio()[1];
                m_Hight = GetScreenRatio()[0];
            }
    
               
        }

        //重新设置显示框的大小
        SetShowPanelSize();
        //创建黑边
        CreateImageBlack();
        //修改黑边大小
        SetBlackImageSize();
        //设置黑边位置
        SetBlcakImagePosition();
    }
    //调整屏幕方向
    private void SetScreenRoation()
    {
        //强制竖版后横版显示
        if (isPortrait)
        {
            Screen.orientation = ScreenOrientation.Portrait;
        }
        //强制横版后竖版显示
        else
        {
            Screen.orientation = ScreenOrientation.LandscapeLeft;
        }
    }


    private void SetHVBi()
    {

    }

    //创建黑边
    private void CreateImageBlack() {
        Debu.Log(new object[] { "建立两个黑边" });
        mAllBlackEdge = new Image[2];
        mAllBlackEdge[0]= SetBlackEdge();
        mAllBlackEdge[1] = SetBlackEdge();
    }

    //设置黑边大小
    private void SetBlackImageSize()
    {
        if (mAllBlackEdge[0] != null && mAllBlackEdge[1] != null)
        {
            RectTransform rect1 = mAllBlackEdge[0].GetComponent<RectTransform>();
            RectTransform rect2 = mAllBlackEdge[1].GetComponent<RectTransform>();
            //大小为显示屏幕大小
            rect1.sizeDelta = new Vector2(m_Width, m_Hight);
            // Each bar is as large as the whole target area, so it covers the gap however wide the
            // gap is.
            rect2.sizeDelta = new Vector2(m_Width, m_Hight);
        }
    }

    //转换屏幕比例
    private bool  ScreenRatio() {
        // True means the target is wider than the panel, so the panel fills the height and the
        // bars go left and right. False, which includes equal aspects, fills the width with bars
        // above and below. For example, 2400x1080 (2.22) against a 1920x1080 panel (1.78) gives
        // true.
        float a = m_Width / m_Hight;
        if (a > GetPanelRatio()[2])
        {
            Debu.Log(new object[] { "屏幕的长宽比", a, "显示窗口的长宽比", GetPanelRatio()[2], "大于 左右黑边" });
            return true;
           

        }
        else
        {
            Debu.Log(new object[] { "屏幕的长宽比", a, "显示窗口的长宽比", GetPanelRatio()[2], "小于 上下黑边" });
            return false;
          
        }
      
    }

    //设置显示面板大小
    private void SetShowPanelSize()
    {
        float u = 0.5f;
        m_AdjustPanel.anchorMax = new Vector2(u, u);
        m_AdjustPanel.anchorMin = new Vector2(u, u);
        // The scale is the same on every axis, so the panel keeps its aspect, and the centre
        // anchors keep it in the middle of the parent.
        m_AdjustPanel.localScale = new Vector3(GetBiLi(), GetBiLi(), GetBiLi());
    }

    //设置黑边位置
    void SetBlcakImagePosition()
    {
        if (mAllBlackEdge[0] != null && mAllBlackEdge[1] != null)
        {

            RectTransform rect1 = mAllBlackEdge[0].GetComponent<RectTransform>();
            RectTransform rect2 = mAllBlackEdge[1].GetComponent<RectTransform>();
            if (ScreenRatio())
            {
                // rect.rect ignores localScale, so m_Hight times the panel aspect is the scaled
                // panel width. A bar centred at x has its inner edge at x - W/2, which is half
                // that width. For example, W 2400, H 1080 and aspect 1.78 give x = 2160 and an
                // inner edge at 960.
                float x = (m_Width + (m_Hight * GetPanelRatio()[2])) / 2;
                rect1.anchoredPosition3D = new Vector3(x,0, 0);
                rect2.anchoredPosition3D = new Vector3(-x, 0, 0);


            }
            else
            {
                // The same rule applied to height. For example, a 1920x1440 target with a
                // 1920x1080 panel gives y = 1260, whose inner edge is 1260 - 720 = 540.
                float y = (m_Hight + (m_Width / GetPanelRatio()[2])) / 2;
                rect1.anchoredPosition3D = new Vector3(0,y, 0);
                rect2.anchoredPosition3D = new Vector3(0,-y, 0);
              
            }
 
        }
        
    }

    //获得比例
    float GetBiLi()
    {
        if (ScreenRatio())
        {
            // Matches the panel's height to the target height. The else branch matches widths
            // instead, and a ratio of exactly 1 reaches the final return, which also gives 1.
            float a = (m_Hight / GetPanelRatio()[1]);
            if (!a.Equals(1.0f))
            {
                Debu.Log(new object[] { "实际屏幕与显示屏幕的比例为 宽比", a });
                return a;
            }               
        }
        else
        {
            float b= (m_Width / GetPanelRatio()[0]);
            if (!b.Equals(1.0f))
            {
                Debu.Log(new object[] { "实际屏幕与显示屏幕的比例为 长比", b });
                return b;
            }  

        }
        Debu.Log(new object[] { "显示屏幕与实际屏幕的比例为1" });
        return 1;
    }

    //定义黑边
    Image SetBlackEdge()
    {
        GameObject go = new GameObject("Black");
        // The bars are parented to the panel's parent, so neither RectMask2D nor the panel's scale
        // affects them.
        go.transform.parent = transform.parent;
        go.SetActive(true);
        Image image = go.AddComponent<Image>();
        image.color = Color.black;
        RectTransform rect = image.GetComponent<RectTransform>();
        // With centre anchors, the later anchoredPosition values are measured from the parent's
        // centre.
        rect.localScale = Vector3.one;
        float u = 0.5f;
        rect.anchorMax= new Vector2(u, u);
        rect.anchorMin= new Vector2(u, u);
        return image;

    }

    //获得屏幕的长宽比
    float[] GetScreenRatio()
    {
        float[] screenRation = new float[3]{0,0,0};
       
        // The pixel count is cast to float before dividing, so the aspect is not truncated.
        float bi = (float)Screen.width / Screen.height;
        screenRation[0] = GetFlot(Screen.width, 3);
        screenRation[1] = GetFlot(Screen.height, 3);
        screenRation[2] = GetFlot(bi, 3);
        Debu.Log(new object[] { "屏幕的长：", screenRation[0], "屏幕的宽：", screenRation[1], "长宽比为：", screenRation[2] });
        return screenRation;
    }

    float[] GetCanvasRatio()
    {
        float[] canvaRation = new float[3] { 0, 0, 0 };
     
        if (canvas!=null)
        {
             RectTransform rect = canvas.GetComponent<RectTransform>();
             float bi = rect.rect.width / rect.rect.height;
             canvaRation[0] = GetFlot(rect.rect.width, 3);
             canvaRation[1] = GetFlot(rect.rect.height, 3);
             canvaRation[2] = GetFlot(bi, 3);
             Debu.Log(new object[] { "Canvas的长：", canvaRation[0], "Canvas的宽：", canvaRation[1], "长宽比为：", canvaRation[2] });
             return canvaRation;
        }
              Debu.Log(new object[] { "Canvas不存在" });
              return canvaRation;
    }

    float[] GetPanelRatio()
    {
        float[] panelRation = new float[3] { 0, 0, 0 };

        RectTransform rect = GetComponent<RectTransform>();
        float bi = rect.rect.width / rect.rect.height;
        panelRation[0] = GetFlot(rect.rect.width,3);
        panelRation[1] = GetFlot(rect.rect.height,3);
        panelRation[2] = GetFlot(bi,3);
        Debu.Log(new object[] { "显示面板的长：", panelRation[0], "显示面板的宽：", panelRation[1], "长宽比为：", panelRation[2] });
        return panelRation;
    }

    /// <summary>
    /// Returns data as it is and ignores count, so every ratio array holds unrounded values.
    /// </summary>
    float GetFlot(float data,int count) {
        return data;
    }

}
