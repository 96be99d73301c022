<%@ Page Language="C#" Inherits="Index" %>
<%@ Register Assembly="Stubs" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>SIPKD</title></head>
<body>
<form id="form1" runat="server">
  <ext:Panel ID="ulbl_infouser" runat="server" />
  <ext:TreePanel ID="TreePanel1" runat="server" OnNodeLoad="LoadPages" />
  <ext:Panel ID="hider" runat="server" />
</form>
</body>
</html>
