/*
 * Defines one tab page: a web control whose Text and TabPageToolTip fill the header cell and whose
 * child controls are rendered into the tab body. It can hold any child except another TabPageItem,
 * which AddedControl rejects with an ArgumentException.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;


namespace Melmemex.RalviRex.FrameWork.WebControls.TabWebControl
{
	/// <summary>
	/// TabPageItem 的摘要说明
	/// </summary>
    [Designer(typeof(TabControlViewDesigner))]
    [DefaultProperty("Text")]
    [ParseChildren(false)]
    [PersistChildren(true)]
    [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
                                    
    public class TabPageItem : WebControl    
    {
        /// <summary>
        /// Defaults to an empty string, so a tab built without a name renders an empty header cell.
        /// </summary>
        private string _text = string.Empty;
        /// <summary>
        /// Separate from the inherited ToolTip; the tab control reads this value for the header
        /// cell's title and omits the title when it is null or empty.
        /// </summary>
        private string _toolTip = string.Empty;

        /// <summary>
        /// 不建议使用空构造函数 使用传入TabName名称的构造函数
        /// </summary>
        public TabPageItem()
            : this(string.Empty)
        {
        }

        /// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="tabName">选项卡名称</param>
        public TabPageItem(string tabName)
        {
            // The name is stored as given, including null.
            this._text = tabName;
        }

        /// <summary>
        /// 选项卡项名称
        /// </summary>
        [
        Description("tabpage项的文本"),//鼠标移动到属性上面就会以弹出窗口的形式显示ToolTip
        Localizable(true), Bindable(true),
        DefaultValue(""),
        ]
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        /// <summary>
        /// 鼠标启动ToolTip属性
        /// </summary>
        [
        Description("将鼠标停靠在控件上时显示的工具提示"),
        Localizable(true), Bindable(true),
        DefaultValue(""),
        ]
        public string TabPageToolTip
        {
            get
            {
                return _toolTip;
            }

            set
            {
                this._toolTip = value;
            }
        }

        /// <summary>
        /// 将子控件添加到 System.Web.UI.Control 控件的 System.Web.UI.ControlCollection 中
        /// </summary>
        /// <param name="control">将添加到 System.Web.UI.Control 集合中的 System.Web.UI.Control</param>
        /// <param name="index">控件在 System.Web.UI.ControlCollection 中的索引位置
        /// 一般不使用
        /// </param>
        protected override void AddedControl(Control control, int index)
        {
            // Nesting one page inside another is refused by throwing before the base class
            // processes the added control.
            if (control is TabPageItem)
            {
                throw new ArgumentException("TabPageItem控件不能直接嵌套TabPageItem控件");
            }
            base.AddedControl(control, index);

        }
    }
}
