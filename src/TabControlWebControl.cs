/*
 * Renders a server-side tab control whose child TabPageItem controls each become one header cell
 * and one tbody. RenderContents first builds the header cells through CreateTabControlHtml. It
 * then writes the TabControlHtml wrappers, one tbody per item with only the selected one shown,
 * and the closing tags, and finally registers the setTab script with the page. The selected index
 * reaches the browser in a hidden input named after the control ID, which the script rewrites on
 * each switch. TabPagClientEvent decides whether a cell switches tabs on click, on hover, or on
 * hover with a return to the first tab on leaving.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Permissions;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace Melmemex.RalviRex.FrameWork.WebControls.TabWebControl
{
    /// <summary>
    /// TabControlWebControl 的摘要说明
    /// </summary>
    [Description("选项卡Web控件")]
    [ToolboxData("<{0}:TabControlWebControl runat=\"server\"></{0}:TabControlWebControl>")]
    [Designer(typeof(TabControlViewDesigner))]
    [ControlBuilder(typeof(MultiViewControlBuilder))]
    [DefaultProperty("SelectIndex")]
    [ParseChildren(typeof(TabPageItem))]
    public sealed class TabControlWebControl : WebControl
    {
        #region Fields (7)
        /// <summary>
        /// Created lazily by MyTabControlHtml, one per control, so its cached builders are not
        /// shared between controls.
        /// </summary>
        private TabControlHtml _tabControlHtml;

        /// <summary>
        /// Each new control reads the static property once and gets its own freshly built string.
        /// </summary>
        private string _tabStartHtml = TabControlHtml.TabStartHtml;
        private string _tabEndHtml = TabControlHtml.TabEndHtml;
        /// <summary>
        /// Holds the header cells built by CreateTabControlHtml, which RenderContents calls before
        /// it uses this field; it stays empty when there are no items.
        /// </summary>
        private string _tabPageHtml = string.Empty;
        private int _selectIndex;

        /// <summary>
        /// Suffix added to the control ID for the hidden input. It must equal the "_SelectIndex"
        /// suffix the script looks up, or setTab returns early.
        /// </summary>
        private string _hiddenInputName = "_SelectIndex";
        /// <summary>
        /// Format string in which {0} fills both ID and name and {1} the selected index.
        /// </summary>
        private string _hiddenSelectIndex = "<input type='hidden' ID='{0}' name='{0}' value='{1}'/>";

        /// <summary>
        /// Left unset, this holds the enum's first member, onclick.
        /// </summary>
        private TabPageEnum.TabPagClientEvent _tabPageClientEvent;

        #endregion Fields
        #region Constructors (1)

        /// <summary>
        /// 构造函数
        /// </summary>
		public TabControlWebControl() { }

        #endregion Constructors

        #region Properties (3)

        /// <summary>
        /// 创建TabControlHtml类实例
        /// </summary>
        private TabControlHtml MyTabControlHtml
        {
            get
            {
                if (_tabControlHtml == null)
                {
                    _tabControlHtml = new TabControlHtml();
                }
                return _tabControlHtml;
            }
        }

        /// <summary>
        /// 选项卡集合
        /// </summary>
        [Browsable(false),
        MergableProperty(true), PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        public TabPageItemCollection TabPageItems
        {
            get
            {
                // The cast holds because CreateControlCollection makes Controls a
                // TabPageItemCollection.
                return (TabPageItemCollection)this.Controls;
            }
        }

        /// <summary>
        /// 默认选中的哪一个tab索引
        /// </summary>
        [
        Description("选项卡容器默认选中的索引"),//鼠标移动到属性上面就会以弹出窗口的形式显示ToolTip
        Localizable(true), Bindable(true),
        DefaultValue("0")
        ]
        public int SelectIndex
        {
            set
            {
                // Stored as given, because markup sets it before the items are added; the range is
                // checked when it is read.
                this._selectIndex = value;
            }
            get
            {
                // Out-of-range values fall back to 0, checked against the item count at the time
                // of the read.
                if (_selectIndex < 0 || _selectIndex >= TabPageItems.Count)
                {
                    return 0;
                }
                return _selectIndex;
            }
        }

        /// <summary>
        /// tabPage项客户端事件
        /// </summary>
        [Description("选项卡支持的客户端事件"),
        Localizable(true), Bindable(true),
        ]
        public TabPageEnum.TabPagClientEvent TabPagClientEvent
        {
            get
            {
                return _tabPageClientEvent;
            }

            set
            {
                _tabPageClientEvent = value;
            }
        }

        #endregion Properties

        #region Methods (5)

        // Protected Methods (2) 

        /// <summary>
        /// 用未处理的文本值设置服务器控件列表的类型化对象
        /// </summary>
        /// <param name="obj">要添加的字符串</param>
        protected override void AddParsedSubObject(object obj)
        {
            // TabPageItem children are kept. LiteralControl children, such as whitespace between
            // tags, are dropped silently, and any other child type throws an HttpException.
            if (obj is TabPageItem)
            {
                this.Controls.Add((TabPageItem)obj);
            }
            else if (!(obj is LiteralControl))
            {
                throw new HttpException(
                    string.Format("MultiView_cannot_have_children_of_type '{0}'", obj.GetType().Name));
            }
        }

        /// <summary>
        /// 创建TabPageItemCollection实例
        /// </summary>
        /// <returns></returns>
        protected override ControlCollection CreateControlCollection()
        {
            // Making the collection typed restricts what can be added to TabPageItem and lets
            // TabPageItems cast Controls.
            return new TabPageItemCollection(this);
        }
        /// <summary>
        /// 渲染TabControlHtml
        /// </summary>
        /// <param name="writer">输出的HTML</param>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            //输出div和tab

            //取常见_tabPageHtml
            CreateTabControlHtml();
            // The header cells must already be in _tabPageHtml here, so the order of these writes
            // matters.
            writer.Write(this.MyTabControlHtml.DivHeadContainer.ToString());
            // HtmlTextWriter formats the template with the ID as {0} and the cells as {1}. Braces
            // in the cell text are harmless because it is an argument, not part of the format
            // string.
            writer.Write(this.MyTabControlHtml.TabPageHeadHtmlBuilder.ToString(), this.ID, _tabPageHtml);
            
            // Counts item positions, so tbody i matches header cell i and the index used in
            // setTab(id, i).
            int i = 0;
            foreach (TabPageItem item in TabPageItems)
            {

                //为每个page创建div
                if (i == this.SelectIndex)
                {
                    writer.Write("<tbody style=\"display: block;\">");
                }
                else
                {
                    writer.Write("<tbody style=\"display: none;\">");
                }
                //写tr
                writer.Write("<tr>");

                //一格占100% 中间是内容
                writer.Write("<td>");
                if (i == this.SelectIndex)
                {
                    // Only the selected tab's cell carries the hidden input. The script finds it
                    // by ID no matter which tbody it is in.
                    writer.Write(_hiddenSelectIndex, this.ID + _hiddenInputName, SelectIndex);
                }
                //将自定义控件写到td里
                item.RenderControl(writer);

                //td结束标签
                writer.Write("</td>");

                //tr结束标签
                writer.Write("</tr>");

                //tbody 结束标签
                writer.Write("</tbody>");
                i++;
            }
            // Closes the _Content table and the three divs opened by DivHeadContainer and
            // TabPageHeadHtmlBuilder.
            writer.Write(this.MyTabControlHtml.DivFootContainer.ToString());
            //特别注意这里  添加js代码到客户  

            ClientScriptManager scriptProxy = this.Page.ClientScript;

            // Because every control registers the same type and key, a page with several tab
            // controls emits the setTab script only once.
            scriptProxy.RegisterStartupScript(typeof(string), "TabPage",
                this.MyTabControlHtml.TabPageJS.ToString());
        }
/// <summary>
        /// 渲染tabControl的td
        /// </summary>
        private void CreateTabControlHtml()
        {
            // Collects every header cell in item order for the {1} slot of the menu row.
            StringBuilder builder = new StringBuilder();
            int count = this.TabPageItems.Count;
            //td 处理
            StringBuilder clientEventBuilder=null;
            // With no items the builder stays empty, giving an empty menu row.
            if (count > 0)
            {
                //以下为解析td    解析从此处开始
                int i = 0;
                //声明构建字符串类
                clientEventBuilder = new StringBuilder();
                foreach (TabPageItem item in TabPageItems)
                {   //逐个解析td  添加客户端事件
                    // The per-cell builder is reused, so it is emptied before each item.
                    clientEventBuilder.Remove(0, clientEventBuilder.Length);
                    clientEventBuilder.Append("<td");
                    //样式 被选取的td使用hover样式 通过_selectIndex判断
                    if (i == this.SelectIndex)
                    {
                        // The selected cell starts with the hover class, matching what setTab
                        // gives a cell when it is chosen.
                        clientEventBuilder.Append(" class=\"hover\"");
                    }

                    //添加tooltip
                    if (!string.IsNullOrEmpty(item.TabPageToolTip))
                    {
                        // The tooltip and text are HTML-encoded, so a quote or markup in them stays
                        // text.
                        clientEventBuilder.Append(" title=\"" + HttpUtility.HtmlAttributeEncode(item.TabPageToolTip) + "\"");
                    }
                    //单击事件处理

                    if (this.TabPagClientEvent == TabPageEnum.TabPagClientEvent.onclick)
                    {
                        // Parent is this control, because items are added to its collection. The
                        // call therefore passes the same ID used for the _Menu and _Content
                        // elements, together with this cell's position.
                        clientEventBuilder.Append(" onclick=\"setTab('" + item.Parent.ID + "'," + i + ")\"");
                    }
                    //鼠标移入事件处理

                    if (this.TabPagClientEvent == TabPageEnum.TabPagClientEvent.onmouseover)
                    {
                        clientEventBuilder.Append(" onmouseover=\"setTab('" + item.Parent.ID
                            + "'," + i + ")\"");
                    }

                    if (this.TabPagClientEvent ==
                        TabPageEnum.TabPagClientEvent.onmouseout_onmouseover)
                    {
                        // Entering a cell shows its tab, and leaving it calls setTab with 0. For
                        // example, hovering tab 2 and then moving away switches back to tab 0.
                        clientEventBuilder.Append(" onmouseover=\"setTab('" + item.Parent.ID + "'," + i + ")\""
                            + " onmouseout=\"setTab('" + item.Parent.ID + "',0)\"");
                    }
                    clientEventBuilder.Append(">");

                    // The text is encoded, so markup in a tab name appears literally.
                    clientEventBuilder.Append(HttpUtility.HtmlEncode(item.Text));


                    clientEventBuilder.Append("</td>");

                    // Only one event branch matches the enum value, so each cell gets either
                    // onclick, onmouseover, or onmouseover with onmouseout.
                    builder.Append(clientEventBuilder);
                    i++;
                }
            }
            // Overwritten on each render, so the cells always reflect the current items and
            // SelectIndex.
            _tabPageHtml = builder.ToString();
        }
        #endregion Methods
    }
}
