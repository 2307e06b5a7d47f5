// Stand-in for the ComponentOne range slider: a Control holding Minimum, Maximum and a LowerValue..UpperValue range, raising an event when either end changes, drawn by Themes/Generic.xaml as a track with three thumbs to drag.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace C1.WPF
{
    /// <summary>
    /// Range between Minimum and Maximum. LowerValue and UpperValue are kept within
    /// Minimum..Maximum and LowerValue never exceeds UpperValue. The template's grid
    /// HorizontalTemplate has five columns: the track before the range, LowerThumb, MiddleThumb
    /// (the range), UpperThumb and the track after it; columns 0, 2 and 4 share the track's width
    /// in proportion to the three parts. Dragging a thumb moves its end, or both ends for the
    /// middle one, by the drag's share of the track.
    /// </summary>
    public class C1RangeSlider : Control
    {
        private Grid _root;

        static C1RangeSlider()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1RangeSlider), new FrameworkPropertyMetadata(typeof(C1RangeSlider)));
        }

        #region Dependency properties

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            "Minimum", typeof(double), typeof(C1RangeSlider),
            new FrameworkPropertyMetadata(0.0, OnRangeChanged));

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            "Maximum", typeof(double), typeof(C1RangeSlider),
            new FrameworkPropertyMetadata(1.0, OnRangeChanged));

        public static readonly DependencyProperty LowerValueProperty = DependencyProperty.Register(
            "LowerValue", typeof(double), typeof(C1RangeSlider),
            new FrameworkPropertyMetadata(0.0, OnLowerValueChanged, CoerceLowerValue));

        public static readonly DependencyProperty UpperValueProperty = DependencyProperty.Register(
            "UpperValue", typeof(double), typeof(C1RangeSlider),
            new FrameworkPropertyMetadata(1.0, OnUpperValueChanged, CoerceUpperValue));

        #endregion

        /// <summary>
        /// Raised with the old and the new value whenever LowerValue changes.
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs<double>> LowerValueChanged;

        /// <summary>
        /// Raised with the old and the new value whenever UpperValue changes.
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs<double>> UpperValueChanged;

        #region Properties

        /// <summary>
        /// Lowest end of the range.
        /// </summary>
        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        /// <summary>
        /// Highest end of the range.
        /// </summary>
        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        /// <summary>
        /// Start of the selection.
        /// </summary>
        public double LowerValue
        {
            get { return (double)GetValue(LowerValueProperty); }
            set { SetValue(LowerValueProperty, value); }
        }

        /// <summary>
        /// End of the selection.
        /// </summary>
        public double UpperValue
        {
            get { return (double)GetValue(UpperValueProperty); }
            set { SetValue(UpperValueProperty, value); }
        }

        #endregion

        /// <summary>
        /// Finds the template's parts and hooks the drags of its thumbs.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _root = GetTemplateChild("HorizontalTemplate") as Grid;
            Thumb lower = GetTemplateChild("LowerThumb") as Thumb;
            Thumb upper = GetTemplateChild("UpperThumb") as Thumb;
            Thumb middle = GetTemplateChild("MiddleThumb") as Thumb;
            if (lower != null) lower.DragDelta += LowerThumb_DragDelta;
            if (upper != null) upper.DragDelta += UpperThumb_DragDelta;
            if (middle != null) middle.DragDelta += MiddleThumb_DragDelta;
            UpdateColumns();
        }

        #region Dragging

        /// <summary>
        /// The drag's share of the track (columns 0, 2 and 4) times the whole range.
        /// </summary>
        private double DragValue(DragDeltaEventArgs e)
        {
            ColumnDefinitionCollection c = _root.ColumnDefinitions;
            double track = c[0].ActualWidth + c[2].ActualWidth + c[4].ActualWidth;
            return track > 0 ? e.HorizontalChange / track * (Maximum - Minimum) : 0;
        }

        private void LowerThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            LowerValue = Math.Min(LowerValue + DragValue(e), UpperValue);
        }

        private void UpperThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            UpperValue = Math.Max(UpperValue + DragValue(e), LowerValue);
        }

        private void MiddleThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            // Both ends move by the same amount, stopping where either reaches its end; the end
            // moving away from the other is set first, so neither holds the other back.
            double d = Math.Max(Minimum - LowerValue, Math.Min(Maximum - UpperValue, DragValue(e)));
            if (d > 0)
            {
                UpperValue += d;
                LowerValue += d;
            }
            else
            {
                LowerValue += d;
                UpperValue += d;
            }
        }

        /// <summary>
        /// Sizes the track before the range, the range and the track after it in proportion to
        /// LowerValue - Minimum, UpperValue - LowerValue and Maximum - UpperValue.
        /// </summary>
        private void UpdateColumns()
        {
            if (_root == null || _root.ColumnDefinitions.Count < 5) return;
            _root.ColumnDefinitions[0].Width = new GridLength(LowerValue - Minimum, GridUnitType.Star);
            _root.ColumnDefinitions[2].Width = new GridLength(UpperValue - LowerValue, GridUnitType.Star);
            _root.ColumnDefinitions[4].Width = new GridLength(Maximum - UpperValue, GridUnitType.Star);
        }

        #endregion

        #region Coercion and change notification

        private static object CoerceLowerValue(DependencyObject d, object baseValue)
        {
            C1RangeSlider s = (C1RangeSlider)d;
            double v = (double)baseValue;
            if (v > s.UpperValue) v = s.UpperValue;
            if (v > s.Maximum) v = s.Maximum;
            if (v < s.Minimum) v = s.Minimum;
            return v;
        }

        private static object CoerceUpperValue(DependencyObject d, object baseValue)
        {
            C1RangeSlider s = (C1RangeSlider)d;
            double v = (double)baseValue;
            if (v < s.LowerValue) v = s.LowerValue;
            if (v < s.Minimum) v = s.Minimum;
            if (v > s.Maximum) v = s.Maximum;
            return v;
        }

        private static void OnRangeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(LowerValueProperty);
            d.CoerceValue(UpperValueProperty);
            ((C1RangeSlider)d).UpdateColumns();
        }

        private static void OnLowerValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1RangeSlider s = (C1RangeSlider)d;
            // The other end may have been held back by this one: it is coerced again from its own
            // base value.
            s.CoerceValue(UpperValueProperty);
            s.UpdateColumns();
            EventHandler<PropertyChangedEventArgs<double>> handler = s.LowerValueChanged;
            if (handler != null)
                handler(s, new PropertyChangedEventArgs<double>((double)e.OldValue, (double)e.NewValue));
        }

        private static void OnUpperValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1RangeSlider s = (C1RangeSlider)d;
            s.CoerceValue(LowerValueProperty);
            s.UpdateColumns();
            EventHandler<PropertyChangedEventArgs<double>> handler = s.UpperValueChanged;
            if (handler != null)
                handler(s, new PropertyChangedEventArgs<double>((double)e.OldValue, (double)e.NewValue));
        }

        #endregion
    }
}
