/*
 * Fills each public layout template with String.Format and checks the markup it produces. The
 * start and end pieces together must balance their div tags and give identical text under heavy
 * parallel use.
 */
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Melmemex.RalviRex.FrameWork.WebControls.TabWebControl;
using Xunit;

namespace TabWebControl.Tests
{
    /// <summary>
    /// The public layout pieces, filled with String.Format as their comments describe.
    /// </summary>
    public class TabControlHtmlTests
    {
        /// <summary>
        /// Counts opening and closing div tags only, not their nesting.
        /// </summary>
        private static void AssertDivsBalanced(string html)
        {
            Assert.Equal(Regex.Matches(html, "<div").Count, Regex.Matches(html, "</div>").Count);
        }

        [Fact]
        public void LayoutPiecesFillTheirPlaceholders()
        {
            string start = string.Format(TabControlHtml.TabStartHtml + TabControlHtml.TabEndHtml, "Tabs", "<li>One</li>");
            Assert.Contains("<ul id=\"Tabs_Menu\" class=\"tabPageMenu\">\n<li>One</li>\n</ul>", start);
            Assert.Contains("id=\"Tabs_Main\"", start);
            AssertDivsBalanced(start);
            Parallel.For(0, 100000, i => Assert.Equal(start,
                string.Format(TabControlHtml.TabStartHtml + TabControlHtml.TabEndHtml, "Tabs", "<li>One</li>")));

            TabControlHtml html = new TabControlHtml();
            // Placeholders here are the text, control ID, tab index, cell class, then tooltip.
            Assert.Equal("\n<td onclick=\"setTab('Tabs',2)\" class=\"hover\" title=\"Tip\">Three</td>",
                string.Format(html.TabPageBuilder, "Three", "Tabs", 2, "hover", "Tip"));
            // The first placeholder takes the body's attributes, the second the row's cells.
            Assert.Equal("\n<tbody style=\"display: none;\"><tr><td>x</td></tr></tbody>",
                string.Format(html.TabContentHtml, "style=\"display: none;\"", "<td>x</td>"));

            // This template is read through ToString, with the control ID as its first placeholder
            // and the table bodies as its second.
            string content = string.Format(html.TabPageContentBuilder.ToString(), "Tabs", "<tbody></tbody>");
            Assert.Contains("id=\"Tabs_Content\"><tbody></tbody></table>", content);
            AssertDivsBalanced(content);
        }
    }
}
