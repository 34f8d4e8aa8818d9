/*
 * Builds the full scene with GameMain, runs one frame, and checks that the loading screen exists
 * and that its bar label is then filled with the first text.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
    [Fact]
    public void GameMainOpensTheLoadingScreenWithItsFirstLabel()
    {
        TestHost.Fresh(withGameMain: true);
        EngineLoop.Frame();
        GameObject loading = GameObject.Find("UILoadingModule");
        Assert.NotNull(loading);
        Text label = DisplayUtil.GetChildComponent<Text>(loading, "BarLabel");
        Assert.True(TestHost.Run(() => label.text != ""));
        Assert.Equal("正在载入游戏!", label.text);
    }
}
