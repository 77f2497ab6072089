/*
 * An ASP.NET web control that renders a text input and a calendar image, then reads its value back
 * from the posted form. CreateChildControls fixes a per-instance input name in ViewState so that
 * later postbacks find the same form field. Date, ChsDate and isEmpty all read that field, but a
 * value assigned through Date or Clear takes priority when rendering. RenderContents builds the
 * markup as literal child controls and renders them in order.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;

namespace CustomControls
{
	[ToolboxData("<{0}:DatePicker runat=server></{0}:DatePicker>"),
	Designer(typeof(DatePickerDesigner))]
	public class DatePicker : System.Web.UI.WebControls.WebControl
	{
		private string txtID;
		private DateTime _date = DateTime.Now;
		private bool _clear = false;
		private bool _set = false;
		private int _txtwidth = 90;
		private int _tab = 0;
		private string _focusout = string.Empty;
		public bool isEmpty
		{
			set{
				_clear = value;
			}
			get{
				// On the first load nothing has been posted, so the flag set by Clear or the Date
				// setter decides.
				if(this.Page != null && !this.Page.IsPostBack)
					return _clear;
				this.EnsureChildControls();
				// A missing or whitespace-only posted field counts as empty.
				if(this.Page != null && this.Page.Request.Form [txtID] != null)
					
					if (this.Page.Request.Form[txtID].Trim() != "")
						return false;
				return true;			
			}
			
		}
		public string onFocusOut
		{
			set{
				_focusout = value;
			}
		}
		public int txtWidth{
			set{
				_txtwidth = value;
			}
		}
		public int tab{
			set{
				_tab = value;
			}
		}
		public DateTime Date{
			get{
				this.EnsureChildControls();
				// Posted text is used only until Date is assigned; unparsable text becomes
				// DateTime.MinValue, which RenderContents shows as an empty value.
				if(this.Page.Request.Form[txtID] != null)	
				if (!_set)
				{
					try{		
						_date = DateTime.Parse(this.Page.Request.Form[txtID]);
					}catch(System.Exception ){
						_date = DateTime.MinValue;}
				}
				return _date;
			}
			set{
				_date = value;
				_clear = false;
				_set = true;
			}
		}
		public string ChsDate{
			get{
				this.EnsureChildControls();
				if(this.Page.Request.Form[txtID] != null)	
					if (!_set)
				{
					try{		
						// A parsable posted value is reformatted as year-month-day with dashes;
						// anything else yields an empty string.
						return DateTime.Parse(this.Page.Request.Form[txtID]).ToString("yyyy-MM-dd");
					}catch(System.Exception ){
						return "";
					}
				}
				return "";
			}
		}
		public void Clear(){
			_clear = true;
		}
		protected override void CreateChildControls()
		{
			if (this.ViewState["id"] == null)
			{
				// The name is written unquoted into script calls, so replacing the GUID's dashes
				// keeps it a single identifier.
				txtID = "cz" + System.Guid.NewGuid().ToString();
				txtID = txtID.Replace("-","y");
				// Keeping the name in ViewState gives the input the same name on each postback, so
				// Request.Form lookups match it.
				this.ViewState["id"] = txtID;
			}
			else
				txtID = this.ViewState["id"].ToString();
		}
		protected override void RenderContents(HtmlTextWriter writer)
		{
			this.EnsureChildControls();
			// Reading Date here picks up any posted value before rendering.
			_date = Date;
			string dt;
			if (_clear || _date == DateTime.MinValue)
				dt = "";
			else
				dt = _date.ToShortDateString();
			// The onfocusout attribute is left open so the optional handler call can be appended;
			// the next literal closes it.
			Controls.Add(new LiteralControl("<input name='"+txtID+"' type=\"text\" id='"+txtID+"' value='"+dt+"' style=\"width:"+ _txtwidth.ToString()  +"px;\" tabIndex=\""+_tab.ToString()+"\" class='txt' onfocusout='ChkCZDate("+txtID+");"));
			if (_focusout != string.Empty)
				this.Controls.Add(new LiteralControl (_focusout + "(" + txtID + ");"));
			this.Controls.Add(new LiteralControl("'/>"));
			this.Controls.Add(new LiteralControl ("\n<IMG SRC=\"/images/Calendar1.gif\" style='cursor:hand' align=\"AbsMiddle\" onclick='javascript:Cal_dropdown(" + txtID + ")'>\n"));
			foreach (Control c in Controls)
			{
				c.RenderControl(writer);
			}
		}

	}
	public class DatePickerDesigner : ControlDesigner
	{
		public override string GetDesignTimeHtml()
		{ 
			StringWriter sw = new StringWriter(); 
			HtmlTextWriter tw = new HtmlTextWriter(sw); 
			// The designer shows a fixed 90px input with today's date and ignores the control's
			// settings.
			tw.Write("<input name='dp' type=\"text\" value='"+ System.DateTime.Now.ToShortDateString() +"' style=\"width:90px;\"/>");
			tw.Write("<IMG SRC=\"/images/Calendar1.gif\" style='cursor:hand' align=\"AbsMiddle\">");

			return sw.ToString();
		}
	}
}
