/*
 * A fixed-size dialog that starts on the format the caller passes and reports the radio button
 * left checked through ChangedMusicFormat. OK only closes the form, so the caller reads the
 * property after the dialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DEPOT.Forms
{
	/// <summary>
	/// Chooses the format of a music resource.
	/// </summary>
	public class frmEditMusicResource : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox fraFormat;
		private System.Windows.Forms.RadioButton radMIDI;
		private System.Windows.Forms.RadioButton radMOD;
		private System.Windows.Forms.RadioButton radMP3;
		private System.Windows.Forms.Button cmdOk;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Opens the form with the current format already chosen.
		/// </summary>
		public frmEditMusicResource(Classes.EnumTypes.MusicFormat currentFormat)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The designer has already checked MIDI. Checking another button in the same group box
			// clears it, and a value outside these three cases leaves MIDI checked.
			switch(currentFormat)
			{
				case Classes.EnumTypes.MusicFormat.Music_MIDI:
					radMIDI.Checked = true;
					break;
				case Classes.EnumTypes.MusicFormat.Music_MOD:
					radMOD.Checked = true;
					break;
				case Classes.EnumTypes.MusicFormat.Music_MP3:
					radMP3.Checked = true;
					break;
			}
		}

		/// <summary>
		/// The format chosen in the form
		/// </summary>
		public Classes.EnumTypes.MusicFormat ChangedMusicFormat
		{
			get
			{
				// MIDI is the fallback, so the property always returns one of the three formats,
				// even if no button is checked.
				if(radMOD.Checked)
					return Classes.EnumTypes.MusicFormat.Music_MOD;
				else if(radMP3.Checked)
					return Classes.EnumTypes.MusicFormat.Music_MP3;
				else
					return Classes.EnumTypes.MusicFormat.Music_MIDI;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.fraFormat = new System.Windows.Forms.GroupBox();
			this.radMIDI = new System.Windows.Forms.RadioButton();
			this.radMOD = new System.Windows.Forms.RadioButton();
			this.radMP3 = new System.Windows.Forms.RadioButton();
			this.cmdOk = new System.Windows.Forms.Button();
			this.fraFormat.SuspendLayout();
			this.SuspendLayout();
			// 
			// fraFormat
			// 
			this.fraFormat.Controls.Add(this.radMP3);
			this.fraFormat.Controls.Add(this.radMOD);
			this.fraFormat.Controls.Add(this.radMIDI);
			this.fraFormat.Location = new System.Drawing.Point(8, 8);
			this.fraFormat.Name = "fraFormat";
			this.fraFormat.Size = new System.Drawing.Size(200, 112);
			this.fraFormat.TabIndex = 0;
			this.fraFormat.TabStop = false;
			this.fraFormat.Text = "Music Format";
			// 
			// radMIDI
			// 
			this.radMIDI.Checked = true;
			this.radMIDI.Location = new System.Drawing.Point(16, 24);
			this.radMIDI.Name = "radMIDI";
			this.radMIDI.Size = new System.Drawing.Size(168, 24);
			this.radMIDI.TabIndex = 0;
			this.radMIDI.TabStop = true;
			this.radMIDI.Text = "MIDI";
			// 
			// radMOD
			// 
			this.radMOD.Location = new System.Drawing.Point(16, 52);
			this.radMOD.Name = "radMOD";
			this.radMOD.Size = new System.Drawing.Size(168, 24);
			this.radMOD.TabIndex = 1;
			this.radMOD.Text = "MOD (Trakker)";
			// 
			// radMP3
			// 
			this.radMP3.Location = new System.Drawing.Point(16, 80);
			this.radMP3.Name = "radMP3";
			this.radMP3.Size = new System.Drawing.Size(168, 24);
			this.radMP3.TabIndex = 2;
			this.radMP3.Text = "MP3";
			// 
			// cmdOk
			// 
			this.cmdOk.Location = new System.Drawing.Point(133, 128);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.TabIndex = 1;
			this.cmdOk.Text = "Ok";
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// frmEditMusicResource
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(216, 159);
			this.ControlBox = false;
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.fraFormat);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEditMusicResource";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Music Format";
			this.fraFormat.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Private events

		/// <summary>
		/// No DialogResult is set before Close, so a ShowDialog caller gets Cancel here and cannot
		/// learn the choice from the return value.
		/// </summary>
		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		#endregion
	}
}
