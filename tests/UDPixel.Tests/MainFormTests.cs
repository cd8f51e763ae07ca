/*
 * Drives MainForm through its named controls. It checks a colour button's full-screen form, adding
 * and removing squares, and the save on close followed by a reload in a new MainForm.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using UDPixel.MyControl;
using Xunit;

namespace UDPixel.Tests
{
	[Collection("Windows Forms")]
	public class MainFormTests : WindowsFormsTest
	{
		[Fact]
		public void ColourButtonOpensAFullScreenOfItsColourThatAKeyCloses()
		{
			MainForm main = new MainForm();
			main.Show();
			((Button)Find<MyButton>(main, "myButtonRed").Controls[0]).PerformClick();
			// Single also asserts that exactly one full-screen form is open.
			FullScreenForm full = Application.OpenForms.OfType<FullScreenForm>().Single();
			Assert.Equal(Color.Red, full.BackColor);
			PressKey(full, Keys.Escape);
			Assert.True(full.IsDisposed);
		}

		[Fact]
		public void AddShowsAListedFlashingSquareOfTheChosenSideAndIntervalThatRemoveCloses()
		{
			MainForm main = new MainForm();
			main.Show();
			FlashScreenForm square = Add(main, 20, 10);
			Rectangle screen = Screen.PrimaryScreen.Bounds;
			Assert.True(square.Visible);
			// The top-left corner lies at the screen centre, and both sides equal the chosen side
			// of 20.
			Assert.Equal(new Rectangle(screen.X + screen.Width / 2, screen.Y + screen.Height / 2, 20, 20), square.Bounds);
			Assert.Equal(10, square.Interval);
			Color first = square.BackColor;
			Assert.True(PumpUntil(() => square.BackColor != first, 3000));

			ListBox squares = Find<ListBox>(main, "lBSquares");
			Button remove = Find<Button>(main, "bRemove");
			// Nothing is selected here, so the square must stay both listed and visible.
			remove.PerformClick();
			Assert.Same(square, squares.Items[0]);
			Assert.True(square.Visible);
			squares.SelectedIndex = 0;
			remove.PerformClick();
			Assert.Empty(squares.Items);
			Assert.True(square.IsDisposed);
		}

		[Fact]
		public void SquaresSavedWhenTheMainWindowClosesComeBackInOrderAtTheNextStart()
		{
			MainForm main = new MainForm();
			main.Show();
			FlashScreenForm first = Add(main, 20, 50);
			FlashScreenForm second = Add(main, 45, 700);
			first.Position = new Point(10, 30);
			// Items 0 and 4 untick Red and Black, which shows in the first and last flags of
			// Describe.
			second.ContextMenu.MenuItems[0].PerformClick();
			second.ContextMenu.MenuItems[4].PerformClick();
			string[] saved = { Describe(first), Describe(second) };
			Assert.Equal("10,30;20;50;TrueTrueTrueTrueTrue", saved[0]);
			// EndsWith is used because this square's position depends on the screen's centre.
			Assert.EndsWith(";45;700;FalseTrueTrueTrueFalse", saved[1]);
			main.Close();
			first.Close();
			second.Close();

			// The new MainForm's constructor reads the file that main.Close wrote through its
			// Closing handler.
			ListBox squares = Find<ListBox>(new MainForm(), "lBSquares");
			Assert.Equal(saved, squares.Items.Cast<FlashScreenForm>().Select(Describe));
			Assert.True(squares.Items.Cast<FlashScreenForm>().All(square => square.Visible));
		}

		private static FlashScreenForm Add(MainForm main, int size, int interval)
		{
			Find<NumericUpDown>(main, "nUDSize").Value = size;
			Find<NumericUpDown>(main, "nUDInterval").Value = interval;
			Find<Button>(main, "bAdd").PerformClick();
			ListBox squares = Find<ListBox>(main, "lBSquares");
			// BAddClick appends each new square, so the newest one is always the last item.
			return (FlashScreenForm)squares.Items[squares.Items.Count - 1];
		}

		private static string Describe(FlashScreenForm square)
		{
			// Joins position, side, interval and the five colour flags. An untouched square at
			// 10,30 with side 20 and interval 50 gives "10,30;20;50;TrueTrueTrueTrueTrue".
			return square.X + "," + square.Y + ";" + square.SquareSize + ";" + square.Interval + ";" + square.Red + square.Green + square.Blue + square.White + square.Black;
		}
	}
}
