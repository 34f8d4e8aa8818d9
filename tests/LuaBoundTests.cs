// GridAndLoop, SoundInfo, TimeClock and TreeViewItemCountData driven from Lua through their wraps.
using System;
using System.IO;
using System.IO.Compression;
using UnityEngine;
using UnityEngine.UI;
using XLua;
using Xunit;
using static TestHost;

/// <summary>
/// Each test builds its own scene with Start, sends Lua chunks through Lua(...) and reads the
/// results back as Lua globals with Get, so every check goes through the generated wraps rather
/// than through C# calls.
/// </summary>
public class LuaBoundTests
{
    // A fresh scene with a LuaManager; K is a key prefix of its own (TimeClock keeps its clocks in static state).
    static string Start()
    {
        // The SoundInfo test places its bundle under this directory and passes the relative url
        // 'sound/click.unity3d', so the loader is expected to resolve that url against it.
        string dir = TestHost.Fresh();
        // Every later Lua(...) chunk runs in the environment of this LuaManager, so it must exist
        // before K is set.
        new GameObject("Lua").AddComponent<LuaManager>();
        // The "N" format gives 32 hex digits with no hyphens, so the id drops straight into a
        // single-quoted Lua literal.
        Lua("K = '" + Guid.NewGuid().ToString("N") + "'");
        return dir;
    }

    /// <summary>
    /// slots() also empties inits, so after each call inits records only the onInitializeItem calls
    /// made since then.
    /// </summary>
    static string Slots() { Lua("r = slots()"); return Get<string>("r"); }

    [Fact]
    public void TimeClockFromLuaRunsClocksInSecondsWithRatePauseAndReset()
    {
        Start();
        // Expected firing times: 'fast' at 0.6 / 3 = 0.2 s, 'plain' at 0.3 s, 'r' at its reset
        // 0.45 s; 'p' never runs while paused. The finish callback gets 42 right after 'fast',
        // which gives the "fast id42 plain reset " order.
        Lua(@"tc = CS.TimeClock() fired = ''
            local function cb(n) return function() fired = fired .. n .. ' ' end end
            tc:New(K..'fast', 0.6, cb('fast'), false, function(id) fired = fired .. 'id' .. id .. ' ' end, 42, 3)
            tc:New(0.3, cb('plain'))
            tc:New(K..'p', 0.05, cb('paused'))
            tc:Pause(K..'p')
            tc:New(K..'r', 60, cb('reset'))
            tc:ResetTime(K..'r', 0.45)
            state = tostring(tc:Contains(K..'p')) .. tostring(tc:CheckClock(K..'p')) .. tostring(tc:CheckClock(K..'r'))
            remain = tc:GetRemainTime(K..'r')");
        // A paused clock is still registered (Contains true), but CheckClock reports false for it
        // and true for the running 'r'.
        Assert.Equal("truefalsetrue", Get<string>("state"));
        // ResetTime replaced the 60 s with 0.45 s remaining, compared to 3 decimal places.
        Assert.Equal(0.45, Get<double>("remain"), 3);
        // 'r' is due last, at 0.45 s, so once it has fired, every earlier clock has fired too.
        Assert.True(TestHost.Run(() => Get<string>("fired").Contains("reset"), 10));
        // rate 3 runs 0.6 s in 0.2 s; the paused clock keeps its time
        Assert.Equal("fast id42 plain reset ", Get<string>("fired"));
        // The clock stayed paused during the whole wait above, so it still has its full 0.05 s
        // left.
        Lua("remain = tc:GetRemainTime(K..'p') tc:Continue(K..'p') state = tostring(tc:CheckClock(K..'p'))");
        Assert.Equal(0.05, Get<double>("remain"), 3);
        Assert.Equal("true", Get<string>("state"));
        Assert.True(TestHost.Run(() => Get<string>("fired").Contains("paused"), 10));
        // A non-looping clock is gone after it fires: Contains is false and GetRemainTime gives 0,
        // a Lua float that concatenates as "0.0".
        Lua("state = tostring(tc:Contains(K..'p')) .. tc:GetRemainTime(K..'p')");
        Assert.Equal("false0.0", Get<string>("state"));
        // A lone string matches no overload of New, so the wrap raises a Lua error, which reaches
        // C# as a LuaException.
        LuaException e = Assert.Throws<LuaException>(() => Lua("tc:New('x')"));
        Assert.Contains("invalid arguments to TimeClock.New", e.Message);
    }

    [Fact]
    public void TimeClockLoopsUntilCancelledAndCancelRunsTheCallbackOnlyWhenAsked()
    {
        Start();
        // The 'loop' clock repeats every 0.05 s; 'a' and 'b' are due only after 5 s, so neither
        // fires before they are cancelled.
        Lua(@"tc = CS.TimeClock() n = 0 log = ''
            tc:New(K..'loop', 0.05, function() n = n + 1 end, true)
            tc:New(K..'a', 5, function() log = log .. 'a ' end, false, function(id) log = log .. 'done' .. id .. ' ' end, 7)
            tc:New(K..'b', 5, function() log = log .. 'b ' end)");
        Assert.True(TestHost.Run(() => Get<long>("n") >= 3, 10));
        // Each Cancel of a live id returns true; the second Cancel of 'b' returns false. Only
        // Cancel(K..'a', true) runs anything: the clock's callback, then its finish callback with
        // 7, which gives "a done7 ".
        Lua(@"r = tostring(tc:Cancel(K..'loop')) .. tostring(tc:Cancel(K..'a', true)) .. tostring(tc:Cancel(K..'b'))
            .. tostring(tc:Cancel(K..'b')) .. tostring(tc:Contains(K..'loop')) n0 = n");
        Assert.Equal("truetruetruefalsefalse", Get<string>("r"));
        Assert.Equal("a done7 ", Get<string>("log"));
        // After 0.3 s more, n has not moved, so the loop is stopped, and log is unchanged, so the
        // cancelled 5 s clocks never fire.
        TestHost.Run(() => false, 0.3f);
        Assert.Equal(Get<long>("n0"), Get<long>("n"));
        Assert.Equal("a done7 ", Get<string>("log"));
    }

    [Fact]
    public void TreeViewItemCountDataFromLuaLocatesTheChildrenOfAnExpandedItem()
    {
        Start();
        // Children sit at indices mBeginIndex..mEndIndex (5..7), and GetChildIndex is i - 5 there.
        // So i=4 gives false -1, 5..7 give true 0/1/2, and 8 gives false -1. Once collapsed, 6
        // gives false -1. The last two fields concatenate as "23".
        Lua(@"local d = CS.TreeViewItemCountData()
            d.mTreeItemIndex = 2 d.mChildCount = 3 d.mIsExpand = true d.mBeginIndex = 5 d.mEndIndex = 7
            r = ''
            for i = 4, 8 do r = r .. tostring(d:IsChild(i)) .. d:GetChildIndex(i) .. ' ' end
            d.mIsExpand = false
            r = r .. tostring(d:IsChild(6)) .. d:GetChildIndex(6) .. ' ' .. d.mTreeItemIndex .. d.mChildCount");
        Assert.Equal("false-1 true0 true1 true2 false-1 false-1 23", Get<string>("r"));
    }

    [Fact]
    public void SoundInfoFromLuaLoadsItsClipCastsFollowsAndPlays()
    {
        // Start's directory plus "sound" matches the 'sound/click.unity3d' url given to
        // ResourceInfo below.
        string dir = Path.Combine(Start(), "sound");
        Directory.CreateDirectory(dir);
        // The asset bundle read here is a zip archive with one entry, click.wav; the clip is
        // expected to be named after that entry.
        using (ZipArchive zip = ZipFile.Open(Path.Combine(dir, "click.unity3d"), ZipArchiveMode.Create))
        using (BinaryWriter w = new BinaryWriter(zip.CreateEntry("click.wav").Open()))
        {
            // 0.25 s of 16-bit mono silence at 8 kHz
            w.Write("RIFF".ToCharArray()); w.Write(36 + 4000); w.Write("WAVEfmt ".ToCharArray());
            // fmt chunk: size 16, PCM (1), 1 channel, 8000 Hz, byte rate 16000 = 8000 x 2 bytes,
            // block align 2, 16 bits. The RIFF size 36 + 4000 counts "WAVE" (4), the fmt chunk (8
            // + 16) and the data header (8) plus the samples.
            w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
            // 4000 bytes are 2000 samples of 2 bytes each; at 8000 Hz that is 0.25 s, the Duration
            // expected below.
            w.Write("data".ToCharArray()); w.Write(4000); w.Write(new byte[4000]);
        }
        // The load is asynchronous: mAudioSource exists only once the callback has passed the info
        // to OnLoadGameObjectComplete, hence the wait that follows.
        Lua(@"snd = CS.SoundInfo() snd.Name = 'click' snd.AudioVolume = 0.5
            CS.LoaderManager.instance():loadInfo(CS.ResourceInfo('click', 'click', 2, 'sound/click.unity3d'),
                function(info) snd:OnLoadGameObjectComplete(info) end)");
        Assert.True(TestHost.Run(() => Get<object>("snd.mAudioSource") != null, 10));
        Lua(@"hero = CS.UnityEngine.GameObject('Hero') bone = CS.UnityEngine.GameObject('Bone')
            local t = snd.mAudioSource.transform
            local function at() return t.parent and t.parent.name or 'root' end
            snd:Cast(hero)
            snd:PlayAudio(false, 0.8)
            r = snd.Duration .. ' ' .. snd.mAudioSource.clip.name .. ' ' .. snd.mAudioSource.volume .. ' ' .. tostring(snd:IsPlaying()) .. ' ' .. at()
            snd.AudioVolume = 0.25 snd.Mute = true r = r .. ' ' .. snd.mAudioSource.volume .. tostring(snd.mAudioSource.mute)
            snd:Follow(bone.transform, CS.UnityEngine.Vector3(1, 2, 3)) r = r .. ' ' .. at() .. tostring(t.localPosition)
            snd:UnFollow() r = r .. ' ' .. at() .. tostring(t.localPosition)
            snd.Mute = true snd:PlayAudio(true) r = r .. ' ' .. at() .. tostring(snd.mAudioSource.mute)
            snd:PlayAudio() r = r .. ' ' .. at()");
        // Volume is AudioVolume x the play factor: 0.5 x 0.8 = 0.4, then 0.25 x 0.8 = 0.2, printed
        // with single-precision error. Follow reparents to Bone at (1,2,3); UnFollow returns it to
        // Hero at the origin. PlayAudio(true) leaves it at the root and keeps mute; a plain
        // PlayAudio puts it under Hero again.
        Assert.Equal("0.25 click 0.40000000596046 true Hero 0.20000000298023true Bone(1.0, 2.0, 3.0) Hero(0.0, 0.0, 0.0) roottrue Hero", Get<string>("r"));
        // it stops by itself after the clip's length
        Assert.True(TestHost.Run(() => { Lua("p = snd:IsPlaying()"); return !Get<bool>("p"); }, 2));
        Lua(@"snd:PlayAudio() snd:StopAudio() r = tostring(snd:IsPlaying())
            local go = snd:UnCast() r = r .. ' ' .. go.name .. tostring(go.transform.parent) .. tostring(snd.mAudioSource)
            snd:Cast(hero, true) snd:UnCast() snd:Clear() r = r .. ' ' .. snd.Duration .. tostring(snd.mAudioSource.clip)
            snd.AudioVolume = 0.2 snd:Reset() r = r .. ' ' .. snd.AudioVolume .. tostring(snd.Mute)
            snd:Dispose() r = r .. ' ' .. tostring(snd.mAudioSource)");
        // UnCast hands back the GameObject named 'click' with no parent and leaves mAudioSource
        // nil. Clear leaves Duration 0 and no clip. Reset restores AudioVolume 1.0 and Mute false,
        // and Dispose leaves mAudioSource nil.
        Assert.Equal("false clicknilnil 0.0nil 1.0false nil", Get<string>("r"));
    }

    // Scroll (ScrollRect, 300x300 view) / Content (GridAndLoop) / Item0..Item15, as a prefab would give them.
    static void StartGrid()
    {
        Start();
        GameObject scroll = new GameObject("Scroll");
        scroll.GetComponent<RectTransform>().sizeDelta = new Vector2(300, 300);
        GameObject content = new GameObject("Content");
        content.transform.SetParent(scroll.transform);
        scroll.AddComponent<ScrollRect>();
        content.AddComponent<GridAndLoop>();
        // There are 16 items but, with maxIndex 19, 20 indices to show, so scrolling has to reuse
        // items. In slots(), an item at x 100, y -150 reads as 150 / 50 x 2 + 100 / 100 = 7.
        for (int i = 0; i < 16; i++) new GameObject("Item" + i).transform.SetParent(content.transform);
        // slots(): each child's realIndex as read from its place (cells 100 x 50, 2 per line); '-' when hidden
        Lua(@"local content = CS.UnityEngine.GameObject.Find('Content')
            grid = content:GetComponent('GridAndLoop') rt = content:GetComponent('RectTransform') inits = ''
            grid.cell_x = 100 grid.cell_y = 50 grid.ConstraintCount = 2 grid.minIndex = 0 grid.maxIndex = 19
            grid.arrangeType = CS.GridAndLoop.ArrangeType.Vertical
            grid.onInitializeItem = function(go, w, r) inits = inits .. go.name .. '>' .. r .. ' ' end
            function slots() local s = {} for i = 0, 15 do local c = content.transform:GetChild(i)
                s[#s + 1] = c.gameObject.activeSelf and math.floor(-c.localPosition.y / 50 * 2 + c.localPosition.x / 100 + 0.5) or '-' end
                inits = '' return table.concat(s, ',') end
            function move(y) rt.anchoredPosition = CS.UnityEngine.Vector2(0, y) end");
    }

    [Fact]
    public void GridAndLoopFromLuaLaysOutCullsAndResets()
    {
        StartGrid();
        // The content height is 500, not 400: it covers all 20 indices (10 lines of 50), not just
        // the 16 items. mScroll is the ScrollRect on the parent named Scroll.
        Lua("grid:RePosition() i = inits r = slots() .. ' ' .. grid.mScroll.name .. ' ' .. rt.sizeDelta.y");
        Assert.Equal("0,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15 Scroll 500.0", Get<string>("r"));
        // onInitializeItem receives each item with its realIndex, in child order.
        Assert.StartsWith("Item0>0 Item1>1 Item2>2 ", Get<string>("i"));
        // view 0..300: lines 6 and 7 (300..400) lie outside it
        Lua("grid.cullContent = true");
        EngineLoop.Frame();
        Assert.Equal("0,1,2,3,4,5,6,7,8,9,10,11,-,-,-,-", Slots());
        // With culling off, all items show again. A 60 px move reassigns no index, and
        // ResetPosition puts anchoredPosition.y back to 0 with the layout unchanged.
        Lua("grid.cullContent = false move(60)");
        EngineLoop.Frame();
        Lua("r = slots() grid:ResetPosition() r = r .. ' ' .. rt.anchoredPosition.y .. ' ' .. slots()");
        Assert.Equal("0,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15 0.0 0,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15", Get<string>("r"));
        Lua("grid.arrangeType = CS.GridAndLoop.ArrangeType.Horizontal grid.ConstraintCount = 4 grid:RePosition()"
            + " local p = CS.UnityEngine.GameObject.Find('Item7').transform.localPosition r = p.x .. ' ' .. p.y");
        // Horizontal with 4 per column: Item7 is column 7 / 4 = 1 and row 7 % 4 = 3, so x = 1 x
        // 100 and y = -3 x 50.
        Assert.Equal("100.0 -150.0", Get<string>("r"));
    }

    [Fact]
    public void GridAndLoopWrapsItemsWithinItsIndexLimits()
    {
        StartGrid();
        Lua("grid:RePosition() slots() move(200)");
        EngineLoop.Frame();
        // the end (view 200..500): the top four move below, up to maxIndex 19
        Assert.Equal("Item0>16 Item1>17 Item2>18 Item3>19 ", Get<string>("inits"));
        Assert.Equal("16,17,18,19,4,5,6,7,8,9,10,11,12,13,14,15", Slots());
        Lua("move(5000)");
        EngineLoop.Frame();
        // Scrolling far past the end changes nothing: index 19 is already shown, so no item wraps
        // further.
        Assert.Equal("16,17,18,19,4,5,6,7,8,9,10,11,12,13,14,15", Slots());
        Lua("move(-300)");
        EngineLoop.Frame();
        // Scrolling before the start brings Items 0..3 back to the top with indices 0..3.
        Assert.Equal("Item0>0 Item1>1 Item2>2 Item3>3 ", Get<string>("inits"));
        Assert.Equal("0,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15", Slots());
        // without limits (minIndex >= maxIndex) items go on before the start
        Lua("grid.maxIndex = 0");
        EngineLoop.Frame();
        // With no limits, the 14 items 2..15 move onto the 7 lines above the start and read as
        // -14..-1; Items 0 and 1 keep 0 and 1.
        Assert.Equal("0,1,-14,-13,-12,-11,-10,-9,-8,-7,-6,-5,-4,-3,-2,-1", Slots());
    }
}
