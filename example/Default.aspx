<%@ Page Language="C#" Culture="en-US" %>
<%@ Register TagPrefix="cc" Namespace="CustomControls" Assembly="DatePicker" %>
<script runat="server">
	void Clear_Click(object sender, EventArgs e)
	{
		dp.Clear();
	}
	void Set_Click(object sender, EventArgs e)
	{
		dp.Date = new DateTime(2030, 1, 15);
	}
	void Page_PreRender(object sender, EventArgs e)
	{
		result.Text = "ChsDate=" + dp.ChsDate + " Date=" + dp.Date.ToShortDateString() + " isEmpty=" + dp.isEmpty;
	}
</script>
<script src="/DatePicker.js"></script>
<script>
	function showBox(box)
	{
		seen.textContent = box.value;
	}
</script>
<form runat="server">
	<cc:DatePicker id="dp" runat="server" txtWidth="120" tab="3" onFocusOut="showBox" />
	<asp:Button id="show" runat="server" Text="Show" />
	<asp:Button id="clear" runat="server" Text="Clear" OnClick="Clear_Click" />
	<asp:Button id="set" runat="server" Text="Set" OnClick="Set_Click" />
	<p><asp:Label id="result" runat="server" /></p>
	<p id="seen"></p>
</form>
