/*
 * Page objects for browser tests on WebAii. Pages keeps one Manager, and each page property builds
 * a new page object each time it is read, pairing a fixed address with the Find object of the
 * browser that is active at that moment. Each nested page class turns its element properties into
 * fresh Get lookups on every read. Its Expressions property returns a new set of the same locators
 * as plain HtmlFindExpression fields. No element or page object is cached, so each read reflects
 * the DOM at that moment.
 */
namespace TestStudioProject1 {
    public class Pages {
        
        /// <summary>
        /// Held for the life of this object; every page property reads ActiveBrowser from it, so a
        /// browser must already be active when a page property is read.
        /// </summary>
        private ArtOfTest.WebAii.Core.Manager _manager;
        
        public Pages(ArtOfTest.WebAii.Core.Manager manager) {
            _manager = manager;
        }
        
        public Pages.GooglePage Google {
            get {
                // The Find value is evaluated here, so this page object stays bound to this
                // browser even if another browser becomes active later.
                return new GooglePage("http://www.google.com/", _manager.ActiveBrowser.Find);
            }
        }
        
        public Pages.BeatlesGoogleSearchPage BeatlesGoogleSearch {
            get {
                // The address is a fixed literal copied in full; changing it does not affect how
                // elements on the page are found.
                return new BeatlesGoogleSearchPage("http://www.google.com/#hl=en&output=search&sclient=psy-ab&q=beatles&oq=beatles&gs_l=hp.12..0l4.2935.4625.0.6985.7.5.0.2.2.0.543.1346.0j3j0j1j0j1.5.0.les%3B..0.0...1c.1.hKbXWngKndw&pbx=1&bav=on.2,or.r_gc.r_pw.r_qf.&fp=874e3a80d77bb87b&bpcl=35243188&biw=1141&bih=695", _manager.ActiveBrowser.Find);
            }
        }
        
        public Pages.TheBeatlesPage TheBeatles {
            get {
                return new TheBeatlesPage("http://www.thebeatles.com/", _manager.ActiveBrowser.Find);
            }
        }

        public class GooglePage : ArtOfTest.WebAii.TestTemplates.HtmlPage {
            
            public GooglePage(string url, ArtOfTest.WebAii.Core.Find find) : 
                    base(url, find) {
            }
            
            /// <summary>
            /// Each read builds a new instance, so changing its fields does not alter the locators
            /// that later reads return.
            /// </summary>
            public ExpressionDefinitions Expressions {
                get {
                    return new ExpressionDefinitions();
                }
            }
            
            public ArtOfTest.WebAii.Controls.HtmlControls.HtmlInputText GbqfqText {
                get {
                    // Two locator parts, id and tag name; the same strings are repeated in
                    // ExpressionDefinitions and must be edited in both places.
                    return base.Get<ArtOfTest.WebAii.Controls.HtmlControls.HtmlInputText>(new string[] {
                                "id=gbqfq",
                                "tagname=input"});
                }
            }
            
            public ArtOfTest.WebAii.Controls.HtmlControls.HtmlButton GbqfbButtonTag {
                get {
                    return base.Get<ArtOfTest.WebAii.Controls.HtmlControls.HtmlButton>(new string[] {
                                "id=gbqfb",
                                "tagname=button"});
                }
            }
            
            /// <summary>
            /// Mirrors the element properties' locators as field values; keep each string array
            /// identical to its property's array, or the two will point at different elements.
            /// </summary>
            public class ExpressionDefinitions {
                
                public ArtOfTest.WebAii.Core.HtmlFindExpression GbqfqText = new ArtOfTest.WebAii.Core.HtmlFindExpression(new string[] {
                            "id=gbqfq",
                            "tagname=input"});
                
                public ArtOfTest.WebAii.Core.HtmlFindExpression GbqfbButtonTag = new ArtOfTest.WebAii.Core.HtmlFindExpression(new string[] {
                            "id=gbqfb",
                            "tagname=button"});
            }
        }
        
        public class BeatlesGoogleSearchPage : ArtOfTest.WebAii.TestTemplates.HtmlPage {
            
            public BeatlesGoogleSearchPage(string url, ArtOfTest.WebAii.Core.Find find) : 
                    base(url, find) {
            }
            
            public ExpressionDefinitions Expressions {
                get {
                    return new ExpressionDefinitions();
                }
            }
            
            public ArtOfTest.WebAii.Controls.HtmlControls.HtmlControl BeatlesEmTag {
                get {
                    // The "|" entry splits the locator into a chain: first the element whose id is
                    // rso, then inside it the em element at index 0.
                    return base.Get<ArtOfTest.WebAii.Controls.HtmlControls.HtmlControl>(new string[] {
                                "id=rso",
                                "|",
                                "tagIndex=em:0"});
                }
            }
            
            public class ExpressionDefinitions {
                
                public ArtOfTest.WebAii.Core.HtmlFindExpression BeatlesEmTag = new ArtOfTest.WebAii.Core.HtmlFindExpression(new string[] {
                            "id=rso",
                            "|",
                            "tagIndex=em:0"});
            }
        }
        
        public class TheBeatlesPage : ArtOfTest.WebAii.TestTemplates.HtmlPage {
            
            public TheBeatlesPage(string url, ArtOfTest.WebAii.Core.Find find) : 
                    base(url, find) {
            }
            
            public ExpressionDefinitions Expressions {
                get {
                    return new ExpressionDefinitions();
                }
            }
            
            public ArtOfTest.WebAii.Controls.HtmlControls.HtmlImage AllMyLovingImage {
                get {
                    // Matches only an img whose src equals this exact address, so any change to
                    // the image source on the site stops this lookup from matching.
                    return base.Get<ArtOfTest.WebAii.Controls.HtmlControls.HtmlImage>(new string[] {
                                "src=http://tlb.hwcdn.net/g5a9r2d3/cds/media/f3c/a61cd35a1bb61/panel.jpg",
                                "tagname=img"});
                }
            }
            
            public class ExpressionDefinitions {
                
                public ArtOfTest.WebAii.Core.HtmlFindExpression AllMyLovingImage = new ArtOfTest.WebAii.Core.HtmlFindExpression(new string[] {
                            "src=http://tlb.hwcdn.net/g5a9r2d3/cds/media/f3c/a61cd35a1bb61/panel.jpg",
                            "tagname=img"});
            }
        }
    }
}
