/*
 * Lists the client events that can switch tabs: click, hover, or hover with a return to the first
 * tab.
 */
namespace Melmemex.RalviRex.FrameWork.WebControls.TabWebControl
{
    /// <summary>
    /// 自定义枚举类 为将其传递到属性中，使其在属性窗口中能下拉图示，便于编程人员选择。
    /// </summary>
    public class TabPageEnum
    {
        public TabPageEnum()
        { }

        public enum TabPagClientEvent
        {
            onclick,
            onmouseover,
            onmouseout_onmouseover
        }
    }
}
