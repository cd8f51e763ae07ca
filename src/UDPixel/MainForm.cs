/*
 * Builds the main window: five colour-test buttons, spinners for square side and flash interval,
 * Add and Remove buttons, and a list of flashing square windows. At construction, if udFile
 * reports a saved file, each form returned by udFile.read is put in the list. Add opens a new
 * square from the spinner values, and Remove closes the selected one and takes it out of the list.
 * When the main window closes, every square still in the list is written back through udFile.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using UDPixel.MyControl;

namespace UDPixel
{
	/// <summary>
	/// Main window: colour tests, and the flashing squares saved in udpixel.xml
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		private UDPixel.MyControl.MyButton myButtonRed;
		private UDPixel.MyControl.MyButton myButtonGreen;
		private UDPixel.MyControl.MyButton myButtonBlue;
		private UDPixel.MyControl.MyButton myButtonWhite;
		private UDPixel.MyControl.MyButton myButtonBlack;
		private System.Windows.Forms.Label lSize;
		private System.Windows.Forms.NumericUpDown nUDSize;
		private System.Windows.Forms.Label lInterval;
		private System.Windows.Forms.NumericUpDown nUDInterval;
		private System.Windows.Forms.Button bAdd;
		private System.Windows.Forms.Button bRemove;
		private System.Windows.Forms.ListBox lBSquares;

		/// <summary>
		/// The constructor reads saved squares through this object, and MainFormClosing writes them
		/// through it.
		/// </summary>
		private UdFile udFile = new UdFile();

		[STAThread]
		public static void Main(string[] args)
		{
			Application.Run(new MainForm());
		}

		public MainForm()
		{
			InitializeComponent();
			if(udFile.fileExist())
			{
				// Runs after InitializeComponent, because lBSquares must exist before items can be
				// added to it.
				foreach(FlashScreenForm fr in udFile.read())
				{
					lBSquares.Items.Add(fr);
				}
			}
		}

		private void InitializeComponent()
		{
			this.myButtonRed = new UDPixel.MyControl.MyButton();
			this.myButtonGreen = new UDPixel.MyControl.MyButton();
			this.myButtonBlue = new UDPixel.MyControl.MyButton();
			this.myButtonWhite = new UDPixel.MyControl.MyButton();
			this.myButtonBlack = new UDPixel.MyControl.MyButton();
			this.lSize = new System.Windows.Forms.Label();
			this.nUDSize = new System.Windows.Forms.NumericUpDown();
			this.lInterval = new System.Windows.Forms.Label();
			this.nUDInterval = new System.Windows.Forms.NumericUpDown();
			this.bAdd = new System.Windows.Forms.Button();
			this.bRemove = new System.Windows.Forms.Button();
			this.lBSquares = new System.Windows.Forms.ListBox();
			((System.ComponentModel.ISupportInitialize)(this.nUDSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nUDInterval)).BeginInit();
			this.SuspendLayout();
			// 
			// myButtonRed
			// 
			this.myButtonRed.Location = new System.Drawing.Point(8, 8);
			this.myButtonRed.Name = "myButtonRed";
			this.myButtonRed.Size = new System.Drawing.Size(296, 25);
			this.myButtonRed.TabIndex = 0;
			this.myButtonRed.TestColor = System.Drawing.Color.Red;
			// 
			// myButtonGreen
			// 
			this.myButtonGreen.Location = new System.Drawing.Point(8, 36);
			this.myButtonGreen.Name = "myButtonGreen";
			this.myButtonGreen.Size = new System.Drawing.Size(296, 25);
			this.myButtonGreen.TabIndex = 1;
			this.myButtonGreen.TestColor = System.Drawing.Color.Lime;
			// 
			// myButtonBlue
			// 
			this.myButtonBlue.Location = new System.Drawing.Point(8, 64);
			this.myButtonBlue.Name = "myButtonBlue";
			this.myButtonBlue.Size = new System.Drawing.Size(296, 25);
			this.myButtonBlue.TabIndex = 2;
			this.myButtonBlue.TestColor = System.Drawing.Color.Blue;
			// 
			// myButtonWhite
			// 
			this.myButtonWhite.Location = new System.Drawing.Point(8, 92);
			this.myButtonWhite.Name = "myButtonWhite";
			this.myButtonWhite.Size = new System.Drawing.Size(296, 25);
			this.myButtonWhite.TabIndex = 3;
			this.myButtonWhite.TestColor = System.Drawing.Color.White;
			// 
			// myButtonBlack
			// 
			this.myButtonBlack.Location = new System.Drawing.Point(8, 120);
			this.myButtonBlack.Name = "myButtonBlack";
			this.myButtonBlack.Size = new System.Drawing.Size(296, 25);
			this.myButtonBlack.TabIndex = 4;
			this.myButtonBlack.TestColor = System.Drawing.Color.Black;
			// 
			// lSize
			// 
			this.lSize.Location = new System.Drawing.Point(8, 158);
			this.lSize.Name = "lSize";
			this.lSize.Size = new System.Drawing.Size(112, 20);
			this.lSize.TabIndex = 5;
			this.lSize.Text = "Square side (px)";
			// 
			// nUDSize
			// 
			this.nUDSize.Location = new System.Drawing.Point(120, 156);
			this.nUDSize.Maximum = 2000;
			this.nUDSize.Minimum = 1;
			this.nUDSize.Name = "nUDSize";
			this.nUDSize.Size = new System.Drawing.Size(80, 20);
			this.nUDSize.TabIndex = 6;
			this.nUDSize.Value = 30;
			// 
			// lInterval
			// 
			this.lInterval.Location = new System.Drawing.Point(8, 186);
			this.lInterval.Name = "lInterval";
			this.lInterval.Size = new System.Drawing.Size(112, 20);
			this.lInterval.TabIndex = 7;
			this.lInterval.Text = "Interval (ms)";
			// 
			// nUDInterval
			// 
			this.nUDInterval.Location = new System.Drawing.Point(120, 184);
			this.nUDInterval.Maximum = 10000;
			this.nUDInterval.Minimum = 1;
			this.nUDInterval.Name = "nUDInterval";
			this.nUDInterval.Size = new System.Drawing.Size(80, 20);
			this.nUDInterval.TabIndex = 8;
			this.nUDInterval.Value = 100;
			// 
			// bAdd
			// 
			this.bAdd.Location = new System.Drawing.Point(216, 155);
			this.bAdd.Name = "bAdd";
			this.bAdd.Size = new System.Drawing.Size(88, 23);
			this.bAdd.TabIndex = 9;
			this.bAdd.Text = "Add";
			this.bAdd.Click += new System.EventHandler(this.BAddClick);
			// 
			// bRemove
			// 
			this.bRemove.Location = new System.Drawing.Point(216, 183);
			this.bRemove.Name = "bRemove";
			this.bRemove.Size = new System.Drawing.Size(88, 23);
			this.bRemove.TabIndex = 10;
			this.bRemove.Text = "Remove";
			this.bRemove.Click += new System.EventHandler(this.BRemoveClick);
			// 
			// lBSquares
			// 
			this.lBSquares.Location = new System.Drawing.Point(8, 214);
			this.lBSquares.Name = "lBSquares";
			this.lBSquares.Size = new System.Drawing.Size(296, 95);
			this.lBSquares.TabIndex = 11;
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(312, 318);
			this.Controls.Add(this.lBSquares);
			this.Controls.Add(this.bRemove);
			this.Controls.Add(this.bAdd);
			this.Controls.Add(this.nUDInterval);
			this.Controls.Add(this.lInterval);
			this.Controls.Add(this.nUDSize);
			this.Controls.Add(this.lSize);
			this.Controls.Add(this.myButtonBlack);
			this.Controls.Add(this.myButtonWhite);
			this.Controls.Add(this.myButtonBlue);
			this.Controls.Add(this.myButtonGreen);
			this.Controls.Add(this.myButtonRed);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.Text = "UDPixel";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainFormClosing);
			((System.ComponentModel.ISupportInitialize)(this.nUDSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nUDInterval)).EndInit();
			this.ResumeLayout(false);
			ResourceLoading.ResourceLoader.load_resources(this);
		}

		/// <summary>
		/// A new square at the centre of the primary screen, shown before it is placed, as
		/// UdFile.read does.
		/// </summary>
		private void BAddClick(object sender, System.EventArgs e)
		{
			Rectangle screen = Screen.PrimaryScreen.Bounds;
			// Integer division puts the square's top-left corner at the screen centre. For
			// example, bounds of 0,0,1920,1080 give 960,540.
			FormProp prop = new FormProp(screen.X + screen.Width / 2, screen.Y + screen.Height / 2, (int)nUDSize.Value);
			prop.Interval = (int)nUDInterval.Value;
			FlashScreenForm fr = new FlashScreenForm();
			fr.Show();
			fr.Position = new Point(prop.X, prop.Y);
			fr.SquareSize = prop.Size;
			fr.Interval = prop.Interval;
			lBSquares.Items.Add(fr);
		}

		private void BRemoveClick(object sender, System.EventArgs e)
		{
			// SelectedItem is null when nothing is selected, so a Remove click with no selection
			// does nothing.
			FlashScreenForm fr = (FlashScreenForm)lBSquares.SelectedItem;
			if(fr != null)
			{
				// The square is closed as well as removed, so that no unlisted square stays on
				// screen.
				fr.Close();
				lBSquares.Items.Remove(fr);
			}
		}

		private void MainFormClosing(object sender, CancelEventArgs e)
		{
			// The list order is the order in which squares were loaded or added, and the reload
			// test expects that order back.
			udFile.write(new ArrayList(lBSquares.Items));
		}
	}
}
