// Stand-in for the ComponentOne range slider: a template-less Control holding Minimum, Maximum and a LowerValue..UpperValue range, raising an event when either end changes.
using System;
using System.Windows;
using System.Windows.Controls;

namespace C1.WPF
{
    /// <summary>
    /// Range between Minimum and Maximum. LowerValue and UpperValue are kept within
    /// Minimum..Maximum and LowerValue never exceeds UpperValue. It has no template, so
    /// GetTemplateChild finds nothing and nothing is drawn.
    /// </summary>
    public class C1RangeSlider : Control
    {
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
        }

        private static void OnLowerValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1RangeSlider s = (C1RangeSlider)d;
            // The other end may have been held back by this one: it is coerced again from its own
            // base value.
            s.CoerceValue(UpperValueProperty);
            EventHandler<PropertyChangedEventArgs<double>> handler = s.LowerValueChanged;
            if (handler != null)
                handler(s, new PropertyChangedEventArgs<double>((double)e.OldValue, (double)e.NewValue));
        }

        private static void OnUpperValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1RangeSlider s = (C1RangeSlider)d;
            s.CoerceValue(LowerValueProperty);
            EventHandler<PropertyChangedEventArgs<double>> handler = s.UpperValueChanged;
            if (handler != null)
                handler(s, new PropertyChangedEventArgs<double>((double)e.OldValue, (double)e.NewValue));
        }

        #endregion
    }
}
