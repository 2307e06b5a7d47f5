using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;

namespace IxreTra
{
    //
    // Summary:
    //     A slider that hosts a selection when the slider has a minimum value and 
    //          a maximum value.
    public class ChartSlider : C1.WPF.C1RangeSlider
    {
        Rectangle _box;
        Grid _root;
        double _tw;

        //
        // Summary:
        //     The constructor.
        public ChartSlider()
            : base()
        {
            _box = new Rectangle();
            _box.Fill = new SolidColorBrush(Color.FromArgb(32, 65, 195, 250));
            _box.Stroke = Brushes.Transparent;
            _box.IsHitTestVisible = false;
            // Placeholder margin only; it is replaced once the template supplies a LowerThumb.
            _box.Margin = new Thickness(50,0, 0,0);
            // Column 2 of the template's horizontal grid.
            Grid.SetColumn(_box, 2);
        }

        //
        // Summary:
        //     Get the thumb width;
        public double ThumbWidth
        {
            // Stays 0 until a template with a LowerThumb has been applied.
            get { return _tw; }
        }

        //
        // Summary:
        //     Get the RangeSlider box.
        public Rectangle Box
        {
            get { return _box; }
        }

        //
        // Summary:
        //     Builds the visual tree for the C1RangeSlider control when a new template is 
        //          applied.
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _root = GetTemplateChild("HorizontalTemplate") as Grid;
            if (_root != null)
            {
                // The two template rectangles are hidden before the box is inserted, since
                // inserting at index 0 would shift these indexes.
                if (_root.Children.Count > 2)
                {
                    Rectangle r = _root.Children[0] as Rectangle;
                    if (r!=null) r.Visibility = Visibility.Collapsed;
                    r = _root.Children[1] as Rectangle;
                    if (r != null) r.Visibility = Visibility.Collapsed;
                }
                // Index 0 draws the box beneath the thumbs, which would otherwise be hidden under
                // it.
                _root.Children.Insert(0, _box);
            }

            Thumb t = GetTemplateChild("LowerThumb") as Thumb;
            if (t != null)
            {
                _tw = t.Width;
                // Width is NaN when the template leaves it unset, so the thumb is measured against
                // a generous size for its natural width.
                if (Double.IsNaN(_tw))
                {
                    t.Measure(new Size(1000, 1000));
                    _tw = t.DesiredSize.Width;
                }
                // Widens the box by half a thumb on each side, rounded up; for example, a thumb of
                // 11 gives margins of -6.
                double halfThumb = Math.Ceiling(0.5 * _tw);
                _box.Margin = new Thickness(-halfThumb, 0, -halfThumb, 0);
            }

            Rectangle tr = GetTemplateChild("FocusVisual") as Rectangle;
            if (tr != null)
            {
                // Hidden rather than Collapsed, so the focus rectangle keeps its layout space.
                tr.Visibility = Visibility.Hidden;        
            }
        }

        //
        // Summary:
        //     Provides the behavior for the Arrange pass of layout.
        protected override Size ArrangeOverride(Size finalSize)
        {
            Thumb mt = GetTemplateChild("MiddleThumb") as Thumb;
            if (mt != null)
            {
                // Set before the base arrange so the middle thumb fills the full arranged height.
                mt.Height = finalSize.Height;
               
            }

            return base.ArrangeOverride(finalSize);
        }

    }
}
