/*
 * Tests the tab control as a page uses it: helpers, shared with ClientScriptTests, build three
 * tabs, render them in a server form and cut tables and tags from the output by regex. The tests
 * cover menu cells, encoding, content bodies, the hidden index field, one shared setTab script,
 * mouse events, SelectIndex ranges and which children are accepted.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Melmemex.RalviRex.FrameWork.WebControls.TabWebControl;
using Xunit;

namespace TabWebControl.Tests
{
    /// <summary>
    /// The control as a page joins it: held in the page's server form and rendered with the page.
    /// </summary>
    public class TabControlWebControlTests
    {
        #region Helpers

        /// <summary>
        /// A control of three tabs, the second with markup characters in its text and tooltip.
        /// </summary>
        internal static TabControlWebControl ThreeTabs(string id, TabPageEnum.TabPagClientEvent clientEvent)
        {
            TabControlWebControl tab = new TabControlWebControl();
            tab.ID = id;
            tab.TabPagClientEvent = clientEvent;
            tab.TabPageItems.Add(new TabPageItem("One"));
            // The angle brackets and quotes in the second tab let the tests check HTML encoding of
            // text and tooltip; its Label gives it content.
            TabPageItem second = new TabPageItem("<Two>");
            second.TabPageToolTip = "Second \"tab\"";
            second.Controls.Add(new Label());
            tab.TabPageItems.Add(second);
            tab.TabPageItems.Add(new TabPageItem("Three"));
            return tab;
        }

        /// <summary>
        /// Renders a page whose server form holds the given controls.
        /// </summary>
        internal static string Render(Page page, params Control[] controls)
        {
            // The controls go into an HtmlForm because ASP.NET writes registered startup scripts,
            // such as setTab, as part of the server form.
            HtmlForm form = new HtmlForm();
            page.Controls.Add(form);
            foreach (Control control in controls)
            {
                form.Controls.Add(control);
            }
            StringWriter writer = new StringWriter();
            page.RenderControl(new HtmlTextWriter(writer));
            return writer.ToString();
        }

        internal static string[] Matches(string html, string pattern)
        {
            MatchCollection found = Regex.Matches(html, pattern);
            string[] values = new string[found.Count];
            for (int i = 0; i < found.Count; i++)
            {
                values[i] = found[i].Value;
            }
            return values;
        }

        /// <summary>
        /// The inside of the table with this id.
        /// </summary>
        internal static string Table(string html, string tableId)
        {
            // The lazy, single-line pattern runs from the id attribute to the first closing table
            // tag, so a nested table would cut it short; with no match the result is an empty
            // string.
            return Regex.Match(html, "id=\"" + tableId + "\">.*?</table>", RegexOptions.Singleline).Value;
        }

        /// <summary>
        /// The header cells of the menu table of the control with this ID.
        /// </summary>
        internal static string[] MenuCells(string html, string id)
        {
            return Matches(Table(html, id + "_Menu"), "<td[^>]*>");
        }

        #endregion Helpers

        [Fact]
        public void RendersMenuContentHiddenFieldAndOneScript()
        {
            Page page = new Page();
            TabControlWebControl tab = ThreeTabs("Tabs", TabPageEnum.TabPagClientEvent.onclick);
            tab.SelectIndex = 1;
            // A second control on the same page checks that setTab is registered and emitted only
            // once.
            string html = Render(page, tab, ThreeTabs("Other", TabPageEnum.TabPagClientEvent.onclick));

            string[] cells = MenuCells(html, "Tabs");
            Assert.Equal(3, cells.Length);
            for (int i = 0; i < cells.Length; i++)
            {
                Assert.Equal(i == 1, cells[i].Contains("class=\"hover\""));
                Assert.Contains("onclick=\"setTab('Tabs'," + i + ")\"", cells[i]);
                // The tooltip's quotes come out as &quot; entities, and only the second cell has a
                // title.
                Assert.Equal(i == 1, cells[i].Contains("title=\"Second &quot;tab&quot;\""));
            }
            Assert.Contains(">&lt;Two&gt;</td>", Table(html, "Tabs_Menu"));

            string content = Table(html, "Tabs_Content");
            Assert.Equal(new[] { "<tbody style=\"display: none;\">", "<tbody style=\"display: block;\">",
                "<tbody style=\"display: none;\">" }, Matches(content, "<tbody[^>]*>"));
            // The server writes this field with single quotes.
            Assert.Contains("<input type='hidden' ID='Tabs_SelectIndex' name='Tabs_SelectIndex' value='1'/>", content);

            // The script is keyed by the string type and the name TabPage, which is how repeat
            // registrations are spotted.
            Assert.True(page.ClientScript.IsStartupScriptRegistered(typeof(string), "TabPage"));
            Assert.Single(Matches(html, "function setTab"));
        }

        [Fact]
        public void MouseEventsCallSetTab()
        {
            // Index 2 is the third cell; with SelectIndex left at 0 it has no class attribute.
            string over = MenuCells(Render(new Page(), ThreeTabs("Tabs", TabPageEnum.TabPagClientEvent.onmouseover)), "Tabs")[2];
            Assert.Equal("<td onmouseover=\"setTab('Tabs',2)\">", over);

            string overOut = MenuCells(Render(new Page(),
                ThreeTabs("Tabs", TabPageEnum.TabPagClientEvent.onmouseout_onmouseover)), "Tabs")[2];
            Assert.Equal("<td onmouseover=\"setTab('Tabs',2)\" onmouseout=\"setTab('Tabs',0)\">", overOut);
        }

        [Fact]
        public void SelectIndexOutOfRangeIsZeroAndSetBeforeItemsIsKept()
        {
            TabControlWebControl tab = ThreeTabs("Tabs", TabPageEnum.TabPagClientEvent.onclick);
            // With three items, index 3 is one past the end and reads back as 0, as does -1.
            tab.SelectIndex = 3;
            Assert.Equal(0, tab.SelectIndex);
            tab.SelectIndex = -1;
            Assert.Equal(0, tab.SelectIndex);

            // A value set while the control has no items is kept and reads back once two items
            // exist.
            TabControlWebControl early = new TabControlWebControl();
            early.SelectIndex = 1;
            early.TabPageItems.Add(new TabPageItem("One"));
            early.TabPageItems.Add(new TabPageItem("Two"));
            Assert.Equal(1, early.SelectIndex);
        }

        [Fact]
        public void MarkupChildrenKeepTabPagesOnly()
        {
            TabControlWebControl tab = new TabControlWebControl();
            // AddParsedSubObject is the path the page parser uses for markup children: whitespace
            // literals are dropped, tab pages kept, anything else throws HttpException.
            IParserAccessor parser = tab;
            parser.AddParsedSubObject(new LiteralControl("\r\n    "));
            parser.AddParsedSubObject(new TabPageItem("One"));
            Assert.Single(tab.TabPageItems);
            Assert.Equal("One", tab.TabPageItems[0].Text);
            Assert.Throws<HttpException>(() => parser.AddParsedSubObject(new Label()));
        }

        [Fact]
        public void CollectionAndTabPageRejectOtherChildren()
        {
            TabControlWebControl tab = ThreeTabs("Tabs", TabPageEnum.TabPagClientEvent.onclick);
            // Adding, inserting or removing a control that is not a tab page, or removing at -1,
            // throws ArgumentException and leaves the three items in place.
            Assert.Throws<ArgumentException>(() => tab.TabPageItems.Add(new Label()));
            Assert.Throws<ArgumentException>(() => tab.TabPageItems.AddAt(0, new Label()));
            Assert.Throws<ArgumentException>(() => tab.TabPageItems.Remove(new Label()));
            Assert.Throws<ArgumentException>(() => tab.TabPageItems.RemoveAt(-1));
            Assert.Equal(3, tab.TabPageItems.Count);

            // A tab page's own Controls refuses another tab page.
            Assert.Throws<ArgumentException>(() => tab.TabPageItems[0].Controls.Add(new TabPageItem("Nested")));
        }
    }
}
