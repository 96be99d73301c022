<%@ Page Language="C#" MasterPageFile="~/MasterPage/ListMaster.master" Inherits="Restore" Title="Restore" %>
<asp:Content ContentPlaceHolderID="Isi" runat="server" />
