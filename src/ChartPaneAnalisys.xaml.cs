/*
 * An analysis pane that shows three rows of paired values (A, B, C). For each row, a third label
 * holds the second value minus the first, rounded to two decimals. Setting either value of a row
 * reads both labels' text back and recomputes the difference, so the labels themselves are the
 * shared state. The Set...3 methods overwrite a difference directly until the next value setter
 * recomputes it. Positioning and the add/remove events behave as in ChartPane.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace IxreTra
{
    public partial class ChartPaneAnalisys : UserControl
    {
        Rect _rect;

        public ChartPaneAnalisys()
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
                // An equal Rect leaves the canvas position and size untouched.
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

        public void SetValueYA1(double Ya1)
        {
            lblYA1.Text = Ya1.ToString();
            lblYA3.Text = Math.Round(Convert.ToDouble(lblYA2.Text) - Convert.ToDouble(lblYA1.Text),2).ToString(); 
        }
        public void SetValueYA2(double Ya2)
        {
            lblYA2.Text = Ya2.ToString();
            // This is the same recomputation as in SetValueYA1, so once both A values are set,
            // their order of arrival does not matter.
            lblYA3.Text = Math.Round(Convert.ToDouble(lblYA2.Text) - Convert.ToDouble(lblYA1.Text), 2).ToString();
        }
        public void SetValueYB1(double Yb1)
        {
            lblYB1.Text = Yb1.ToString();
            lblYB3.Text = Math.Round(Convert.ToDouble(lblYB2.Text) - Convert.ToDouble(lblYB1.Text), 2).ToString();
        }
        public void SetValueYB2(double Yb2)
        {
            lblYB2.Text = Yb2.ToString();
            lblYB3.Text = Math.Round(Convert.ToDouble(lblYB2.Text) - Convert.ToDouble(lblYB1.Text), 2).ToString();
        }
        public void SetValueYC1(double Yc1)
        {
            lblYC1.Text = Yc1.ToString();
            lblYC3.Text = Math.Round(Convert.ToDouble(lblYC2.Text) - Convert.ToDouble(lblYC1.Text), 2).ToString();
        }
        public void SetValueYC2(double Yc2)
        {
            lblYC2.Text = Yc2.ToString();
            lblYC3.Text = Math.Round(Convert.ToDouble(lblYC2.Text) - Convert.ToDouble(lblYC1.Text), 2).ToString();
        }
        public void SetValueYA3(double Ya3)
        {
            // The difference label is written as given, with no rounding and no check against
            // lblYA1 or lblYA2.
            lblYA3.Text = Ya3.ToString();

        }
        public void SetValueYB3(double Yb3)
        {
            lblYB3.Text = Yb3.ToString();

        }
        public void SetValueYC3(double Yc3)
        {
            lblYC3.Text = Yc3.ToString();

        }

        void miAddAbove_Click(object sender, RoutedEventArgs e)
        {
            // The event is raised with this pane as sender and EventArgs.Empty.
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
