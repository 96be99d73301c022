<%@ Page Language="C#" Inherits="About" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Tentang SIPKD</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
  <asp:GridView ID="GridView1" runat="server" />
  <input id="File1" type="file" runat="server" />
  <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Simpan" OnClick="ubtn_Save_Click" />
</form>
</body>
</html>
