using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace UDPixel.Tests
{
	/// <summary>
	/// Base of the tests, which share Windows Forms under Mono: each starts with no udpixel.xml
	/// and ends with every form closed.
	/// </summary>
	public abstract class WindowsFormsTest : IDisposable
	{
		protected WindowsFormsTest()
		{
			File.Delete("udpixel.xml");
		}

		protected static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls[name];
		}

		/// <summary>
		/// A key as it reaches the control's KeyDown handlers.
		/// </summary>
		protected static void PressKey(Control control, Keys key)
		{
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new KeyEventArgs(key) });
		}

		/// <summary>
		/// Runs the message loop, so that timers tick, until the condition holds or the time is up.
		/// </summary>
		protected static bool PumpUntil(Func<bool> condition, int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (!condition() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(2);
			}
			return condition();
		}

		public void Dispose()
		{
			foreach (Form form in new ArrayList(Application.OpenForms))
			{
				form.Close();
			}
			Application.DoEvents();
			File.Delete("udpixel.xml");
		}
	}
}
