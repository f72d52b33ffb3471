/*
 * A bare form: the constructor lays out only its size and title and attaches a Load handler that
 * does nothing, so no resource data is read or written.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DEPOT.Forms
{
	public class frmEditScriptResource : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;

		public frmEditScriptResource()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			// 
			// frmEditScriptResource
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "frmEditScriptResource";
			this.Text = "frmEditScriptResource";
			this.Load += new System.EventHandler(this.frmEditScriptResource_Load);

		}

		private void frmEditScriptResource_Load(object sender, System.EventArgs e)
		{
		
		}
	}
}
