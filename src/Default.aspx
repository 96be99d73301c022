<%@ Page Language="C#" MasterPageFile="~/MasterPage/List0Master.master" Title="SIPKD" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        ((List0Master)Master).DTSession = (Talteno.Valid49.BO.DataSession)Session["backupdatasession"];
    }
</script>
<asp:Content ContentPlaceHolderID="Isi" runat="server" />
