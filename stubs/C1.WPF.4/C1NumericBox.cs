// Stand-in for the ComponentOne numeric box: a TextBox holding a double Value kept within Minimum..Maximum and stepped by Increment with the arrow keys.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace C1.WPF
{
    /// <summary>
    /// Text box for a number. The text typed is parsed into Value (current culture, negatives and
    /// decimals allowed); Value is kept within Minimum..Maximum and shown again in the text when
    /// the box loses focus or Enter is pressed. Up/Down step Value by Increment.
    /// </summary>
    public class C1NumericBox : TextBox
    {
        #region Dependency properties

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(double), typeof(C1NumericBox),
            new FrameworkPropertyMetadata(0.0, OnValuePropertyChanged, CoerceValueProperty));

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            "Minimum", typeof(double), typeof(C1NumericBox),
            new FrameworkPropertyMetadata(double.MinValue, OnRangeChanged));

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            "Maximum", typeof(double), typeof(C1NumericBox),
            new FrameworkPropertyMetadata(double.MaxValue, OnRangeChanged));

        public static readonly DependencyProperty IncrementProperty = DependencyProperty.Register(
            "Increment", typeof(double), typeof(C1NumericBox),
            new FrameworkPropertyMetadata(1.0));

        #endregion

        /// <summary>
        /// True while Value is being set from the text, so the text being typed is not rewritten.
        /// </summary>
        private bool _lettura;
        /// <summary>
        /// True while the text is being rewritten from Value, so it is not parsed back.
        /// </summary>
        private bool _scrittura;

        /// <summary>
        /// Raised with the old and the new value whenever Value changes.
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs<double>> ValueChanged;

        public C1NumericBox()
        {
            MostraValore();
        }

        #region Properties

        /// <summary>
        /// The number in the box, within Minimum..Maximum.
        /// </summary>
        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Lowest value accepted.
        /// </summary>
        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        /// <summary>
        /// Highest value accepted.
        /// </summary>
        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        /// <summary>
        /// Step of the Up/Down arrow keys.
        /// </summary>
        public double Increment
        {
            get { return (double)GetValue(IncrementProperty); }
            set { SetValue(IncrementProperty, value); }
        }

        #endregion

        #region Value handling

        private static object CoerceValueProperty(DependencyObject d, object baseValue)
        {
            C1NumericBox box = (C1NumericBox)d;
            double v = (double)baseValue;
            if (v < box.Minimum) v = box.Minimum;
            if (v > box.Maximum) v = box.Maximum;
            return v;
        }

        private static void OnRangeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(ValueProperty);
        }

        private static void OnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            C1NumericBox box = (C1NumericBox)d;
            if (!box._lettura)
                box.MostraValore();
            EventHandler<PropertyChangedEventArgs<double>> handler = box.ValueChanged;
            if (handler != null)
                handler(box, new PropertyChangedEventArgs<double>((double)e.OldValue, (double)e.NewValue));
        }

        /// <summary>
        /// Writes Value into the text.
        /// </summary>
        private void MostraValore()
        {
            _scrittura = true;
            Text = Value.ToString(CultureInfo.CurrentCulture);
            CaretIndex = Text.Length;
            _scrittura = false;
        }

        #endregion

        #region TextBox overrides

        /// <summary>
        /// Parses the text into Value as it is typed; text that is not a number leaves Value as it
        /// is.
        /// </summary>
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            double v;
            if (!_scrittura && double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out v))
            {
                _lettura = true;
                Value = v;
                _lettura = false;
            }
        }

        /// <summary>
        /// Up/Down step Value by Increment; Enter shows the value held.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Up:
                    Value = Value + Increment;
                    MostraValore();
                    e.Handled = true;
                    break;
                case Key.Down:
                    Value = Value - Increment;
                    MostraValore();
                    e.Handled = true;
                    break;
                case Key.Enter:
                    MostraValore();
                    break;
            }
            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// Shows the value held once the user leaves the box (a typed number outside the range
        /// shows as the bound it was kept to; text that is not a number is replaced).
        /// </summary>
        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            MostraValore();
        }

        #endregion
    }
}
