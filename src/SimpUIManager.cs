/*
 * Keeps one lazily created registry of named SimpUIBase panels and tracks which one is running.
 * AddPanel registers panels hidden. OpenPanel shows a target, calls its OnEnter and the old
 * panel's OnExit, and records the old panel as its last panel so Back can step back through that
 * chain. Clean drops the instance, so the next Instance access builds an empty registry.
 */
using UnityEngine;  
using System.Collections.Generic;


public class SimpUIManager  
{

    private SimpUIManager()
    {
        Debug.Log("SimpUIManager初始化");
        // The dictionary must exist before Init runs, because Init clears it.
        panelPathDict = new Dictionary<string, SimpUIBase>();
        Init();
    }

    private static SimpUIManager _instance;
    private SimpUIBase ctrlPanel;
    private SimpUIBase runingPanel;
    // 面板集
    private Dictionary<string, SimpUIBase> panelPathDict;




	public static SimpUIManager Instance  
    {  
        get  
        {  
            if (_instance == null)  
            {  
                _instance = new SimpUIManager();   
            }  
            return _instance;  
        }  
    }

    public static void Clean()
    {
        _instance = null;
    }

    private void Init()
    {
        ctrlPanel = null;
        runingPanel = null;
        panelPathDict.Clear();
    }

    public GameObject GetRuningPanel() {
        // Needs a running panel, such as one registered as "MainPanel" or set by OpenPanel or
        // Back.
        return runingPanel.gameObject;
    }

    /// <summary>
    /// Only looks the name up and does not change the running panel; an unknown name is logged and
    /// gives null.
    /// </summary>
    private SimpUIBase SetRuningPanel(string panel) {
        if (panelPathDict.ContainsKey(panel))
        {
            return panelPathDict[panel];
        }
        else
        {
            Debug.Log("面板" + panel +"不存在");
            return null;
        }
    }

	public void AddPanel(string name, SimpUIBase panelType)
	{
        if (panelType != null) {
            // Dictionary.Add throws if this name is already registered.
            panelPathDict.Add(name, panelType);
            panelType.gameObject.SetActive(false);
            if (name == "MainPanel")
            {
                runingPanel = panelType;
            }
        }
    }

    public void OpenPanel(string panelName, SimpUIBase currentPanel)
    {
        if (SetRuningPanel(panelName) != null) {
            SimpUIBase panel = SetRuningPanel(panelName);
            panel.gameObject.SetActive(true);
            panel.OnEnter();
            currentPanel.OnExit();
            panel.SetLastPanel(currentPanel);

            runingPanel = panel;
            // When a panel opens itself, it stays visible instead of being hidden.
            if (runingPanel != currentPanel) {
                currentPanel.gameObject.SetActive(false);
            }
        }
    }

	public void Back()
	{
        if (runingPanel != null && runingPanel.GetLastPanel() != null) { 
            runingPanel.GetLastPanel().gameObject.SetActive(true);
            runingPanel.OnExit();
            runingPanel.GetLastPanel().OnEnter();

            SimpUIBase previousPanel = runingPanel;
            runingPanel = runingPanel.GetLastPanel();

            // Same check as in OpenPanel: a panel whose last panel is itself is not hidden.
            if (runingPanel != previousPanel) {
                previousPanel.gameObject.SetActive(false);
            }
        }
	}

    public void ShowImage()
    {
    }
}
