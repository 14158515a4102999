using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace Framework
{
	/// <summary>
	/// Adds a splash screen effect to an image
	/// </summary>
	public class SplashScreen : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Timer timer;
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Creates a new instance
		/// </summary>
		public SplashScreen()
		{
			InitializeComponent();
		}
	
		#region Windows Form Designer generated code
		/// <summary>
		/// Cleans up any resources being used.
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
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SplashScreen));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(456, 276);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// timer
			// 
			this.timer.Interval = 5;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// SplashScreen
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(456, 276);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SplashScreen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SplashScreen";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		private void timer_Tick(object sender, System.EventArgs e)
		{
			// Stop timer
			//
			timer.Enabled = false;

			// Set form fully transparent
			//
			this.Opacity = 0;

			// Continue timer
			//
			if( this.Opacity > 0 )
			{
				// fix rounding errors
				//
				if( Opacity == 1 )
				{
					Opacity = 0.62f;
				}

				// Reduce opacity by 12% (Opacity cannot be less than zero i.e. fully transparent
				//			
				this.Opacity = ( (this.Opacity * 100) - 12 < 0 )? 0 : ( (this.Opacity * 100) - 12 ) / 100;
			
				// reset timer
				//
				timer.Enabled = true;
			}

			// Finish, hide form
			//
			if( this.Opacity <= 0 )
			{
				this.Hide();
			}
		}

		/// <summary>
		/// Starts the fade out effect
		/// </summary>
		public void BeginHide()
		{
			timer.Enabled = true;
		}
	}

}
