/*
 * Drives an assembly scene through its public members and simulated mouse drags, checking where
 * parts end up, which error windows open and which clip is set. BuildComputer lays eight parts
 * along y = -3 and eight trigger slots along y = 2, both named from the order array. It wires them
 * into the controller, the shuffler and the camera tool, then steps once before hiding the panel.
 * DragTo presses over a part, moves through world points and releases, and the assertions read the
 * state that drop left behind. Each test calls BuildComputer first, since every field is filled
 * there.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Area0AssemblyTests : Area0Test
{
    /// <summary>
    /// Index i ties together part i, its ObjChoice index, the controller field set from parts[i]
    /// and the slot named "DES" plus order[i]; the first test expects drops to be accepted only in
    /// this sequence.
    /// </summary>
    static readonly string[] order = { "Cpu", "FengShan", "NeiCunTiao", "DianYuan", "XianKa", "GuangQu", "GuTaiYinPan", "JiXieYinPan" };
    Camera cam;
    AssDianNaoZuZhuang_MyGameCtr ctr;
    AssDianNaoZuZhuang_ArraySortInRandom shuffle;
    AssDiNaoZuZhuang_CtrlCamera_3DTool turn;
    AssDianNaoZuZhuang_GameCore core;
    GameObject[] parts = new GameObject[8];
    GameObject panel;

    void BuildComputer()
    {
        cam = MainCamera();
        cam.transform.position = new Vector3(0, 0, -10);
        panel = Go(" PanelActive");
        // The AudioSource lets tests read which clip was last assigned: clip2 is expected after an
        // out-of-order drop and clip1 after a drop away from the slot.
        core = Build<AssDianNaoZuZhuang_GameCore>("Directional Light", g => { g.gameObject.AddComponent<AudioSource>(); g.clip1 = Clip("pos"); g.clip2 = Clip("order"); });
        var parent = Go("parent");
        for (int i = 0; i < 8; i++)
        {
            parts[i] = Go(order[i], parent.transform);
            // x = i - 3.5 spaces the parts one unit apart from -3.5 to 3.5, so part 0 starts at
            // (-3.5, -3, 0) and part 6 at (2.5, -3, 0), the positions checked after a rejected
            // drop or a reset.
            parts[i].transform.position = new Vector3(i - 3.5f, -3, 0);
            parts[i].AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
            // Unity raises trigger events only when one of the two colliders has a Rigidbody;
            // making it kinematic keeps the part from falling.
            parts[i].AddComponent<Rigidbody>().isKinematic = true;
            parts[i].AddComponent<AssDianNaoZuZhuang_ObjChoice>().index = i;
        }
        ctr = Build<AssDianNaoZuZhuang_MyGameCtr>("mycomputer", c =>
        {
            c.parent = parent; c.maincam = cam;
            c.cpu = parts[0]; c.FengShan = parts[1]; c.NeiCunTiao = parts[2]; c.DianYuan = parts[3];
            c.XianKa = parts[4]; c.GuangQu = parts[5]; c.GuTaiYinPan = parts[6]; c.JiXieYinPan = parts[7];
            for (int i = 0; i < 8; i++)
            {
                var slot = Go("DES" + order[i], c.transform);
                // Slot position, 1.2 scale and 90-degree yaw are the exact values a correctly
                // placed part is expected to copy.
                slot.transform.position = new Vector3(i - 3.5f, 2, 0);
                slot.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                slot.transform.rotation = Quaternion.Euler(0, 90, 0);
                slot.AddComponent<BoxCollider>().isTrigger = true;
                slot.AddComponent<AssDianNaoZuZhuang_OnTriggerEnter>();
            }
        }, "grandparent");
        var model = Go("Model");
        shuffle = Build<AssDianNaoZuZhuang_ArraySortInRandom>("grandparent", s =>
        {
            s.myObj = parts; s.myAGC = ctr;
            turn = s.gameObject.AddComponent<AssDiNaoZuZhuang_CtrlCamera_3DTool>();
            turn.target = turn.target2 = model.transform; turn.RotateObj = model;
        });
        // Set after both Build calls, because the shuffler's object exists only once it is built.
        ctr.grandparent = shuffle.gameObject;
        StandInEngine.Step();
        // Hidden after one step, so each test starts with the panel inactive; a correct snap is
        // later expected to show it again.
        panel.SetActive(false);
    }

    /// <summary>
    /// Mouse positions are screen coordinates, so part positions go through the main camera before
    /// being fed to the engine.
    /// </summary>
    Vector3 Screen(GameObject g) { return cam.WorldToScreenPoint(g.transform.position); }

    /// <summary>
    /// Presses over the part's current screen point and steps once so the press is seen, then
    /// spends 0.1 s at each world point in turn and releases with a final step. Several points let
    /// a drag cross a slot and still end elsewhere.
    /// </summary>
    void DragTo(GameObject part, params Vector3[] path)
    {
        StandInEngine.SetMousePosition(Screen(part));
        StandInEngine.SetMouseButton(0, true);
        StandInEngine.Step();
        foreach (var world in path)
        {
            StandInEngine.SetMousePosition(cam.WorldToScreenPoint(world));
            StandInEngine.Run(0.1f);
        }
        StandInEngine.SetMouseButton(0, false);
        StandInEngine.Step();
    }

    /// <summary>
    /// Looks the slot up by name under the controller; a missing name makes Find return null and
    /// the .gameObject access throw.
    /// </summary>
    GameObject Slot(int i) { return ctr.transform.Find("DES" + order[i]).gameObject; }

    /// <summary>
    /// Part 1 before part 0 is an order error, part 0 released away from its slot is a position
    /// error even if the drag crossed the slot, part 0 on its slot snaps, and the rest then go in
    /// one by one before a reset.
    /// </summary>
    [Fact]
    public void A0_15_PartsGoInOrderAndSnapIntoTheirSlots()
    {
        BuildComputer();
        var start = parts[1].transform.position;
        DragTo(parts[1], Slot(1).transform.position);
        Assert.True(ctr.IndexErrorWindows.activeSelf);
        Assert.Same(core.clip2, core.GetComponent<AudioSource>().clip);
        // A rejected out-of-order drop returns the part exactly to where the drag began.
        Assert.Equal(start, parts[1].transform.position);
        ctr.OpenOrCloseIndexErrorWindows(false);

        DragTo(parts[0], new Vector3(0, 0, 0));
        Assert.True(ctr.PosErrorWindows.activeSelf);
        Assert.Same(core.clip1, core.GetComponent<AudioSource>().clip);
        Near(new Vector3(-3.5f, -3, 0), parts[0].transform.position);
        ctr.OpenOrClosePosErrorWindows(false);
        // Passing over slot 0 and releasing at the origin still counts as misplaced; the release
        // point, not the path, is what gets judged.
        DragTo(parts[0], Slot(0).transform.position, new Vector3(0, 0, 0));
        Assert.True(ctr.PosErrorWindows.activeSelf);
        ctr.OpenOrClosePosErrorWindows(false);

        DragTo(parts[0], Slot(0).transform.position);
        Assert.False(parts[0].GetComponent<AssDianNaoZuZhuang_ObjChoice>().enabled);
        Near(Slot(0).transform.position, parts[0].transform.position);
        Near(new Vector3(1.2f, 1.2f, 1.2f), parts[0].transform.localScale);
        Near(new Vector3(0, 90, 0), parts[0].transform.eulerAngles);
        Assert.True(panel.activeSelf);
        Assert.False(ctr.canRetset);
        Assert.False(ctr.PosErrorWindows.activeSelf);

        // With part 0 placed, part 3 is still out of turn because part 1 comes next.
        DragTo(parts[3], Slot(3).transform.position);
        Assert.True(ctr.IndexErrorWindows.activeSelf);
        ctr.OpenOrCloseIndexErrorWindows(false);
        // Starts at 1 because part 0 is already in place; each drop in turn should be accepted and
        // disable that part's ObjChoice.
        for (int i = 1; i < 8; i++)
        {
            DragTo(parts[i], Slot(i).transform.position);
            Assert.False(parts[i].GetComponent<AssDianNaoZuZhuang_ObjChoice>().enabled, order[i]);
        }
        Assert.False(ctr.IndexErrorWindows.activeSelf);

        ctr.GameReset();
        // One step after GameReset lets the reset settle before every part is checked as
        // selectable again and part 6 as back at its start.
        StandInEngine.Step();
        Assert.True(parts.All(p => p.GetComponent<AssDianNaoZuZhuang_ObjChoice>().enabled));
        Near(new Vector3(2.5f, -3, 0), parts[6].transform.position);
        Assert.False(ctr.GetIndexBool(1));
        NoErrors();
    }

    /// <summary>
    /// Covers the hint, drag-lock and rotate-lock toggles, scroll zoom, view reset, shuffling of
    /// start positions and the model viewer toggle.
    /// </summary>
    [Fact]
    public void A0_15_HintsLocksShuffleZoomAndModelViewer()
    {
        BuildComputer();
        var choice = parts[0].GetComponent<AssDianNaoZuZhuang_ObjChoice>();
        // The glow object starts inactive and WaitTime is 0.1 s, so the hint is expected to show
        // it only after that delay.
        choice.myObj = Go("Glow", null, false);
        choice.WaitTime = 0.1f;
        choice.Finalbool = true;
        ctr.canWeHint();
        ctr.Candrug();
        Assert.True(ctr.nodrug.gameObject.activeSelf);
        // With the drag lock on, this drop should leave part 0 at its start with its ObjChoice
        // still enabled.
        DragTo(parts[0], Slot(0).transform.position);
        Near(new Vector3(-3.5f, -3, 0), parts[0].transform.position);
        Assert.True(choice.enabled);
        Assert.False(choice.myObj.activeSelf);
        StandInEngine.Run(0.1f);
        Assert.True(choice.myObj.activeSelf);
        Assert.True(ctr.canweHint);
        // After 0.4 s in all, the hint flag is expected to clear while the glow object stays
        // active.
        StandInEngine.Run(0.3f);
        Assert.True(choice.myObj.activeSelf);
        Assert.False(ctr.canweHint);
        // A second Candrug call turns the lock off, so these calls toggle.
        ctr.Candrug();
        Assert.False(ctr.nodrug.gameObject.activeSelf);

        ctr.canRotate();
        Assert.False(turn.enabled);
        Assert.True(ctr.norotate.gameObject.activeSelf);
        ctr.canRotate();
        Assert.True(turn.enabled);
        StandInEngine.SetAxis("Mouse ScrollWheel", 1);
        StandInEngine.Run(0.06f);
        StandInEngine.SetAxis("Mouse ScrollWheel", 0);
        // The model starts at unit scale; 0.06 s with the scroll axis at 1 is expected to bring it
        // to 1.3.
        Near(new Vector3(1.3f, 1.3f, 1.3f), turn.RotateObj.transform.localScale);
        turn.DA(); turn.DA();
        Near(new Vector3(1.2f, 1.2f, 1.2f), turn.RotateObj.transform.localScale);
        ctr.grandparent.transform.position = new Vector3(1, 2, 3);
        ctr.grandparent.transform.rotation = Quaternion.Euler(0, 30, 0);
        // returnPos is expected to zero the grandparent's position and rotation and set the camera
        // field of view to 20.
        ctr.returnPos();
        Assert.Equal(Vector3.zero, ctr.grandparent.transform.position);
        Assert.Equal(Quaternion.identity, ctr.grandparent.transform.rotation);
        Assert.Equal(20f, cam.fieldOfView);

        var starts = parts.Select(p => p.transform.position).ToArray();
        shuffle.SortInRandom();
        // Sorting both sets by x shows SortInRandom only swaps the existing start positions among
        // the parts.
        Assert.Equal(starts.OrderBy(v => v.x), parts.Select(p => p.transform.position).OrderBy(v => v.x));
        var shuffled = parts[0].transform.position;
        DragTo(parts[0], new Vector3(0, 0, 0));
        // A rejected drop returns part 0 to its shuffled position, not the one BuildComputer gave
        // it.
        Assert.Equal(shuffled, parts[0].transform.position);
        Assert.True(ctr.PosErrorWindows.activeSelf);

        // The model camera and the Models/Case resource exist before the viewer is built.
        Go("ShowModelCamera").AddComponent<Camera>();
        var prefab = Go("Case");
        StandInEngine.AddResource("Models/Case", prefab);
        var viewer = Build<AssDianNaoZuZhuang_ChoiceController>("Viewer", v =>
        {
            v.gameObject.AddComponent<Toggle>();
            v.m_Prefabpath = "Models/Case";
            v.showObjs = new[] { Go("Info", null, false) };
            v.myObj.transform.localScale = new Vector3(2, 2, 2);
        });
        StandInEngine.Step();
        viewer.GetComponent<Toggle>().isOn = true;
        Assert.True(viewer.showObjs[0].activeSelf);
        Assert.Equal(Vector3.one, viewer.myObj.transform.localScale);
        Assert.Equal(45f, GameObject.Find("ShowModelCamera").GetComponent<Camera>().fieldOfView);
        // Unity names an instantiated copy with a (Clone) suffix, so this finds the copy made from
        // the registered prefab.
        Assert.NotNull(GameObject.Find("Case(Clone)"));
        viewer.GetComponent<Toggle>().isOn = false;
        // A step follows so that a removal, which Unity's Destroy defers to the end of the frame,
        // has happened before the search.
        StandInEngine.Step();
        Assert.Null(GameObject.Find("Case(Clone)"));
        Assert.False(viewer.showObjs[0].activeSelf);
        NoErrors();
    }
}
