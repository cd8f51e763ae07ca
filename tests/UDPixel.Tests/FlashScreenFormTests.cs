/*
 * Tests one flashing square. Unticking colours in its context menu drops them from the flashing,
 * and arrow keys move the square.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using UDPixel.MyControl;
using Xunit;

namespace UDPixel.Tests
{
	[Collection("Windows Forms")]
	public class FlashScreenFormTests : WindowsFormsTest
	{
		[Fact]
		public void AnUntickedColourLeavesTheFlashingAndWithNoneTickedTheLastColourStays()
		{
			FlashScreenForm square = new FlashScreenForm();
			Menu.MenuItemCollection items = square.ContextMenu.MenuItems;
			// The first menu item is Red, and clicking it clears both the property and the tick.
			items[0].PerformClick();
			Assert.False(square.Red);
			Assert.False(items[0].Checked);
			square.Show();
			square.Interval = 1;
			HashSet<int> seen = new HashSet<int>();
			int[] ticked = { Color.Lime.ToArgb(), Color.Blue.ToArgb(), Color.White.ToArgb(), Color.Black.ToArgb() };
			// With a 1 ms interval, the loop samples the colour for up to 3 s until all four
			// ticked colours have appeared.
			Assert.True(PumpUntil(() => { seen.Add(square.BackColor.ToArgb()); return seen.IsSupersetOf(ticked); }, 3000));
			Assert.DoesNotContain(Color.Red.ToArgb(), seen);

			// Unticks the remaining four colours, so no colour is ticked.
			for (int index = 1; index < items.Count; index++)
			{
				items[index].PerformClick();
			}
			Color last = square.BackColor;
			// Pumps messages for 200 ms so the timer can tick, yet the colour must not change.
			PumpUntil(() => false, 200);
			Assert.Equal(last, square.BackColor);
		}

		[Fact]
		public void ArrowKeysNudgeTheSquareOnePixel()
		{
			FlashScreenForm square = new FlashScreenForm();
			square.Show();
			square.Position = new Point(100, 200);
			PressKey(square, Keys.Right);
			PressKey(square, Keys.Up);
			PressKey(square, Keys.Up);
			// Right adds 1 to x and each Up takes 1 from y, so (100,200) becomes (101,198).
			Assert.Equal(new Point(101, 198), square.Position);
		}
	}
}
