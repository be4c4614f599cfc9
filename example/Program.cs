/*
 * Writes three small pages to a temporary working folder, opens each in turn through one Manager,
 * and prints what one shared Pages object finds on the open page. It then puts the library and a
 * recorded test in a fixed web folder, runs TestRunner and deletes the temporary folder.
 */
using ArtOfTest.WebAii.Core;

namespace TestStudioProject1.Example {
    /// <summary>
    /// Does the test tool's part: opens small pages written in a temporary folder, prints what the
    /// page objects find there, then runs a recorded test in that folder.
    /// </summary>
    public class Program {

        public static void Main() {
            string folder = Directory.CreateTempSubdirectory().FullName;
            // NavigateTo reads plain file names relative to the working directory, so the pages
            // must be written and opened from here.
            Directory.SetCurrentDirectory(folder);
            // The div shares the id gbqfq and comes first, so a lookup by id alone would return
            // the div rather than the input.
            File.WriteAllText("google.html", "<div id=gbqfq></div><input id=gbqfq name=q><button id=gbqfb>Search</button>");
            File.WriteAllText("search.html", "<em>decoy</em><div id=rso><p><em>The Beatles</em></div>");
            File.WriteAllText("beatles.html", "<img src=other.jpg><img src=http://tlb.hwcdn.net/g5a9r2d3/cds/media/f3c/a61cd35a1bb61/panel.jpg alt=panel>");
            Manager manager = new Manager();
            Pages pages = new Pages(manager);
            manager.LaunchNewBrowser().NavigateTo("google.html");
            Console.WriteLine("Google.GbqfqText: " + pages.Google.GbqfqText?.Element.OuterHtml);
            Console.WriteLine("Google.GbqfbButtonTag: " + pages.Google.GbqfbButtonTag?.Element.OuterHtml);
            Console.WriteLine("Find Google.Expressions.GbqfqText: " + manager.ActiveBrowser.Find.ByExpression(pages.Google.Expressions.GbqfqText)?.OuterHtml);
            manager.LaunchNewBrowser().NavigateTo("search.html");
            Console.WriteLine("BeatlesGoogleSearch.BeatlesEmTag: " + pages.BeatlesGoogleSearch.BeatlesEmTag?.Element.OuterHtml);
            manager.LaunchNewBrowser().NavigateTo("beatles.html");
            Console.WriteLine("TheBeatles.AllMyLovingImage: " + pages.TheBeatles.AllMyLovingImage?.Element.OuterHtml);
            // The beatles page holds no gbqfq element, so the ?? prints a miss as null instead of
            // an empty string.
            Console.WriteLine("Google.GbqfqText here: " + (pages.Google.GbqfqText?.Element.OuterHtml ?? "null"));
            File.Copy(typeof(Pages).Assembly.Location, @"C:\inetpub\wwwroot\Test\bin\TestStudioProject1.dll");
            File.WriteAllText(@"C:\inetpub\wwwroot\Test\bin\WebTest1.tstest", "open google.html\nGoogle.GbqfqText\nGoogle.GbqfbButtonTag\n\nopen beatles.html\nTheBeatles.AllMyLovingImage\nGoogle.GbqfqText\n");
            new TestRunner().RunTest();
            Directory.Delete(folder, true);
        }
    }
}
