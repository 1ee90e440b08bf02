/*
 * Holds the tab control's children and admits only TabPageItem through Add, AddAt and Remove, each
 * throwing an ArgumentException for any other control type. The typed indexer relies on that rule
 * to cast each entry back to TabPageItem. RemoveAt rejects only negative indexes itself and leaves
 * the upper bound to the base class.
 */
using System.Web;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Permissions;

namespace Melmemex.RalviRex.FrameWork.WebControls.TabWebControl
{
    /// <summary>
    /// TabPageItem子集合
    /// </summary>
    [AspNetHostingPermission(SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal),
    AspNetHostingPermission(SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal)]
    public class TabPageItemCollection : ControlCollection
    {
        #region Constructors (1)

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="oControl">父容器控件</param>
        public TabPageItemCollection(Control oControl)
            : base(oControl)
        {
        }

        #endregion Constructors

        #region Indexers (1)

        /// <summary>
        /// 索引
        /// </summary>
        public new TabPageItem this[int index]
        {
            get
            {
                // The cast holds for entries that came through Add or AddAt, which admit only
                // TabPageItem.
                return (TabPageItem)base[index];
            }

        }

        #endregion Indexers

        #region Methods (7)

        // Public Methods (7) 

        /// <summary>
        /// 添加元素
        /// </summary>
        /// <param name="oControl">控件</param>
        public override void Add(Control oControl)
        {
            // Despite its wording, the message is raised for any control that is not a
            // TabPageItem, null included.
            if (!(oControl is TabPageItem))
            {
                throw new ArgumentException("您设置的控件必须是ASP.NET服务器端控件");
            }
            base.Add(oControl);
        }

        /// <summary>
        /// 在指定位置添加元素
        /// </summary>
        /// <param name="index">索引</param>
        /// <param name="child">控件</param>
        public override void AddAt(int index, Control child)
        {
            if (!(child is TabPageItem))
            {
                throw new ArgumentException("您设置的控件必须是ASP.NET服务器端控件");
            }
            base.AddAt(index, child);
        }

        /// <summary>
        /// 项移除时间
        /// </summary>
        /// <param name="value">控件</param>
        public override void Remove(Control value)
        {
            // Removal is type-checked like insertion, so a null or non-TabPageItem argument throws
            // before the base class is reached.
            if (!(value is TabPageItem))
            {
                throw new ArgumentException("您设置的控件必须是ASP.NET服务器端控件");
            }
            base.Remove(value);
        }

        /// <summary>
        /// 指定位置移除元素
        /// </summary>
        /// <param name="index">索引</param>
        public override void RemoveAt(int index)
        {
            // A negative index throws here, while an index past the end is handled by the base
            // class.
            if (index < 0)
            {
                throw new ArgumentException("您提供的索引值不正确");
            }
            base.RemoveAt(index);
        }



        #endregion Methods
    }
}
