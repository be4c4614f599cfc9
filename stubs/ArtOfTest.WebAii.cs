// Stand-in for the browser-automation framework and its test runner, which are not to be had here.
// Its browser is no live browser: it loads a page from a file or an address on this machine and
// parses it with HtmlAgilityPack, nothing more. The runner runs a recorded test plainly.
using System.Reflection;
using System.Runtime.Loader;
using ArtOfTest.WebAii.Controls.HtmlControls;
using ArtOfTest.WebAii.Core;
using HtmlAgilityPack;

namespace ArtOfTest.WebAii.Core {
    public class Manager {

        public Browser ActiveBrowser { get; private set; }

        /// <summary>
        /// Opens a new browser, which becomes the active one.
        /// </summary>
        public Browser LaunchNewBrowser() {
            return ActiveBrowser = new Browser();
        }
    }

    public class Browser {

        public HtmlDocument Document { get; } = new HtmlDocument();

        public Find Find { get; }

        public Browser() {
            Find = new Find(this);
        }

        /// <summary>
        /// Opens a page: an http address or a file path.
        /// </summary>
        public void NavigateTo(string address) {
            Document.LoadHtml(address.StartsWith("http") ? new HttpClient().GetStringAsync(address).Result : File.ReadAllText(address));
        }
    }

    public class HtmlFindExpression {

        public string[] Clauses { get; }

        public HtmlFindExpression(string[] clauses) {
            Clauses = clauses;
        }
    }

    public class Find {

        private Browser _browser;

        public Find(Browser browser) {
            _browser = browser;
        }

        /// <summary>
        /// The first element, in document order, that matches all clauses of the expression; a "|"
        /// searches inside the element found before it. Null when none matches.
        /// </summary>
        public HtmlNode ByExpression(HtmlFindExpression expression) {
            string[] clauses = expression.Clauses;
            HtmlNode found = _browser.Document.DocumentNode;
            for (int i = 0, start = 0; i <= clauses.Length && found != null; i++) {
                if (i < clauses.Length && clauses[i] != "|") {
                    continue;
                }
                HtmlNode scope = found;
                string[] group = clauses[start..i];
                start = i + 1;
                found = scope.Descendants().FirstOrDefault(node => node.NodeType == HtmlNodeType.Element && group.All(clause => Matches(scope, node, clause)));
            }
            return found;
        }

        private static bool Matches(HtmlNode scope, HtmlNode node, string clause) {
            int equals = clause.IndexOf('=');
            string name = clause[..equals].ToLowerInvariant();
            string value = clause[(equals + 1)..];
            if (name == "tagname") {
                return node.Name.Equals(value, StringComparison.OrdinalIgnoreCase);
            }
            if (name == "tagindex") {
                int colon = value.LastIndexOf(':');
                return scope.Descendants(value[..colon].ToLowerInvariant()).ElementAtOrDefault(int.Parse(value[(colon + 1)..])) == node;
            }
            return node.GetAttributeValue(name, null) == value;
        }
    }
}

namespace ArtOfTest.WebAii.Controls.HtmlControls {
    public class HtmlControl {

        public HtmlNode Element { get; set; }
    }

    public class HtmlInputText : HtmlControl {
    }

    public class HtmlButton : HtmlControl {
    }

    public class HtmlImage : HtmlControl {
    }
}

namespace ArtOfTest.WebAii.TestTemplates {
    public class HtmlPage {

        private Find _find;

        public HtmlPage(string url, Find find) {
            _find = find;
        }

        protected T Get<T>(string[] clauses) where T : HtmlControl, new() {
            HtmlNode element = _find.ByExpression(new HtmlFindExpression(clauses));
            return element == null ? null : new T { Element = element };
        }
    }
}

namespace ArtOfTest.WebAii.Design.Execution {
    public class ResultSummary {

        public int Passed { get; set; }

        public int Failed { get; set; }
    }

    public static class RunHelper {

        /// <summary>
        /// Runs a recorded test, one step a line: "open address" opens a page; "Page.Element" passes
        /// when that property of the library's Pages finds its element on the open page.
        /// </summary>
        public static ResultSummary Test(string testPath, string assemblyPath) {
            Assembly library = new AssemblyLoadContext(testPath).LoadFromAssemblyPath(Path.GetFullPath(assemblyPath));
            Manager manager = new Manager();
            manager.LaunchNewBrowser();
            object pages = Activator.CreateInstance(library.GetTypes().First(type => type.Name == "Pages"), manager);
            ResultSummary summary = new ResultSummary();
            foreach (string step in File.ReadLines(testPath).Select(line => line.Trim()).Where(line => line != "")) {
                if (step.StartsWith("open ")) {
                    manager.ActiveBrowser.NavigateTo(step[5..].Trim());
                    continue;
                }
                string[] names = step.Split('.');
                object page = pages.GetType().GetProperty(names[0])?.GetValue(pages);
                if (names.Length == 2 && page?.GetType().GetProperty(names[1])?.GetValue(page) != null) {
                    summary.Passed++;
                } else {
                    summary.Failed++;
                }
            }
            Console.WriteLine($"{testPath}: passed {summary.Passed}, failed {summary.Failed}");
            return summary;
        }
    }
}
