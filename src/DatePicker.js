// Client script of CustomControls.DatePicker; box is the text box element.
var czCal = null;

// The date that s writes as M/d/yyyy, or null when it is no real date.
function CZParse(s)
{
	var m = /^(\d\d?)\/(\d\d?)\/(\d{4})$/.exec(s);
	var d = m && new Date(m[3], m[1] - 1, m[2]);
	return d && d.getMonth() == m[1] - 1 && d.getDate() == m[2] ? d : null;
}

function ChkCZDate(box)
{
	if (box.value != "" && !CZParse(box.value))
	{
		alert("Not a date: " + box.value + " (M/d/yyyy)");
		box.value = "";
	}
}

function Cal_dropdown(box)
{
	var d = CZParse(box.value) || new Date();
	Cal_month(box, d.getFullYear(), d.getMonth());
}

function Cal_month(box, y, m)
{
	var first = new Date(y, m, 1), r = box.getBoundingClientRect();
	y = first.getFullYear();
	m = first.getMonth();
	var go = "<td onclick='Cal_month(" + box.id + "," + y + ",";
	var html = go + (m - 1) + ")'>&lt;<td colspan=5>" + (m + 1) + "/" + y + go + (m + 1) + ")'>&gt;<tr>";
	for (var i = 1 - first.getDay(); i <= new Date(y, m + 1, 0).getDate(); i++)
		html += (i > 0 ? "<td onclick='" + box.id + ".value=\"" + (m + 1) + "/" + i + "/" + y + "\";czCal.remove()'>" + i : "<td>") + ((i + first.getDay()) % 7 ? "" : "<tr>");
	if (czCal)
		czCal.remove();
	czCal = document.body.appendChild(document.createElement("table"));
	czCal.style.cssText = "position:absolute;background:#fff;left:" + (r.left + scrollX) + "px;top:" + (r.bottom + scrollY) + "px";
	czCal.innerHTML = html;
}
