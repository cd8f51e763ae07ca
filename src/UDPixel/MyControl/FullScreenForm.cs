/*
 * A borderless, top-most, maximized window that fills the screen with one colour set through the
 * write-only Color property. It hides the cursor when created and shows it again while closing,
 * and any key press or mouse click closes it.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace UDPixel.MyControl
{
	public class FullScreenForm : System.Windows.Forms.Form
	{
		public FullScreenForm()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
			this.WindowState=System.Windows.Forms.FormWindowState.Maximized;
			// The hide is paired with the Show in the Closing handler, so every way of closing
			// restores the cursor.
			Cursor.Hide();
		}
		
		public Color Color
		{
			set{this.BackColor=value;}
		}
		
		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.ForeColor = System.Drawing.SystemColors.ControlText;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MinimizeBox = false;
			this.Name = "FullScreenForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FullScreenForm";
			this.TopMost = true;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FullScreenFormKeyDown);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FullScreenFormMouseDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FullScreenFormClosing);
            ResourceLoading.ResourceLoader.load_resources(this);
		}

        private void FullScreenFormMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Close();
        }

		private void FullScreenFormClosing(object sender, CancelEventArgs e)
		{
			Cursor.Show();			
		}
        private void FullScreenFormKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            this.Close();
		}		
		
		
	}
}
