/*
 * A pane that sits on a Canvas, positions and sizes itself from a Rect, shows up to three lap text
 * values, and passes its add-above, add-below and remove click handlers on as events to whatever
 * owns it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace IxreTra
{
	/// <summary>
	/// ChartPane user control, representing a plot area.
	/// </summary>
	public partial class ChartPane : UserControl
	{
		Rect _rect;

		public ChartPane()
		{
			InitializeComponent();
		}

		internal event EventHandler AddAbove;
		internal event EventHandler AddBelow;
		internal event EventHandler Remove;

		internal Rect Rect
		{
			get { return _rect; }
			set
			{
				// Position and size are rewritten only when the rectangle actually changes.
				// Canvas.SetLeft and SetTop only take effect when the parent panel is a Canvas.
				if (_rect != value)
				{
					_rect = value;

					Canvas.SetLeft(this, _rect.X);
					Canvas.SetTop(this, _rect.Y);
					Width = _rect.Width;
					Height = _rect.Height;
				}
			}
		}

		public int PlotAreaIndex { get; set; }

		public void SetValue(int lap, string value)
		{
			// Lap numbers other than 1, 2 or 3 are ignored.
			switch (lap)
			{
				case 1:
					{
						lblLap1.Text = value;
						break;
					}
				case 2:
					{
						lblLap2.Text = value;
						break;
					}
				case 3:
					{
						lblLap3.Text = value;
						break;
					}
			}
		}

		void miAddAbove_Click(object sender, RoutedEventArgs e)
		{
			// The sender is this pane, so a handler can tell which pane raised the request.
			if (null != AddAbove)
			{
				AddAbove(this, EventArgs.Empty);
			}
		}

		void miAddBelow_Click(object sender, RoutedEventArgs e)
		{
			if (null != AddBelow)
			{
				AddBelow(this, EventArgs.Empty);
			}
		}

		void miRemove_Click(object sender, RoutedEventArgs e)
		{
			if (null != Remove)
			{
				Remove(this, EventArgs.Empty);
			}
		}
	}
}
