<%@ Page Language="C#" %>
<%@ Register Assembly="TabWebControl" Namespace="Melmemex.RalviRex.FrameWork.WebControls.TabWebControl" TagPrefix="tab" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        // The hidden field carries the tab chosen in the browser back, so it stays shown.
        if (IsPostBack)
        {
            Tabs.SelectIndex = int.Parse(Request.Form[Tabs.ID + "_SelectIndex"]);
        }
    }
</script>
<!DOCTYPE html>
<html>
<head>
    <title>Tab control example</title>
    <style>
        .tabPageMenuBox td { padding: 4px 16px; border: 1px solid #999; background: #eee; cursor: pointer; }
        .tabPageMenuBox td.hover { background: #369; color: #fff; font-weight: bold; }
        .tabPageContent { border: 1px solid #999; padding: 8px; margin-bottom: 8px; }
    </style>
</head>
<body>
    <form id="Form" runat="server">
        <tab:TabControlWebControl ID="Tabs" runat="server" TabPagClientEvent="onclick">
            <tab:TabPageItem runat="server" Text="News">
                The latest news. <asp:Label runat="server" Text="Posted today." />
            </tab:TabPageItem>
            <tab:TabPageItem runat="server" Text="Search" TabPageToolTip="Find a page">
                Look for a page: <asp:TextBox ID="Query" runat="server" />
            </tab:TabPageItem>
            <tab:TabPageItem runat="server" Text="About">
                About this site. <asp:HyperLink runat="server" NavigateUrl="Default.aspx" Text="Start again" />
            </tab:TabPageItem>
        </tab:TabControlWebControl>
        <asp:Button ID="Post" runat="server" Text="Post" />
    </form>
</body>
</html>
