/*
 * Checks the Pages objects against small pages opened through one Manager per test, covering decoy
 * elements, scoped searches, lookups through Expressions, and the counts a recorded test run
 * prints.
 */
using ArtOfTest.WebAii.Core;
using Xunit;

namespace TestStudioProject1.Tests {
    public class PagesTests {

        private Manager _manager = new Manager();

        private Pages _pages;

        public PagesTests() {
            _pages = new Pages(_manager);
        }

        /// <summary>
        /// Wraps the body in a full document and loads it into a new active browser; the file can
        /// be deleted at once because NavigateTo has already read it.
        /// </summary>
        private void Open(string body) {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<html><body>" + body + "</body></html>");
            _manager.LaunchNewBrowser().NavigateTo(path);
            File.Delete(path);
        }

        [Fact]
        public void GoogleFindsInputAndButtonByIdAndTag() {
            Open("<div id=gbqfq></div><input id=gbqfq><button id=gbqfb></button>");
            Assert.Equal("input", _pages.Google.GbqfqText.Element.Name);
            Assert.Equal("button", _pages.Google.GbqfbButtonTag.Element.Name);
            Assert.Null(_pages.TheBeatles.AllMyLovingImage);
        }

        [Fact]
        public void SearchFindsFirstEmInsideResults() {
            // The outer em is a decoy and the second em inside rso must not win; an empty rso then
            // has to give null.
            Open("<em>out</em><div id=rso><p><em>in</em><em>second</em></div>");
            Assert.Equal("in", _pages.BeatlesGoogleSearch.BeatlesEmTag.Element.InnerText);
            Open("<em>out</em><div id=rso></div>");
            Assert.Null(_pages.BeatlesGoogleSearch.BeatlesEmTag);
        }

        [Fact]
        public void BeatlesFindsImageByFullSource() {
            // Both sources share the host, and attributes match only by exact value, so only image
            // b qualifies.
            Open("<img src=http://tlb.hwcdn.net/panel.jpg id=a><img src=http://tlb.hwcdn.net/g5a9r2d3/cds/media/f3c/a61cd35a1bb61/panel.jpg id=b>");
            Assert.Equal("b", _pages.TheBeatles.AllMyLovingImage.Element.Id);
        }

        [Fact]
        public void ExpressionsFindTheSameElementsAsProperties() {
            Open("<em>out</em><div id=rso><em>in</em></div><input id=gbqfq>");
            Find find = _manager.ActiveBrowser.Find;
            Assert.Same(_pages.BeatlesGoogleSearch.BeatlesEmTag.Element, find.ByExpression(_pages.BeatlesGoogleSearch.Expressions.BeatlesEmTag));
            Assert.Same(_pages.Google.GbqfqText.Element, find.ByExpression(_pages.Google.Expressions.GbqfqText));
            // Each access to Expressions must yield a new expression object.
            Assert.NotSame(_pages.Google.Expressions.GbqfqText, _pages.Google.Expressions.GbqfqText);
        }

        [Fact]
        public void PagesUseTheBrowserActiveAtEachAccess() {
            // The same _pages has to see the second page, so a found element may not be kept
            // between accesses.
            Open("<p>");
            Assert.Null(_pages.Google.GbqfqText);
            Open("<input id=gbqfq>");
            Assert.NotNull(_pages.Google.GbqfqText);
        }

        [Fact]
        public void RunTestCountsPassedAndFailedSteps() {
            string folder = Directory.CreateTempSubdirectory().FullName;
            string previous = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(folder);
            File.WriteAllText("page.html", "<input id=gbqfq>");
            // The blank line is skipped; GbqfqText passes, while GbqfbButtonTag finds no button
            // and Google.Missing returns no value, giving passed 1, failed 2.
            File.WriteAllText(@"C:\inetpub\wwwroot\Test\bin\WebTest1.tstest", "open page.html\nGoogle.GbqfqText\n\nGoogle.GbqfbButtonTag\nGoogle.Missing\n");
            File.Copy(typeof(Pages).Assembly.Location, @"C:\inetpub\wwwroot\Test\bin\TestStudioProject1.dll");
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            new TestRunner().RunTest();
            // The working directory is restored first so the folder is no longer in use when it is
            // deleted.
            Directory.SetCurrentDirectory(previous);
            Directory.Delete(folder, true);
            Assert.Contains("passed 1, failed 2", output.ToString());
        }
    }
}
