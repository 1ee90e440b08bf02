/*
 * Supplies the HTML pieces and the client script for a tab control. Most pieces are composite
 * format strings in which {0} stands for a control ID and {1} for markup inserted in the middle.
 * The instance properties build their StringBuilder on first read and then keep it, so later reads
 * return the same builder and a setter can replace it. The two static properties instead rebuild a
 * thread-static builder on every read. The markup and the script agree on element IDs ending in
 * _Menu and _Content, which setTab looks up, and setTab also looks up an ID ending in
 * _SelectIndex.
 */
using System.Text;

namespace Melmemex.RalviRex.FrameWork.WebControls.TabWebControl
{
    /// <summary>
    /// TabControlHtml 的摘要说明
    /// </summary>
    public class TabControlHtml
    {

        #region Fields (7)

        /// <summary>
        /// One per thread, shared by every instance on that thread and rebuilt on each read of
        /// TabStartHtml, so it holds only that thread's most recent result.
        /// </summary>
        [System.ThreadStatic]
        private static StringBuilder _tabStartHtmlBuilder;

        /// <summary>
        /// Shares threads the same way as the start builder above, and TabEndHtml replaces it on
        /// every read.
        /// </summary>
        [System.ThreadStatic]
        private static StringBuilder _tabEndHtmlBuilder;

        /// <summary>
        /// Cache for TabPageHeadHtmlBuilder, filled on its first read.
        /// </summary>
        private StringBuilder _tabPageHeadHtmlBuilder;

        /// <summary>
        /// Cache for TabPageContentBuilder; null until it is read or set.
        /// </summary>
        private StringBuilder _tabPageContentBuilder;

        /// <summary>
        /// Cache for DivHeadContainer; assigning null through the setter makes the next read
        /// rebuild the default.
        /// </summary>
        private StringBuilder _divHeadContainer;

        /// <summary>
        /// Cache for DivFootContainer, whose closing tags must match what DivHeadContainer and
        /// TabPageHeadHtmlBuilder leave open.
        /// </summary>
        private StringBuilder _divFootContainer;

        /// <summary>
        /// Cache for TabPageJS; the script text is built once per instance.
        /// </summary>
        private StringBuilder _tabPageJS;

        #endregion Fields

        #region Constructors (1)

        public TabControlHtml()
        { }

        #endregion Constructors

        #region Properties (7)

        /// <summary>
        /// 用于后面JS的操作
        /// </summary>
        public StringBuilder TabPageJS
        {
            get
            {
                // The script is assembled only when the cache is empty. The builder itself is
                // returned, so anything a caller appends to it shows up in every later read.
                if (_tabPageJS == null)
                {
                    _tabPageJS = new StringBuilder();
                    _tabPageJS.Append("<script type=\"text/javascript\" language=\"javascript\">");
                    // MergeNewLineHtml and MergeBlankHtml only lay out the emitted script. For
                    // example, MergeNewLineHtml(1) + MergeBlankHtml(2) adds "\n\t\t", which puts
                    // the next statement two tabs deep.
                    _tabPageJS.Append(MergeNewLineHtml(1));
                    // isObject returns true only for a value that is neither null nor undefined;
                    // setTab uses it to stop quietly when an element is not on the page.
                    _tabPageJS.Append("function isObject(obj)");
                    _tabPageJS.Append(MergeNewLineHtml(1));
                    _tabPageJS.Append("{");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(1));
                    _tabPageJS.Append("if (obj != null && typeof(obj) !=\"undefined\")");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(1));
                    _tabPageJS.Append("{");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(2));
                    _tabPageJS.Append("return true;");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(1));
                    _tabPageJS.Append("}");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(1));
                    _tabPageJS.Append("else");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(1));
                    _tabPageJS.Append("{");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(2));
                    _tabPageJS.Append("return false;");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(1));
                    _tabPageJS.Append("}");
                    _tabPageJS.Append(MergeNewLineHtml(1));
                    _tabPageJS.Append("}");
                    _tabPageJS.Append(MergeNewLineHtml(1));
                    // setTab(oElementID, oIndex) switches the tab control whose server ID is
                    // oElementID to the tab at position oIndex. It marks that header cell with the
                    // hover class and shows that tbody.
                    _tabPageJS.Append("function setTab(oElementID,oIndex)");
                    _tabPageJS.Append(MergeNewLineHtml(1));
                    _tabPageJS.Append("{");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(1));
                    // The ID suffixes looked up here must match the IDs written by
                    // TabPageHeadHtmlBuilder and by the hidden input the web control renders.
                    _tabPageJS.Append("var tabPageMenu = document.getElementById(oElementID + \"_Menu\");"); _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(1));
                    _tabPageJS.Append("if(!isObject(tabPageMenu))");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(2));
                    _tabPageJS.Append("return;");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(1));
                    _tabPageJS.Append("var tabPageContent = document.getElementById( oElementID + \"_Content\");");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(1));
                    _tabPageJS.Append("if(!isObject(tabPageContent))");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(2));
                    _tabPageJS.Append("return;");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(1));
                    // The hidden input holds the current index. If the input is missing, for
                    // example because no tab was rendered, setTab does nothing.
                    _tabPageJS.Append("var tabPageSelectIndex = document.getElementById( oElementID + \"_SelectIndex\");");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(1));
                    _tabPageJS.Append("if(!isObject(tabPageSelectIndex))");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(2));
                    _tabPageJS.Append("return;");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(1));
                    // When the stored index and the requested index are both 0, nothing is
                    // redrawn. Any other call first records oIndex in the hidden input.
                    _tabPageJS.Append("if(tabPageSelectIndex.value==0 && oIndex ==0)");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(1));
                    _tabPageJS.Append("{");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(2));
                    _tabPageJS.Append("return;");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(1));
                    _tabPageJS.Append("}");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(1));
                    _tabPageJS.Append("else");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(1));
                    _tabPageJS.Append("{");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(2));
                    _tabPageJS.Append("tabPageSelectIndex.value = oIndex;");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(1));
                    _tabPageJS.Append("}");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(1));
                    // Walks every td in the single menu row. The cell whose position equals oIndex
                    // gets "hover", and every other cell has its class cleared.
                    _tabPageJS.Append("for(i=0;i<tabPageMenu.rows[0].cells.length;i++)");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(1));
                    _tabPageJS.Append("{");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(2));
                    _tabPageJS.Append("tabPageMenu.rows[0].cells[i].className = (i==oIndex) ? \"hover\" : \"\";");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(1));
                    _tabPageJS.Append("}");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(1));
                    // One tbody per tab sits in the _Content table in the same order as the header
                    // cells. For example, setTab('tabs',2) shows tBodies[2] and hides the rest.
                    _tabPageJS.Append("for(j=0;j<tabPageContent.tBodies.length;j++)");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(1));
                    _tabPageJS.Append("{");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(2));
                    _tabPageJS.Append("tabPageContent.tBodies[j].style.display= (j==oIndex) ? \"block\" : \"none\";");
                    _tabPageJS.Append(MergeNewLineHtml(1) + MergeBlankHtml(1));
                    _tabPageJS.Append("}");
                    _tabPageJS.Append(MergeNewLineHtml(1));
                    _tabPageJS.Append("}"); _tabPageJS.Append(MergeNewLineHtml(1));
                    // The closing script tag ends the builder, so it can be written into the page
                    // as one startup script.
                    _tabPageJS.Append("</script>");
                }
                return _tabPageJS;
            }
            // Replacing the script here changes what every later read of TabPageJS returns.
            set { _tabPageJS = value; }
        }

        /// <summary>
        /// 底部div
        /// </summary>
        public StringBuilder DivFootContainer
        {
            get
            {
                // The closing tags are built once. They end the _Content table and the three divs
                // left open by DivHeadContainer and TabPageHeadHtmlBuilder, in that nesting order.
                if (_divFootContainer == null)
                {
                    _divFootContainer = new StringBuilder();
                    _divFootContainer.Append("</table>");
                    _divFootContainer.Append("</div>");
                    _divFootContainer.Append("</div>");
                    _divFootContainer.Append("</div>");
                }
                return _divFootContainer;
            }
            set { _divFootContainer = value; }
        }

        /// <summary>
        /// div头部部分
        /// </summary>
        public StringBuilder DivHeadContainer
        {
            get
            {
                if (_divHeadContainer == null)
                {
                    _divHeadContainer = new StringBuilder();
                    // Opens the outermost wrapper div, which DivFootContainer's last closing tag
                    // ends.
                    _divHeadContainer.Append("<div class=\"tabPages\">");
                }
                return _divHeadContainer;
            }
            set { _divHeadContainer = value; }
        }

        /// <summary>
        /// 索引 ASP.NET Tab控件 body 
        /// </summary>
        public StringBuilder TabPageContentBuilder
        {
            get
            {
                if (_tabPageContentBuilder == null)
                {


                    _tabPageContentBuilder = new StringBuilder();
                    // Unlike TabPageHeadHtmlBuilder, this template closes its own table and both
                    // divs, so it stands alone around whatever is passed as {1}.
                    _tabPageContentBuilder.Append("<div class=\"tabPageContentBox\">");
                    _tabPageContentBuilder.Append("<div class=\"tabPageContent\">");
                    // A composite format string for String.Format: {0} is the control ID and {1}
                    // the body.
                    _tabPageContentBuilder.Append("<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\" width=\"100%\" id=\"{0}_Content\">");
                    _tabPageContentBuilder.Append("{1}");
                    _tabPageContentBuilder.Append("</table>");
                    _tabPageContentBuilder.Append("</div>");
                    _tabPageContentBuilder.Append("</div>");
                }
                return _tabPageContentBuilder;
            }
            set { _tabPageContentBuilder = value; }
        }

        /// <summary>
        /// 1个ASP.NET Tab控件的 Html
        /// </summary>
        public StringBuilder TabPageHeadHtmlBuilder
        {
            get
            {
                if (_tabPageHeadHtmlBuilder == null)
                {


                    // This template has no setter, so its default markup is the only value it can
                    // hold.
                    _tabPageHeadHtmlBuilder = new StringBuilder();
                    _tabPageHeadHtmlBuilder.Append("<div class=\"tabPageMenuBox\">");
                    // {0} appears twice in this template, once for the _Menu table and once for
                    // the _Content table, so one format argument sets both IDs that setTab derives
                    // from the same control ID.
                    _tabPageHeadHtmlBuilder.Append("<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\" id=\"{0}_Menu\">");
                    // Every tab header is a td in this single row, which the script reaches
                    // through tabPageMenu.rows[0].cells.
                    _tabPageHeadHtmlBuilder.Append("<tr style=\"cursor: hand\" align=\"center\">");
                    _tabPageHeadHtmlBuilder.Append("{1}");
                    _tabPageHeadHtmlBuilder.Append("</tr>");
                    _tabPageHeadHtmlBuilder.Append("</table>");
                    _tabPageHeadHtmlBuilder.Append("</div>");
                    // After the menu is closed, the content wrappers and the _Content table are
                    // opened but left unclosed, so the tab bodies can be written next and
                    // DivFootContainer can end them.
                    _tabPageHeadHtmlBuilder.Append("<div class=\"tabPageContentBox\">");
                    _tabPageHeadHtmlBuilder.Append("<div class=\"tabPageContent\">");
                    _tabPageHeadHtmlBuilder.Append("<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\" width=\"100%\" id=\"{0}_Content\">");
                }
                return _tabPageHeadHtmlBuilder;
            }

        }

        /// <summary>
        /// Tab控件不能被删除
        /// </summary>
        public static string TabStartHtml
        {
            // Returns a new string on every read and overwrites this thread's static builder each
            // time. Its placeholders are {0} for the ID and {1} for the menu items.
            get
            {
                // A new builder is assigned before appending, so repeated reads do not accumulate
                // text.
                _tabStartHtmlBuilder = new StringBuilder();
                _tabStartHtmlBuilder.Append("<div class=\"tabPages\">");
                _tabStartHtmlBuilder.Append("\n<div class=\"tabPageBox\">");
                _tabStartHtmlBuilder.Append("\n<ul id=\"{0}_Menu\" class=\"tabPageMenu\">");
                // {1} sits inside the ul, so the items passed in are expected to be list entries.
                _tabStartHtmlBuilder.Append("\n{1}");
                _tabStartHtmlBuilder.Append("\n</ul>");
                _tabStartHtmlBuilder.Append("\n</div>");
                _tabStartHtmlBuilder.Append("\n<div class=\"tbPageMainBox\">");
                // The three divs opened from here on stay open for TabEndHtml to close.
                _tabStartHtmlBuilder.Append("\n<div class=\"main\" id=\"{0}_Main\">");
                return _tabStartHtmlBuilder.ToString();
            }
        }

        /// <summary>
        /// Tab控件不能被删除
        /// </summary>
        public static string TabEndHtml
        {
            get
            {
                // The three closing tags pair with the tbPageMainBox, main and tabPages divs that
                // TabStartHtml leaves open.
                _tabEndHtmlBuilder = new StringBuilder();
                _tabEndHtmlBuilder.Append("\n</div>");
                _tabEndHtmlBuilder.Append("\n</div>");
                _tabEndHtmlBuilder.Append("\n</div>");
                return _tabEndHtmlBuilder.ToString();
            }
        }

        /// <summary>
        /// ASP.NET tab控件 1个Tab样式
        /// </summary>
        public string TabPageBuilder
        {
            get
            {
                // Format string for one header cell: {0} is the cell text, {1} the control ID, {2}
                // the tab index passed to setTab, {3} the class and {4} the title.
                return "\n<td onclick=\"setTab('{1}',{2})\" class=\"{3}\" title=\"{4}\">{0}</td>";
            }
        }

        /// <summary>
        /// ASP.NET Tab 控件内容部分
        /// 先1个tr 后替换
        /// </summary>
        public string TabContentHtml
        {
            get
            {
                // Format string for one tab body: {0} takes the tbody attributes, for example a
                // style, and {1} the cells of its single row.
                return "\n<tbody {0}><tr>{1}</tr></tbody>";
            }
        }
        #endregion Properties

        #region Methods (2)
        // Private Methods (2) 

        /// <summary>
        /// 将空白行进行合并
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        private string MergeNewLineHtml(int count)
        {
            // A zero or negative count yields an empty string, not an exception.
            if (count <= 0)
            {
                return string.Empty;
            }

            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < count; i++)
            {
                // Appends count newline characters; for example, a count of 2 gives "\n\n".
                builder.Append("\n");
            }
            return builder.ToString();
        }

        /// <summary>
        /// 将空格进行合并
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        private string MergeBlankHtml(int count)
        {
            // Like MergeNewLineHtml, a count of zero or less yields an empty string.
            if (count <= 0)
            {
                return string.Empty;
            }

            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < count; i++)
            {
                // Each count adds one tab character, which sets the indentation depth in the
                // generated script.
                builder.Append("\t");
            }
            return builder.ToString();
        }

        #endregion Methods
    }
}
