/*
 * A plain holder for a square's position, side and interval; Size defaults to 1 and the others to
 * 0.
 */
namespace  UDPixel.MyControl
{
	/// <summary>
	/// Propriété d'un format carre	
	/// </summary>
	public class FormProp
	{
		private int _x;
		private int _y;
		private int _interval;
		
		private int _size=1;

		public FormProp(){}
		
		/// <summary>
		/// Interval stays 0 with this constructor.
		/// </summary>
		public FormProp(int x,int y,int size)
		{
			_x=x;
			_y=y;
			_size=size;
		}

		public int X {
			get { return _x; }
			set { _x = value; }
		}

		public int Y {
			get { return _y; }
			set { _y = value; }
		}


		public int Size {
			get { return _size; }
			set { _size = value; }
		}

		public int Interval {
			get { return _interval; }
			set { _interval = value; }
		}
	}
}
