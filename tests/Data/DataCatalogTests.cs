/*
 * Tests of the course catalogue, built from two JSON strings: a book list with ids 11 and 12, and
 * the entries of book 11 pairing a picName with a matchPicName. The constructor empties the
 * catalogue statics, so each test supplies only the data it needs. Server writes the same JSON
 * into a content file served by a ContentServer, and points SetUrlHplper at its host. The last
 * test then checks what the requests sent and what the answers filled in.
 */
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DataCatalogTests : DataTest
{
    const string BookList = "{\"data\":[{\"textbookId\":\"11\",\"textbookName\":\"物理-必修一\"},{\"textbookId\":\"12\",\"textbookName\":\"数学-必修一\"}]}";
    const string Book11 = "{\"data\":[{\"picName\":\"第一节\",\"matchPicName\":\"BYWL\"},{\"picName\":\"第二节\",\"matchPicName\":\"BYCJ\"}]}";

    public DataCatalogTests()
    {
        // The book list and the per-book data are static, so they are cleared before every test.
        CataLogDebugData.SetBookList("");
        CataLogDebugData.m_IdVsData.Clear();
    }

    [Fact]
    public void A2_16_TheCatalogueNamesItsEntriesFromTheBookDataAndOpensThem()
    {
        CataLogDebugData.SetBookList(BookList);
        // Only book 11 gets entry data; book 12 has none.
        CataLogDebugData.m_IdVsData["11"] = Book11;
        CourseScene("ARScanMainScene");
        var root = Go("CataLogDebug");
        var pages = At(root, "CataLogDebugData/Data");
        var bookList = At(root, "BookList");
        bookList.AddComponent<Animator>();
        var title = Text("Title", At(root, "CataLogDebugTitle/Data").transform);
        foreach (var id in new[] { "11", "12" })
        {
            Go(id, pages.transform, false);
            Add<CataLogTitleItem>(Add<Toggle>(Go(id, bookList.transform)).gameObject);
        }
        // The entries are named by matchPicName under page 11's List. Each has a Text sibling,
        // which is expected to take the matching picName after the book is opened: BYWL shows the
        // first name, BYCJ the second.
        var entries = new[] { "BYWL", "BYCJ" }.Select(n =>
        {
            var entry = At(pages, "11/List/" + n);
            Text("Text", entry.transform);
            return Add<CataLogEnerItem>(Button("Button", entry.transform).gameObject);
        }).ToArray();
        var free = At(root, "FreeAss/List/Heart");
        // This label is set before the first step, and the later assertion checks that it is kept
        // unchanged.
        var freeLabel = Text("Text", free.transform, "心脏");
        Add<CataLogEnerItem>(Button("Button", free.transform).gameObject);
        var heart = Add<CataLogButton>(Button("Heart", root.transform).gameObject);
        StandInEngine.Step();

        Assert.Equal("心脏", freeLabel.text);

        // Opening book 11 fills the entry labels, shows page 11 and hides page 12, sets the title
        // from the book list, and plays BookListClose. After 1.1 s the book list is expected to be
        // inactive.
        StandInEngine.Click(bookList.transform.Find("11").gameObject);
        StandInEngine.Step();
        Assert.Equal(new[] { "第一节", "第二节" }, entries.Select(e => e.transform.parent.Find("Text").GetComponent<Text>().text));
        Assert.True(pages.transform.Find("11").gameObject.activeSelf);
        Assert.False(pages.transform.Find("12").gameObject.activeSelf);
        Assert.Equal("物理-必修一", title.text);
        Assert.True(bookList.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("BookListClose"));
        StandInEngine.Run(1.1f);
        Assert.False(bookList.activeSelf);

        StandInEngine.Click(entries[1].gameObject);
        // Clicking the BYCJ entry sets the down name and the scene name to BYCJ, and the data name
        // to its lower-case form.
        Assert.Equal(new[] { "BYCJ", "bycj", "BYCJ" }, new[] { GlobalData.m_DownName, GlobalData.m_DownDataName, GlobalData.m_SceneName });
        Assert.True(ARScanMainScene.GetIsDownAssetbundle());

        // The Heart button keeps the current scene and sets the same three names from its own
        // name, Heart, with the data name in lower case.
        StandInEngine.Click(heart.gameObject);
        StandInEngine.Step();
        Assert.Equal("ARScanMainScene", Scene);
        Assert.Equal(new[] { "Heart", "heart", "Heart" }, new[] { GlobalData.m_DownName, GlobalData.m_DownDataName, GlobalData.m_SceneName });
        NoExceptions();
    }

    [Fact]
    public void A2_16_TheCatalogueWindowOpensClosesAndSwapsPanels()
    {
        var window = Go("CataLogWindow", null, false);
        var ctrl = Add<CataLogCtrl>(Go("CataLogCtrl"));
        ctrl.CataLogWindow = window;
        ctrl.m_Open = Button("Open", null);
        ctrl.m_Close = Button("Close", window.transform);
        var more = Add<CataLogButton>(Button("More", window.transform).gameObject);
        more.m_IsOpenWin = true;
        more.m_Obj = new[] { Go("Books", window.transform) };
        more.m_Win = Go("MoreWin", window.transform, false);
        StandInEngine.Step();

        StandInEngine.Click(ctrl.m_Open.gameObject);
        Assert.True(window.activeSelf);
        StandInEngine.Step();
        StandInEngine.Click(more.gameObject);
        Assert.False(more.m_Obj[0].activeSelf);
        Assert.True(more.m_Win.activeSelf);
        // An empty name means no scene has been loaded by any of the clicks.
        Assert.Equal("", Scene);
        StandInEngine.Click(ctrl.m_Close.gameObject);
        Assert.False(window.activeSelf);
    }

    static ContentServer Server()
    {
        var file = Path.Combine(Application.persistentDataPath, "content.json");
        // The file holds three sections: course answers keyed by match name (only BYWL, with code
        // 200), the book catalogue, and book resources keyed by book id.
        File.WriteAllText(file, "{\"resource_matchpic\":{\"BYWL\":{\"code\":200,\"data\":{\"app_version\":28,\"res_url\":\"file:///courses/bywl.assetbundle\"}}}," +
            "\"book_resources_catalog\":" + BookList + ",\"resources\":{\"11\":" + Book11 + "}}");
        var server = new ContentServer(file);
        server.Start();
        SystemCtrl.m_TableState = -1;
        SetUrlHplper.m_YuMing = server.Host;
        SetUrlHplper.Instance.ChangePath("1");
        // The caller owns the started server and disposes of it through its using block.
        return server;
    }

    [Fact]
    public void SetUrlHplper_AsksTheContentServerForACourseAndForABooksCatalogue()
    {
        using (var server = Server())
        {
            int answered = 0;
            TheGlobalDataManager.PicName = "BYWL";
            // The callback counts answers. After 0.1 s there is exactly one, the version arrives
            // as the string "28", the URL comes from res_url, and the request form carried the
            // match name.
            SetUrlHplper.Instance.GetSolteVelURL(() => answered++);
            StandInEngine.Run(0.1f);
            Assert.Equal(1, answered);
            Assert.Equal("28", TheGlobalDataManager.m_AssVersion);
            Assert.Equal("file:///courses/bywl.assetbundle", BmobHelper.URL);
            Assert.Equal("BYWL", server.Requests[0].Form["matchPicName"]);

            TheGlobalDataManager.page = "1";
            TheGlobalDataManager.pageSize = "1";
            SetUrlHplper.Instance.StartCoroutine(SetUrlHplper.Instance.GetBookURL());
            SetUrlHplper.Instance.StartCoroutine(SetUrlHplper.Instance.GetBookData("11"));
            StandInEngine.Run(0.1f);
            Assert.Equal("物理-必修一", JosnHelper.UseBookidGetBookname("11"));
            Assert.Equal("", JosnHelper.UseBookidGetBookname("12"));
            Assert.Equal("第一节", JosnHelper.GetDataNameById(CataLogDebugData.m_IdVsData["11"], "BYWL", "picName", "matchPicName"));
            // Single fails unless the resources path was requested exactly once.
            Assert.Equal("11", server.Requests.Single(r => r.Path == "/v2/Resource/resources").Form["textbookId"]);

            // An unknown match name yields a logged 404. The callback is not called again, and the
            // URL keeps its value from the earlier answer.
            TheGlobalDataManager.PicName = "XXXX";
            SetUrlHplper.Instance.GetSolteVelURL(() => answered++);
            StandInEngine.Run(0.1f);
            Assert.Equal(1, answered);
            Assert.True(Logged("404"));
            Assert.Equal("file:///courses/bywl.assetbundle", BmobHelper.URL);
            NoExceptions();
        }
    }
}
