<%@ Page Language="C#" AutoEventWireup="true" Inherits="RASP1._Default" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Key figures</title></head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" />
        <asp:Chart ID="AlrilioAXChart1" runat="server"><Series><asp:Series Name="AlrilioAXSeries1" /></Series></asp:Chart>
        <asp:Chart ID="AlrilioChart82" runat="server"><Series><asp:Series Name="AlrilioSeries82" /><asp:Series Name="AlrilioSeries821" /></Series></asp:Chart>
        <asp:Chart ID="Chart1" runat="server"><Series><asp:Series Name="Series1" /></Series></asp:Chart>
        <asp:Chart ID="AlrilioChart81" runat="server" />
        <asp:Chart ID="Chart2" runat="server" />
        <asp:Silverlight ID="AlrilioXaml1" runat="server" />
    </form>
</body>
</html>
