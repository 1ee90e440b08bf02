using System.Web.UI.Design;

namespace Melmemex.RalviRex.FrameWork.WebControls.TabWebControl
{
    /// <summary>
    /// TabControlWebControl 和 TabPageItem 的设计时支持
    /// </summary>
    public class TabControlViewDesigner : ContainerControlDesigner
    {
    }
}
