<%@ Page Language="C#" Inherits="Sipkd" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>SIPKD</title></head>
<body>
<form id="form1" runat="server">
  <asp:Panel ID="PnlSipkd" runat="server" />
  <p>User ID <asp:TextBox ID="utxt_Userid" runat="server" /></p>
  <p>Password <asp:TextBox ID="utxt_Pwd" runat="server" TextMode="Password" /></p>
  <p>Tahun <asp:DropDownList ID="uddl_Thn" runat="server" /></p>
  <p>Sufix <asp:TextBox ID="utxt_dbname" runat="server" /></p>
  <p>Server <asp:TextBox ID="utxt_server" runat="server" /></p>
  <p>
    <asp:ImageButton ID="ubtn_ok" runat="server" CommandName="anggaran" AlternateText="Anggaran" OnClick="ubtn_ok_Click" />
    <asp:ImageButton ID="ubtn_okk" runat="server" CommandName="skpd" AlternateText="SKPD" OnClick="ubtn_ok_Click" />
    <asp:ImageButton ID="ubtn_okkk" runat="server" CommandName="skpkd" AlternateText="SKPKD" OnClick="ubtn_ok_Click" />
    <asp:ImageButton ID="ubtn_okkkk" runat="server" CommandName="pembukuan" AlternateText="Pembukuan" OnClick="ubtn_ok_Click" />
    <asp:ImageButton ID="ubtn_okkkkk" runat="server" CommandName="pengaturan" AlternateText="Pengaturan" OnClick="ubtn_ok_Click" />
  </p>
  <p>
    <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Perencanaan" OnClick="ubtn_perencanaan_Click" />
    <asp:ImageButton ID="ubtn_koneksi" runat="server" AlternateText="Ganti Koneksi" OnClick="ubtn_koneksi_Click" />
  </p>
  <p><asp:Label ID="ulbl_tglapp" runat="server" /></p>
  <p><asp:Label ID="ulbl_tglapp0" runat="server" /> <asp:Label ID="ulbl_tglapp01" runat="server" /> <asp:Label ID="ulbl_tglapp02" runat="server" /></p>
  <p><asp:Label ID="Lblinfo" runat="server" /></p>
  <asp:HiddenField ID="utxt_value" runat="server" />
</form>
</body>
</html>
