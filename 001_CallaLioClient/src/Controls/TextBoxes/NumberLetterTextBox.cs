/*
 * A WPF text box that accepts only ASCII digits, or digits and ASCII letters when IsContainLetter
 * is true. The static constructor turns the input method off by default for this type. After each
 * edit, OnTextChanged checks the whole text against the pattern. If the check fails, it removes
 * the text added by the first change when that inserted span is itself invalid, then puts the
 * caret back at the removal point.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CallaLio.Client.Controls.TextBoxes
{
    /// <summary>只允许输入数字和字母
    /// </summary>
    public class NumberLetterTextBox : TextBox
    {
        /// <summary>
        /// The default of false means only digits are allowed.
        /// </summary>
        public static readonly DependencyProperty IsContainLetterProperty =
           DependencyProperty.Register("IsContainLetter", typeof(bool), typeof(NumberLetterTextBox), new PropertyMetadata(false));

        /// <summary>是否同时允许字母输入,默认为false,只允许数字输入
        /// </summary>
        public bool IsContainLetter
        {
            get { return (bool)GetValue(IsContainLetterProperty); }
            set { SetValue(IsContainLetterProperty, value); }
        }

        static NumberLetterTextBox()
        {
            InputMethod.IsInputMethodEnabledProperty.OverrideMetadata(typeof(NumberLetterTextBox), new FrameworkPropertyMetadata(false));
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);

            // Both patterns end in *, so an empty string matches.
            string regex = IsContainLetter ? "^[0-9A-Za-z]*$" : "^[0-9]*$";

            if (!string.IsNullOrEmpty(Text))
            {
                if (!Regex.IsMatch(Text, regex))
                {
                    var changes = e.Changes;
                    if (changes.Any())
                    {
                        // Only the first change is checked. For example, typing "a" at offset 3 in
                        // digits-only mode gives AddedLength 1, so Substring(3, 1) is "a", which
                        // fails and is removed.
                        var change = changes.First();

                        int len = change.AddedLength;
                        if (len > 0)
                        {
                            string inputChar = Text.Substring(change.Offset, len);
                            if (!Regex.IsMatch(inputChar, regex))
                            {
                                // Setting Text raises OnTextChanged again, but the shortened text
                                // normally matches, so the handler does nothing further.
                                Text = Text.Remove(change.Offset, len);

                                // Replacing Text moves the caret, so this puts it back where the
                                // rejected input began.
                                SelectionStart = change.Offset;
                            }
                        }
                    }
                }
            }
        }
    }
}
