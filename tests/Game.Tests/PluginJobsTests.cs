/*
 * Tests the game's UI helpers against the engine: UIAdapter scaling a widget or a panel clip by
 * screen size, LuaToShader pushing one material parameter per render, ShaderMark packing an area,
 * and MJUILabel forwarding text to a UILabel. The Engine collection keeps these tests from running
 * in parallel with other tests that share engine state. The Engine.Reset in the constructor gives
 * each test an empty engine.
 */
using System.Reflection;
using PrinoTor.Obnonex.MJ.UI;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class PluginJobsTests
{
    public PluginJobsTests() { Engine.Reset(); }

    // UIScreen keeps its first scale for good, so each test sets the screen and clears that cache.
    static void SetScreen(int width, int height)
    {
        Screen.SetResolution(width, height, true);
        // The reflection write resets the static flag, so the next UIScreen read recomputes the
        // scale from the new resolution.
        typeof(UIScreen).GetField("mIsInitRelativeScreenScale", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
    }

    [Fact]
    public void UIAdapterScalesOnlyWidgetHeightOnA1024x768Screen()
    {
        SetScreen(1024, 768);
        var go = new GameObject("bg");
        var widget = go.AddComponent<UIWidget>();
        widget.width = 200;
        widget.height = 100;
        var adapter = go.AddComponent<UIAdapter>();
        adapter.Mode = UIAdapterTarget.Widget;
        adapter.Type = UIAdapterType.Height;
        // One frame lets UIAdapter apply its scaling; with Type Height only the height changes, so
        // the width keeps 200.
        Engine.Step();
        // Scale 853.3 / 1136 = 0.751; 75.1 is floored.
        Assert.Equal(200, widget.width);
        Assert.Equal(75, widget.height);
        // A further pAdapte call leaves 75, so the scaling does not compound on the already scaled
        // height.
        adapter.pAdapte();
        Assert.Equal(75, widget.height);
    }

    [Fact]
    public void UIAdapterScalesPanelClipBothWays()
    {
        SetScreen(1024, 768);
        var go = new GameObject("list");
        var panel = go.AddComponent<UIPanel>();
        panel.clipRange = new Vector4(10, 20, 400, 300);
        var adapter = go.AddComponent<UIAdapter>();
        adapter.Mode = UIAdapterTarget.Panel;
        adapter.Type = UIAdapterType.All;
        // With All, both clip sizes are scaled by 853.3 / 1136 = 0.7512: 400 gives 300.47 and 300
        // gives 225.35, while the clip's x position stays 10.
        Engine.Step();
        Assert.Equal(10, panel.clipRange.x);
        Assert.Equal(300.47f, panel.clipRange.z, 2);
        Assert.Equal(225.35f, panel.clipRange.w, 2);
    }

    [Fact]
    public void LuaToShaderPushesTheChosenParameterEachRender()
    {
        var go = new GameObject("fx");
        var tex = go.AddComponent<UITexture>();
        var lts = go.AddComponent<LuaToShader>();
        lts.tex = tex;
        lts.AlterFloat(0.25f, "_Cut");
        Engine.Step();
        Assert.Equal(0.25f, tex.material.GetFloat("_Cut"));
        lts.AlterColor(new Color(1, 0, 0, 1), "_Tint");
        // After AlterColor the color is the chosen parameter, so this float change never reaches
        // the material: _Cut stays 0.25 while _Tint turns red.
        lts.para_Float = 0.75f;
        Engine.Step();
        Assert.Equal(new Color(1, 0, 0, 1), tex.material.GetColor("_Tint"));
        Assert.Equal(0.25f, tex.material.GetFloat("_Cut"));
    }

    [Fact]
    public void ShaderMarkPacksTheAreaAsScreenFractions()
    {
        var mark = new GameObject("mark").AddComponent<ShaderMark>();
        // The expected values match position and size divided by 1136 and 640 and packed
        // interleaved: x = 113.6/1136, y = 568/1136, z = 64/640, w = 320/640.
        mark.ChangedArea(new Vector2(113.6f, 64), new Vector2(568, 320));
        Vector4 area = mark.v4;
        Assert.Equal(0.1f, area.x, 3);
        Assert.Equal(0.5f, area.y, 3);
        Assert.Equal(0.1f, area.z, 3);
        Assert.Equal(0.5f, area.w, 3);
    }

    [Fact]
    public void MJUILabelWritesItsUILabelAndReadsEmptyWithoutOne()
    {
        var go = new GameObject("score");
        var ui = go.AddComponent<UILabel>();
        var label = go.AddComponent<MJUILabel>();
        label.Text = "1,200";
        Assert.Equal("1,200", ui.text);
        label.IsDispaly = false;
        Assert.False(label.IsDispaly);

        // With no UILabel on its object, MJUILabel drops the written text and reads back an empty
        // string.
        var bare = new GameObject("bare").AddComponent<MJUILabel>();
        bare.Text = "x";
        Assert.Equal("", bare.Text);
    }
}
