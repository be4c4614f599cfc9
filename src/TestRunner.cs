/*
 * Runs one saved test file against the compiled test assembly through WebAii's RunHelper, with
 * both paths fixed.
 */
namespace TestStudioProject1 {
    public class TestRunner {

        public void RunTest() {
            ArtOfTest.WebAii.Design.Execution.RunHelper.Test(@"C:\inetpub\wwwroot\Test\bin\WebTest1.tstest", @"C:\inetpub\wwwroot\Test\bin\TestStudioProject1.dll");
        }
    }
}
