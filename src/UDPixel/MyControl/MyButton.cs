/*
 * A user control wrapping one docked button that displays a test colour; clicking it opens a
 * full-screen window in that colour, and hovering enlarges the font from 12 to 14 points.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace UDPixel.MyControl
{
	/// <summary>
	/// Le bouton de choix de couleur
	/// </summary>
	public class MyButton : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Button button;
		private Color _color=Color.White;
		private string _colorName="";
		public MyButton()
		{
			InitializeComponent();
		}
		
		[Description("Choix de la couleur a tester")]
		public Color TestColor
		{
			get{return _color;}
			// The label strips the wrapper from Color.ToString, so "Color [Red]" becomes "Red".
			// The text colour is the RGB inverse for contrast, for example (10,20,30) becomes
			// (245,235,225).
			set{_color=value;_colorName=_color.ToString();_colorName=_colorName.Replace("Color [","");_colorName=_colorName.Replace("]","");button.Text=_colorName;button.BackColor=_color;button.ForeColor=System.Drawing.Color.FromArgb(255-value.R,255-value.G,255-value.B);}
		}

		private void InitializeComponent()
		{
			this.button = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// button
			// 
			this.button.Dock = System.Windows.Forms.DockStyle.Fill;
			this.button.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button.Location = new System.Drawing.Point(0, 0);
			this.button.Name = "button";
			this.button.Size = new System.Drawing.Size(296, 25);
			this.button.TabIndex = 0;
			this.button.Click += new System.EventHandler(this.ButtonClick);
			this.button.MouseEnter += new System.EventHandler(this.ButtonMouseEnter);
			this.button.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);

			this.Controls.Add(this.button);
			this.Name = "MyButton";
			this.Size = new System.Drawing.Size(296, 25);
			this.ResumeLayout(false);
			ResourceLoading.ResourceLoader.load_resources(this);
		}
		
		private void ButtonMouseEnter(object sender, System.EventArgs e)
		{
			// Each hover creates a new Font, so the replaced one is disposed after it has been
			// swapped out.
			Font old = button.Font;
			button.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			old.Dispose();
		}
		
		private void ButtonMouseLeave(object sender, System.EventArgs e)
		{
			Font old = button.Font;
			button.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			old.Dispose();
		}

		private void ButtonClick(object sender, System.EventArgs e)
		{
            FullScreenForm fullScreenForm = new FullScreenForm();
            fullScreenForm.Color = _color;
            fullScreenForm.Show();
		}
	}
}
