// Stand-in for the Xceed.Wpf.Toolkit library, which the package registry here does not serve.
// It holds only what TimePickerEx (Utility.cs) and the main window use: a time picker that shows
// its Value as text in a text box and parses the typed text back.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// How the picker formats its value: a short time, or FormatString.
    /// </summary>
    public enum DateTimeFormat
    {
        ShortTime,
        Custom
    }

    /// <summary>
    /// A time input: Value shown as text, and text parsed back into Value.
    /// </summary>
    public class TimePicker : Primitives.InputBase
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(DateTime?), typeof(TimePicker),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        /// <summary>
        /// True while Value is set from the typed text, so the text is not written back over.
        /// </summary>
        private bool isParsingText;

        public DateTime? Value
        {
            get { return (DateTime?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public string FormatString { get; set; }

        public CultureInfo CultureInfo { get; set; } = CultureInfo.CurrentCulture;

        public DateTimeFormat Format { get; set; }

        private string Pattern
        {
            get { return Format == DateTimeFormat.Custom ? FormatString : "t"; }
        }

        //**********************************************************************
        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = (TimePicker)d;
            if (!picker.isParsingText)
            {
                picker.TextBox.Text = picker.Value.HasValue ? picker.Value.Value.ToString(picker.Pattern, picker.CultureInfo) : string.Empty;
            }
        }

        //**********************************************************************
        /// <summary>
        /// Takes the text as the new Value when it reads as a time in Pattern.
        /// </summary>
        protected override void OnTextChanged(string previousValue, string currentValue)
        {
            DateTime parsed;
            if (DateTime.TryParseExact(currentValue, Pattern, CultureInfo, DateTimeStyles.None, out parsed))
            {
                isParsingText = true;
                Value = parsed;
                isParsingText = false;
            }
        }

        //**********************************************************************
        /// <summary>
        /// Selects the part of the time (hours or minutes) at the given text position.
        /// </summary>
        public void PerformKeyboardSelection(int position)
        {
            var part = Core.TimeParts.At(TextBox.Text, position);
            TextBox.Select(part.Item1, part.Item2);
        }
    }
}

namespace Xceed.Wpf.Toolkit.Core
{
    /// <summary>
    /// Splits a time text into its parts at the ':' separators.
    /// </summary>
    public static class TimeParts
    {
        /// <summary>
        /// Start and length of the part that holds position.
        /// </summary>
        public static Tuple<int, int> At(string text, int position)
        {
            position = Math.Max(0, Math.Min(position, text.Length));
            int start = position == 0 ? 0 : text.LastIndexOf(':', position - 1) + 1;
            int end = text.IndexOf(':', position);
            return Tuple.Create(start, (end < 0 ? text.Length : end) - start);
        }
    }
}

namespace Xceed.Wpf.Toolkit.Primitives
{
    /// <summary>
    /// A control that holds a text box and reports each change of its text.
    /// </summary>
    public abstract class InputBase : ContentControl
    {
        private string previousText = string.Empty;

        protected InputBase()
        {
            TextBox = new TextBox();
            TextBox.TextChanged += (sender, e) =>
            {
                string previous = previousText;
                previousText = TextBox.Text;
                OnTextChanged(previous, previousText);
            };
            Content = TextBox;
        }

        protected TextBox TextBox { get; }

        protected virtual void OnTextChanged(string previousValue, string currentValue)
        {
        }
    }
}
