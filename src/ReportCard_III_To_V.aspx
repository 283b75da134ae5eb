<%@ Page Language="C#" MasterPageFile="~/MarkMod/CAMSubSiteMaster.master" AutoEventWireup="true" Inherits="ReportCard_III_To_V" Title="Report Card" %>

<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <br />
    <center>
        <asp:Label ID="lbl" runat="server" Text="Report Card" Font-Bold="true" Font-Names="Book Antiqua" Font-Size="Large" ForeColor="Green"></asp:Label>
    </center>
    <br />
    <center>
        <table style="width: 1000px; background-color: #0CA6CA; font-family: Book Antiqua; font-weight: bold;">
            <tr>
                <td><asp:Label ID="lblCollege" runat="server" Text="College"></asp:Label></td>
                <td><asp:DropDownList ID="ddlCollege" runat="server" Width="220px" AutoPostBack="true" OnSelectedIndexChanged="ddlCollege_SelectedIndexChanged"></asp:DropDownList></td>
                <td><asp:Label ID="lblBatch" runat="server" Text="Batch"></asp:Label></td>
                <td><asp:DropDownList ID="ddlBatch" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBatch_SelectedIndexChanged"></asp:DropDownList></td>
                <td><asp:Label ID="lblDegree" runat="server" Text="Degree"></asp:Label></td>
                <td><asp:DropDownList ID="ddlDegree" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDegree_SelectedIndexChanged"></asp:DropDownList></td>
                <td><asp:Label ID="lblDept" runat="server" Text="Department"></asp:Label></td>
                <td><asp:DropDownList ID="ddlBranch" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBranch_SelectedIndexChanged"></asp:DropDownList></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblSem" runat="server" Text="Semester"></asp:Label></td>
                <td><asp:DropDownList ID="ddlSem" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSem_SelectedIndexChanged"></asp:DropDownList></td>
                <td><asp:Label ID="lblsec" runat="server" Text="Section"></asp:Label></td>
                <td><asp:DropDownList ID="ddlSec" runat="server"></asp:DropDownList></td>
                <td><asp:Button ID="btnGenerate" runat="server" Text="Generate" OnClick="btnGenerate_Click" /></td>
                <td colspan="3"><asp:LinkButton ID="lnlbtnHeaderSettings" runat="server" Text="Header Settings" OnClick="lnlbtnHeaderSettings_Click"></asp:LinkButton></td>
            </tr>
        </table>
        <br />
        <asp:Label ID="lblErrSearch" runat="server" ForeColor="Red" Font-Bold="true" Visible="false"></asp:Label>
        <div id="divHeaderSettings" runat="server" visible="false">
            <asp:CheckBox ID="cbHeaderBased" runat="server" Text="Header Settings On" />
            <asp:GridView ID="gvHeaderSettings" runat="server" AutoGenerateColumns="false" OnDataBound="gvHeaderSettings_OnDataBound">
                <Columns>
                    <asp:TemplateField HeaderText="Header">
                        <ItemTemplate>
                            <asp:Label ID="lblHeaderName" runat="server" Text='<%# Eval("Header_Name") %>'></asp:Label>
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Show">
                        <ItemTemplate>
                            <asp:CheckBox ID="chkSetOrReset" runat="server" Checked='<%# Convert.ToString(Eval("SetOrReset")) == "1" %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
            <asp:Button ID="btnSaveHeader" runat="server" Text="Save" OnClick="btnSaveHeader_Click" />
            <asp:Button ID="btnCloseHeader" runat="server" Text="Close" OnClick="btnCloseHeader_Click" />
        </div>
    </center>
</asp:Content>
