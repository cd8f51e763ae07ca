/*
 * A borderless, always-on-top square window whose background cycles through the enabled colours,
 * one colour per timer tick. The five colour properties and the context menu stay in step: each
 * setter checks its menu item and rebuilds the colour list through init, and a menu click toggles
 * its item and then pushes all five checks back through the setters. The square can be dragged
 * with the left button or nudged one pixel with the arrow keys, and ToString gives "(x,y;size)".
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace UDPixel.MyControl
{
	/// <summary>
	/// Format carre qui clignote
	/// </summary>
	public class FlashScreenForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem mWhite;
		private System.Windows.Forms.MenuItem mBlack;
		private System.Windows.Forms.MenuItem mBlue;
		private System.Windows.Forms.MenuItem mGreen;
		private System.Windows.Forms.Timer timer;
		
		private System.Windows.Forms.MenuItem mRed;
		private System.Windows.Forms.ContextMenu cMColor;
		
		public FlashScreenForm()
		{
			InitializeComponent();
			init();
		}

		private System.Drawing.Color red = System.Drawing.Color.FromArgb(255,0,0);
		private System.Drawing.Color green = System.Drawing.Color.FromArgb(0,255,0);
		private System.Drawing.Color blue = System.Drawing.Color.FromArgb(0,0,255);
		private System.Drawing.Color white = System.Drawing.Color.FromArgb(255,255,255);
		private System.Drawing.Color black = System.Drawing.Color.FromArgb(0,0,0);
		private System.Collections.ArrayList colors;
		private int colorIndex;
		
		private bool _red = true;
		private bool _green = true;
		private bool _blue = true;
		private bool _white = true;
		private bool _black = true;
		
		private int _interval = 1;

		public int Interval {
			get{ return timer.Interval;}
			// The Windows Forms timer throws for an interval below 1, so zero or negative stored
			// values fail here.
			set{ _interval=value;timer.Interval=value;}
		}
		
		private int _size = 30;
		public int SquareSize {
			get{ return _size;}
			set{ _size=value;
				// Equal minimum and maximum pin the form to a square of this side in pixels; Mono
				// does not shrink a form to a smaller maximum, so the side is also set.
				this.MaximumSize =  new System.Drawing.Size(value, value);
				this.MinimumSize =  new System.Drawing.Size(value, value);
				this.Size = new System.Drawing.Size(value, value);
			}
		}
		
		public System.Drawing.Point Position
		{
			get{ return Location;}
			set{ Location=value;}
		}
		
		public int X
		{
			get{return Location.X;}
		}
		public int Y
		{
			get{return Location.Y;}
		}
		
		public bool Black {
			get { return _black; }
			set { _black = value;mBlack.Checked=value;
				init();
			}
		}
		public bool Blue {
			get { return _blue; }
			set { _blue = value;mBlue.Checked=value;
				init();
			}
		}
		public bool Green {
			get { return _green; }
			set { _green = value;mGreen.Checked=value;
				init();
			}
		}
		public bool Red {
			get { return _red; }
			set { _red = value;mRed.Checked=value;
				init();
			}
		}
		public bool White {
			get { return _white; }
			set { _white = value;mWhite.Checked=value;
				init();
			}
		}
			
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.cMColor = new System.Windows.Forms.ContextMenu();
			this.mRed = new System.Windows.Forms.MenuItem();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.mGreen = new System.Windows.Forms.MenuItem();
			this.mBlue = new System.Windows.Forms.MenuItem();
			this.mBlack = new System.Windows.Forms.MenuItem();
			this.mWhite = new System.Windows.Forms.MenuItem();
			this.cMColor.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mRed,
																					this.mGreen,
																					this.mBlue,
																					this.mWhite,
																					this.mBlack});
			this.mRed.Checked = true;
			this.mRed.Index = 0;
			this.mRed.Text = "红";
			this.mRed.Click += new System.EventHandler(this.MClick);
			this.timer.Tick += new System.EventHandler(this.TimerTick);
			this.mGreen.Checked = true;
			this.mGreen.Index = 1;
			this.mGreen.Text = "绿";
			this.mGreen.Click += new System.EventHandler(this.MClick);
			this.mBlue.Checked = true;
			this.mBlue.Index = 2;
			this.mBlue.Text = "蓝";
			this.mBlue.Click += new System.EventHandler(this.MClick);
			this.mBlack.Checked = true;
			this.mBlack.Index = 4;
			this.mBlack.Text = "黑";
			this.mBlack.Click += new System.EventHandler(this.MClick);
			this.mWhite.Checked = true;
			this.mWhite.Index = 3;
			this.mWhite.Text = "白";
			this.mWhite.Click += new System.EventHandler(this.MClick);
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(30, 30);
			this.ContextMenu = this.cMColor;
			this.Cursor = System.Windows.Forms.Cursors.Cross;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(30, 30);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(30, 30);
			this.Name = "FlashScreenForm";
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.Text = "FlashScreenForm";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FlashScreenFormKeyDown);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FlashScreenFormMouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FlashScreenFormMouseUp);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FlashScreenFormMouseMove);
			ResourceLoading.ResourceLoader.load_resources(this);

		}
		
		private void TimerTick(object sender, System.EventArgs e)
		{
			if(colors.Count>0)
				{
					// The modulo keeps the index valid after the list shrinks; with red, green and
					// blue enabled, colorIndex 7 gives 7 % 3 = 1, which is green. Resetting near
					// int.MaxValue prevents overflow.
					this.BackColor=(Color)colors[colorIndex%colors.Count];
					colorIndex++;
					if(colorIndex==int.MaxValue-1) colorIndex=0;
				}
		}

		private bool click=false;
		private System.Drawing.Point _downPosition;

	    private void FlashScreenFormMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
	    {
            if(e.Button==MouseButtons.Left)
			{
				this.click=true;
				// Stores the grab point inside the form. MouseMove shifts the form by the cursor's
				// offset from it, so a press at (10,10) followed by a move to (14,12) moves the
				// form by (4,2).
				_downPosition=new Point(e.X,e.Y);
			}
	    }

	    private void FlashScreenFormMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
	    {
            if(e.Button==MouseButtons.Left)
			{
				this.click=false;
			}
	    }

	    private void FlashScreenFormMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
	    {

            if(click)
			{
				Point pos=this.Location;
				pos.Offset(e.X-_downPosition.X,e.Y-_downPosition.Y);
				this.Location=pos;
			}
	    }
		
		private void init()
		{
			// The list is rebuilt in the fixed order red, green, blue, white, black, and the timer
			// is started. With every colour off, the list is empty and ticks change nothing.
			colors=new ArrayList();
			if(Red) colors.Add(red);
			if(Green) colors.Add(green);
			if(Blue) colors.Add(blue);
			if(White) colors.Add(white);
			if(Black) colors.Add(black);
			timer.Start();
			
		}
		public override string ToString()
		{
			return "("+X.ToString()+","+Y.ToString()+";"+SquareSize+")";
		}
        private void FlashScreenFormKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode==Keys.Left)	this.Left--;
            if(e.KeyCode==Keys.Right)	this.Left++;
            if(e.KeyCode==Keys.Up)	this.Top--;
            if(e.KeyCode==Keys.Down)	this.Top++;

        }
		
		private void MClick(object sender,EventArgs e)
		{
			MenuItem item=(MenuItem)sender;
			item.Checked=!item.Checked;
			// Reassigning all five keeps the flags and the list consistent with the menu; each
			// setter calls init, so the list is rebuilt five times.
			Black=mBlack.Checked;
			White=mWhite.Checked;
			Red=mRed.Checked;
			Green=mGreen.Checked;
			Blue=mBlue.Checked;
		}
	}
}
