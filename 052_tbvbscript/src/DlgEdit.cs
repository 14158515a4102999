/*
 * Shows a fixed-size modal dialog for editing one parameter's value and description. OK and Cancel
 * close it through their DialogResult values, and Enter and Escape trigger them. The small button
 * beside the value box opens a context menu of three placeholder tokens, and choosing one writes
 * that token into the value box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace tbvbscript
{
	/// <summary>
	/// Summary description for DlgEdit.
	/// </summary>
	public class DlgEdit : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblValue;
		/// <summary>
		/// Public so that code outside the form can set or read the value and description around
		/// showing the dialog.
		/// </summary>
		public System.Windows.Forms.TextBoxV txValue;
		private System.Windows.Forms.Label lblDescription;
		public  System.Windows.Forms.TextBoxV txDescription;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox imgInfo;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ContextMenu popupEdit;
		private System.Windows.Forms.MenuItem mnuTagServer;
		private System.Windows.Forms.MenuItem mnuTagUsername;
		private System.Windows.Forms.MenuItem mnuTagPassword;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DlgEdit()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container stays null unless components are added to it, so it is
			// disposed only when present.
			if (disposing && components != null)
			{
				components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DlgEdit));
			this.lblValue = new System.Windows.Forms.Label();
			this.txValue = new System.Windows.Forms.TextBoxV();
			this.lblDescription = new System.Windows.Forms.Label();
			this.txDescription = new System.Windows.Forms.TextBoxV();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.imgInfo = new System.Windows.Forms.PictureBox();
			this.label3 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.popupEdit = new System.Windows.Forms.ContextMenu();
			this.mnuTagServer = new System.Windows.Forms.MenuItem();
			this.mnuTagUsername = new System.Windows.Forms.MenuItem();
			this.mnuTagPassword = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// lblValue
			// 
			this.lblValue.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblValue.Location = new Point(13, 25);
			this.lblValue.Name = "lblValue";
			this.lblValue.Size = new Size(100, 14);
			this.lblValue.TabIndex = 1;
			this.lblValue.Text = "Parameter &value:";
			// 
			// txValue
			// 
			this.txValue.AutoSize = false;
			this.txValue.InvalidChars = "";
			this.txValue.Location = new Point(128, 22);
			this.txValue.MaxLength = 1000;
			this.txValue.Name = "txValue";
			this.txValue.Size = new Size(191, 21);
			this.txValue.TabIndex = 2;
			this.txValue.Text = "";
			this.txValue.ValidationType = System.Windows.Forms.ValidationType.None;
			// 
			// lblDescription
			// 
			this.lblDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDescription.Location = new Point(13, 53);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new Size(120, 14);
			this.lblDescription.TabIndex = 3;
			this.lblDescription.Text = "Parameter &description:";
			// 
			// txDescription
			// 
			this.txDescription.AutoSize = false;
			this.txDescription.InvalidChars = "";
			this.txDescription.Location = new Point(128, 50);
			this.txDescription.MaxLength = 255;
			this.txDescription.Name = "txDescription";
			this.txDescription.Size = new Size(212, 21);
			this.txDescription.TabIndex = 4;
			this.txDescription.Text = "";
			this.txDescription.ValidationType = System.Windows.Forms.ValidationType.None;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new Point(178, 115);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(79, 23);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new Point(260, 115);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(79, 23);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			// 
			// label1
			// 
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.Location = new Point(13, 13);
			this.label1.Name = "label1";
			this.label1.Size = new Size(327, 2);
			this.label1.TabIndex = 9;
			// 
			// label2
			// 
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label2.Location = new Point(13, 105);
			this.label2.Name = "label2";
			this.label2.Size = new Size(326, 2);
			this.label2.TabIndex = 10;
			// 
			// imgInfo
			// 
			this.imgInfo.Image = ((System.Drawing.Image)(resources.GetObject("imgInfo.Image")));
			this.imgInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.imgInfo.Location = new Point(13, 81);
			this.imgInfo.Name = "imgInfo";
			this.imgInfo.Size = new Size(16, 16);
			this.imgInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.imgInfo.TabIndex = 13;
			this.imgInfo.TabStop = false;
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new Point(36, 82);
			this.label3.Name = "label3";
			this.label3.Size = new Size(305, 14);
			this.label3.TabIndex = 14;
			this.label3.Text = "String parameter values must be enclosed into double quotes (\").";
			// 
			// button1
			// 
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
			this.button1.Location = new Point(319, 22);
			this.button1.Name = "button1";
			this.button1.Size = new Size(21, 21);
			this.button1.TabIndex = 15;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// popupEdit
			// 
			this.popupEdit.MenuItems.AddRange(new MenuItem[] {
																 this.mnuTagServer,
																 this.mnuTagUsername,
																 this.mnuTagPassword});
			this.popupEdit.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.popupEdit.Popup += new System.EventHandler(this.popupEdit_Popup);
			// 
			// mnuTagServer
			// 
			this.mnuTagServer.Index = 0;
			this.mnuTagServer.Text = "%CHECK_TARGET%";
			this.mnuTagServer.Click += new System.EventHandler(this.mnuTagServer_Click);
			// 
			// mnuTagUsername
			// 
			this.mnuTagUsername.Index = 1;
			this.mnuTagUsername.Text = "%USERNAME%";
			this.mnuTagUsername.Click += new System.EventHandler(this.mnuTagUsername_Click);
			// 
			// mnuTagPassword
			// 
			this.mnuTagPassword.Index = 2;
			this.mnuTagPassword.Text = "%PASSWORD%";
			this.mnuTagPassword.Click += new System.EventHandler(this.mnuTagPassword_Click);
			// 
			// DlgEdit
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(352, 146);
			this.Controls.AddRange(new Control[] {
													 this.button1,
													 this.label3,
													 this.imgInfo,
													 this.label2,
													 this.label1,
													 this.btnCancel,
													 this.btnOK,
													 this.txDescription,
													 this.lblDescription,
													 this.txValue,
													 this.lblValue});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Parameter";
			this.Load += new System.EventHandler(this.DlgEdit_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void DlgEdit_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Any exception from setting focus is swallowed so that loading the form does not
				// fail.
				this.txValue.Focus();

			}
			catch
			{
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// The point is in this form's client coordinates: the button at (319,22) with height
			// 21 gives (319,43), just under its bottom edge.
			Point oPoint = new Point();
			oPoint.X = this.button1.Location.X;
			oPoint.Y = this.button1.Location.Y + this.button1.Size.Height;

			this.popupEdit.Show(this,oPoint);
		}

		private void popupEdit_Popup(object sender, System.EventArgs e)
		{
			
		}

		private void mnuTagServer_Click(object sender, System.EventArgs e)
		{
			// Replaces the whole value rather than inserting the token at the caret.
			this.txValue.Text = "%CHECK_TARGET%";
		}

		private void mnuTagUsername_Click(object sender, System.EventArgs e)
		{
			this.txValue.Text = "%USERNAME%";
		}

		private void mnuTagPassword_Click(object sender, System.EventArgs e)
		{
			this.txValue.Text = "%PASSWORD%";
		}

	}
}
