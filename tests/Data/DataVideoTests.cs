/*
 * Checks the video features end to end. Course rows and their files are written into the Bmob
 * store folder, buttons and lists are wired as a scene would wire them, and StandInEngine steps
 * frames and delivers clicks. Each test then checks the saved file, the progress text, the hint
 * window's active state and the log. The last test starts a local HTTP host with VideoHost to
 * check two things: a partial .temp file is finished with one Range request, and a failed download
 * leaves no file.
 */
using System.IO;
using System.Linq;
using cn.bmob.api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DataVideoTests : DataTest
{
    // the Bmob course table: one row per video, each with its file in the store
    static void BmobRows(params string[] names)
    {
        // The files folder must exist before any video is written into it; each row's url points
        // at files/<name>.mp4 inside the store.
        Directory.CreateDirectory(Path.Combine(BmobUnity.StoreFolder, "files"));
        foreach (var n in names) File.WriteAllText(Path.Combine(BmobUnity.StoreFolder, "files", n + ".mp4"), n + " video");
        // Builds a JSON array with one object per name, for example CourseName Movie1, Version 1
        // and a File whose filename is Movie1.mp4; with no names it writes an empty array.
        File.WriteAllText(Path.Combine(BmobUnity.StoreFolder, "BmobFileData.json"), "[" + string.Join(",", names.Select(n =>
            "{\"CourseName\":\"" + n + "\",\"Version\":\"1\",\"Assetbundle\":{\"__type\":\"File\",\"filename\":\"" + n + ".mp4\",\"url\":\"files/" + n + ".mp4\"}}")) + "]");
    }

    /// <summary>
    /// Tests that need two tools on one BmobUnity call this once and pass the instance to both.
    /// </summary>
    static BmobUnity Bmob() { return Add<BmobUnity>(Go("BmobUnity")); }
    /// <summary>
    /// Where a fetched video is expected, for example Saved("Movie1") is persistentDataPath joined
    /// with Movie1.mp4.
    /// </summary>
    static string Saved(string name) { return Path.Combine(Application.persistentDataPath, name + ".mp4"); }

    static BombDownMoveTool VideoButton(string name, BmobUnity bmob, GameObject hint)
    {
        // Reuses an existing Canvas so several buttons in one test share it; only the first call
        // creates it.
        var canvas = GameObject.Find("Canvas") ?? Go("Canvas");
        // The button's object name is the course name; the Movie2 case below, which has no row,
        // shows it is the name looked up.
        var tool = Add<BombDownMoveTool>(Button(name, canvas.transform).gameObject);
        tool.downLoadProgressNumber = Text(name + "Progress", canvas.transform);
        tool.myBmobUnity = bmob;
        tool.hintWindow = hint;
        return tool;
    }

    [Fact]
    public void A2_13_ACourseVideoIsFetchedFromBmobThenPlayed()
    {
        BmobRows("Movie1");
        var hint = Go("HintWindow", null, false);
        var tool = VideoButton("Movie1", Bmob(), hint);
        // One frame is stepped before any click so the added components have started.
        StandInEngine.Step();
        StandInEngine.Click(tool.gameObject);
        // The hint window shows as soon as the click starts the fetch, before any time passes.
        Assert.True(hint.activeSelf);
        // 0.1 s of frames is enough for the fetch from the local store to finish, after which the
        // hint and the progress text are hidden and the text reads 100%.
        StandInEngine.Run(0.1f);
        Assert.Equal("Movie1 video", File.ReadAllText(Saved("Movie1")));
        Assert.False(hint.activeSelf);
        Assert.True(Logged("播放的影片的位置的是：" + Saved("Movie1")));
        Assert.Equal("正在下载资源，请稍等:100%", tool.downLoadProgressNumber.text);
        Assert.False(tool.downLoadProgressNumber.gameObject.activeSelf);

        // The logs are cleared so the second click, made with the video already saved, must log
        // its own play line.
        StandInEngine.Logs.Clear();
        StandInEngine.Click(tool.gameObject);
        Assert.True(Logged("播放的影片的位置的是："));
        NoExceptions();
    }

    [Fact]
    public void A2_13_AVideoMissingFromBmobOrItsStoreIsNotSaved()
    {
        BmobRows("Movie1");
        // The row stays but its file is removed, so Bmob knows Movie1 yet cannot deliver it.
        File.Delete(Path.Combine(BmobUnity.StoreFolder, "files", "Movie1.mp4"));
        var hint = Go("HintWindow", null, false);
        var bmob = Bmob();
        // Movie2 has no row at all; both buttons share one BmobUnity and one hint window.
        var unknown = VideoButton("Movie2", bmob, hint);
        var lost = VideoButton("Movie1", bmob, hint);
        StandInEngine.Step();
        StandInEngine.Click(unknown.gameObject);
        StandInEngine.Run(0.1f);
        Assert.True(Logged("没有找到课程：Movie2"));
        Assert.False(File.Exists(Saved("Movie2")));

        StandInEngine.Click(lost.gameObject);
        StandInEngine.Run(0.1f);
        // A known course whose file is gone saves nothing, leaves the hint window shown and leaves
        // BmobDataBaseHelper.isDownload false.
        Assert.False(File.Exists(Saved("Movie1")));
        Assert.True(hint.activeSelf);
        Assert.False(BmobDataBaseHelper.isDownload);
        NoExceptions();
    }

    [Fact]
    public void A4_26_TheListDownloadsEachMissingVideoInTurn()
    {
        BmobRows("Movie1", "Movie2", "Movie4");
        // Movie2 already has a saved copy whose content must survive the run unchanged.
        File.WriteAllText(Saved("Movie2"), "kept");
        var list = Add<ShuXunDownAss>(Go("ShuXunDownAss"));
        // Movie3 has no row, and Movie4, which has a row and a file, comes after it in the list.
        list.m_AssName = new[] { "Movie1", " Movie2 ", "Movie3", "Movie4" };
        list.myBmobUnity = Bmob();
        list.downLoadProgressNumber = Text("Progress", Go("Canvas").transform);
        list.hintWindow = Go("HintWindow", null, false);
        StandInEngine.Run(1);
        Assert.Equal("Movie1 video", File.ReadAllText(Saved("Movie1")));
        // Unlike the button's text, the list's progress text starts with the course name.
        Assert.Equal("Movie1正在下载资源，请稍等:100%", list.downLoadProgressNumber.text);
        Assert.Equal("kept", File.ReadAllText(Saved("Movie2")));
        Assert.True(Logged("没有找到课程：Movie3"));
        Assert.True(list.hintWindow.activeSelf);
        // Movie4 is not saved after Movie3 fails, and the hint window stays shown.
        Assert.False(File.Exists(Saved("Movie4")));
        NoExceptions();
    }

    [Fact]
    public void A0_16_APartButtonShowsItsVideoPanelAndFetchesTheVideoOnConfirm()
    {
        BmobRows("CPU");
        var canvas = Go("Canvas");
        // The button name CPU is the course fetched; this tool saves into streamingAssetsPath, not
        // persistentDataPath.
        var part = Add<AssDianNaoZuZhuang_BombDownMoveTool>(Button("CPU", canvas.transform).gameObject);
        part.downLoadProgressNumber = Text("Progress", canvas.transform);
        part.bujiantext = Text("BuJian", canvas.transform);
        part.Panel = Go("Panel", canvas.transform, false);
        part.hintWindow = Go("HintWindow", canvas.transform);
        part.myBmobUnity = Bmob();
        var sure = Button("Sure", part.hintWindow.transform);
        // The confirm button is wired to HintMakeSure by hand, as an OnClick entry in the
        // Inspector would be.
        sure.onClick.AddListener(part.HintMakeSure);
        StandInEngine.Step();
        // Clicking the part only opens its panel; nothing is fetched until the confirm.
        StandInEngine.Click(part.gameObject);
        Assert.True(part.Panel.activeSelf);

        StandInEngine.Click(sure.gameObject);
        StandInEngine.Run(0.1f);
        Assert.Equal("CPU video", File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "CPU.mp4")));
        // bujiantext reports the download time, so only its prefix is checked.
        Assert.StartsWith("CPU的下载时间为:", part.bujiantext.text);
        Assert.False(part.hintWindow.activeSelf);

        // the part's play button plays the video on disk, and asks for a download when there is none
        var core = Add<AssDianNaoZuZhuang_GameCore>(Go("GameCore"));
        core.Panel = Go("VideoPanel", canvas.transform, false);
        // GPU was never fetched, so there is no GPU.mp4 on disk for PlayMove to play.
        core.namepiantou = "GPU ";
        core.PlayMove();
        Assert.Contains("下载", StandInEngine.Logs);
        Assert.False(core.Panel.activeSelf);
        // CPU.mp4 was saved by the confirm above, so this PlayMove opens the video panel.
        core.namepiantou = "CPU ";
        core.PlayMove();
        Assert.True(core.Panel.activeSelf);
        NoExceptions();
    }

    // a video host on this machine: serves its files, from a byte offset when asked (Range)
    sealed class VideoHost : System.IDisposable
    {
        readonly System.Net.HttpListener listener = new System.Net.HttpListener();
        /// <summary>
        /// Keys are request paths without their slashes, such as v1.mp4; a path not in the map gets
        /// 404.
        /// </summary>
        public readonly System.Collections.Generic.Dictionary<string, byte[]> Files = new System.Collections.Generic.Dictionary<string, byte[]>();
        /// <summary>
        /// Every Range header received, in arrival order; it is concurrent because Serve runs on a
        /// pool thread while the test reads it.
        /// </summary>
        public readonly System.Collections.Concurrent.ConcurrentQueue<string> Ranges = new System.Collections.Concurrent.ConcurrentQueue<string>();
        public readonly string Url;

        public VideoHost()
        {
            // Binding port 0 lets the OS pick a free loopback port; the probe is stopped so
            // HttpListener can take that port.
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((System.Net.IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(Url);
            listener.Start();
            // Serve is not awaited and ends when Dispose closes the listener and GetContextAsync
            // throws.
            System.Threading.Tasks.Task.Run(Serve);
        }

        async System.Threading.Tasks.Task Serve()
        {
            while (listener.IsListening)
            {
                System.Net.HttpListenerContext c;
                try { c = await listener.GetContextAsync(); } catch { return; }
                using (var r = c.Response)
                {
                    // A 404 has an empty body, and the continue still disposes the response
                    // through the using block.
                    if (!Files.TryGetValue(c.Request.Url.AbsolutePath.Trim('/'), out var data)) { r.StatusCode = 404; continue; }
                    int from = 0;
                    var range = c.Request.Headers["Range"];
                    if (range != null)
                    {
                        Ranges.Enqueue(range);
                        // Only the open-ended form bytes=N- is parsed: the six characters of
                        // bytes= are cut and the dash trimmed, so bytes=30000- gives 30000.
                        from = int.Parse(range.Substring(6).TrimEnd('-'));
                        r.StatusCode = 206;
                        // For 100000 bytes from 30000 this sends bytes 30000-99999/100000 with a
                        // 70000-byte body.
                        r.AddHeader("Content-Range", "bytes " + from + "-" + (data.Length - 1) + "/" + data.Length);
                    }
                    // Without a Range the whole file goes out with the default status.
                    r.ContentLength64 = data.Length - from;
                    r.OutputStream.Write(data, from, data.Length - from);
                }
            }
        }

        public void Dispose() { listener.Close(); }
    }

    static ComputerDownLoadJiSuanJiZuZhuang Assembly(VideoHost host, out GameObject panel)
    {
        // The tests later find Progress, Player and CloseButton with GameObject.Find, so these
        // names must stay.
        panel = Go("Panel");
        Go("VideoDisplay", panel.transform);
        // The VCR's _mediaPlayer is the Player object's MediaPlayer, whose m_VideoPath the test
        // reads after playing.
        Add<RenderHeads.Media.AVProVideo.Demos.VCR>(Go("VCR"))._mediaPlayer = Add<RenderHeads.Media.AVProVideo.MediaPlayer>(Go("Player"));
        Button("CloseButton", null);
        Text("Progress", null);
        var videos = Add<ComputerDownLoadJiSuanJiZuZhuang>(Go("Videos"));
        videos.remind = Text("Remind", null);
        videos.moivePath = new[] { host.Url + "v1.mp4", host.Url + "v2.mp4" };
        return videos;
    }

    static string StepUntilProgress(string shown)
    {
        var progress = GameObject.Find("Progress").GetComponent<Text>();
        // Steps at most 500 frames with a 2 ms sleep each, so the HTTP transfer on other threads
        // can progress, and returns the last text so a mismatch shows in the assert.
        for (int i = 0; i < 500 && progress.text != shown; i++) { StandInEngine.Step(); System.Threading.Thread.Sleep(2); }
        return progress.text;
    }

    [Fact]
    public void A2_14_APcVideoIsDownloadedResumedAndPlayed()
    {
        using (var host = new VideoHost())
        {
            // 100000 bytes counting 0 to 255 over and over, so any wrong offset changes the
            // content.
            var video = Enumerable.Range(0, 100000).Select(i => (byte)i).ToArray();
            host.Files["v1.mp4"] = video;
            var videos = Assembly(host, out var panel);
            StandInEngine.Step();
            Assert.False(panel.activeSelf);
            // The first 30000 bytes sit in a .temp file under the name PlayVideo(0) uses, as the
            // asserts below show.
            File.WriteAllBytes(Path.Combine(Application.persistentDataPath, "MP4_JiSuanJiZuZhuang_9.temp"), video.Take(30000).ToArray());

            videos.PlayVideo(0);
            Assert.Equal(Saved("MP4_JiSuanJiZuZhuang_9") + "下载", videos.remind.text);
            Assert.Equal("100%", StepUntilProgress("100%"));
            // Exactly one request carried a Range, starting after the 30000 bytes already on disk,
            // and the joined file equals the whole video.
            Assert.Equal(new[] { "bytes=30000-" }, host.Ranges);
            Assert.Equal(video, File.ReadAllBytes(Saved("MP4_JiSuanJiZuZhuang_9")));
            StandInEngine.Run(1.1f);
            Assert.True(panel.activeSelf);
            Assert.Equal(Saved("MP4_JiSuanJiZuZhuang_9"), GameObject.Find("Player").GetComponent<RenderHeads.Media.AVProVideo.MediaPlayer>().m_VideoPath);

            StandInEngine.Click(GameObject.Find("CloseButton"));
            Assert.False(panel.activeSelf);
            // v2.mp4 is not in Files, so the host answers 404; the sleep lets that answer arrive
            // before frames run.
            videos.PlayVideo(1);
            System.Threading.Thread.Sleep(200);
            StandInEngine.Run(1.1f);
            Assert.True(Logged("下载出错：" + host.Url + "v2.mp4"));
            Assert.False(File.Exists(Saved("MP4_JiSuanJiZuZhuang_10")));
            Assert.False(panel.activeSelf);
            NoExceptions();
        }
    }
}
