/*
 * A WPF TextBox whose template supplies an inner edit box plus clear and search buttons. It raises
 * a direct routed Search event from button clicks, the Return key and text changes.
 * OnApplyTemplate looks up the named parts and wires their handlers, skipping any part that is
 * absent. The IsTextChangedExecuteSearch and IsNullEmptyExecuteSearch flags decide whether typing
 * searches on every change or only when the box becomes empty, and IsEnterExecuteSearch gates the
 * Return key. The text checked is the inner part's, not this control's own Text.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CallaLio.Client.Controls.TextBoxes
{
    [TemplatePart(Name = "PART_EditedTextBox", Type = typeof(TextBox))]
    [TemplatePart(Name = "PART_ClearButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_SearchButton", Type = typeof(Button))]
    public class SearchTextBox : TextBox
    {
        /// <summary>
        /// Set in OnApplyTemplate; it stays null when the template lacks PART_EditedTextBox, in
        /// which case no typing or Return handling happens.
        /// </summary>
        private TextBox _editedTextBox;

        public static readonly DependencyProperty TitleProperty =
           DependencyProperty.Register("Title", typeof(string), typeof(SearchTextBox), new PropertyMetadata(null));

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        #region Style
        /// <summary>
        /// The registered name differs from its CLR wrapper, IsEnterExecuteSearchEvent; it defaults
        /// to true.
        /// </summary>
        public static readonly DependencyProperty IsEnterExecuteSearchProperty =
          DependencyProperty.Register("IsEnterExecuteSearch", typeof(bool), typeof(SearchTextBox), new PropertyMetadata(true));

        public static readonly DependencyProperty IsNullEmptyExecuteSearchProperty =
         DependencyProperty.Register("IsNullEmptyExecuteSearch", typeof(bool), typeof(SearchTextBox), new PropertyMetadata(true));

        public static readonly DependencyProperty IsOnlyNumberProperty =
         DependencyProperty.Register("IsOnlyNumber", typeof(bool), typeof(SearchTextBox), new PropertyMetadata(false));


        public static readonly DependencyProperty IsOnlyLetterAndNumberProperty =
          DependencyProperty.Register("IsOnlyLetterAndNumber", typeof(bool), typeof(SearchTextBox), new PropertyMetadata(false));

        public static readonly DependencyProperty IsTextChangedExecuteSearchProperty =
          DependencyProperty.Register("IsTextChangedExecuteSearch", typeof(bool), typeof(SearchTextBox), new PropertyMetadata(false));

        public bool IsTextChangedExecuteSearch
        {
            get { return (bool)GetValue(IsTextChangedExecuteSearchProperty); }
            set { SetValue(IsTextChangedExecuteSearchProperty, value); }
        }

        public bool IsOnlyLetterAndNumber
        {
            get { return (bool)GetValue(IsOnlyLetterAndNumberProperty); }
            set { SetValue(IsOnlyLetterAndNumberProperty, value); }
        }

        public bool IsOnlyNumber
        {
            get { return (bool)GetValue(IsOnlyNumberProperty); }
            set { SetValue(IsOnlyNumberProperty, value); }
        }


        public bool IsEnterExecuteSearchEvent
        {
            get { return (bool)GetValue(IsEnterExecuteSearchProperty); }
            set { SetValue(IsEnterExecuteSearchProperty, value); }
        }

        public bool IsNullEmptyExecuteSearchEvent
        {
            get { return (bool)GetValue(IsNullEmptyExecuteSearchProperty); }
            set { SetValue(IsNullEmptyExecuteSearchProperty, value); }
        }
        #endregion

        #region Event
        /// <summary>
        /// Direct routing means only handlers on this control receive Search; the event does not
        /// bubble to ancestors.
        /// </summary>
        public static readonly RoutedEvent SearchEvent =
               EventManager.RegisterRoutedEvent("Search", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(SearchTextBox));

        public event RoutedEventHandler Search
        {
            add { AddHandler(SearchEvent, value); }
            remove { RemoveHandler(SearchEvent, value); }
        }

        #endregion

        #region 代码逻辑

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Each part is optional: a missing or differently typed part becomes null through the
            // as cast and is skipped.
            _editedTextBox = this.GetTemplateChild("PART_EditedTextBox") as TextBox;
            if (_editedTextBox != null)
            {
                _editedTextBox.TextChanged += _editedTextBox_TextChanged;
                _editedTextBox.KeyUp += _editedTextBox_KeyUp;
            }

            var clearButton = this.GetTemplateChild("PART_ClearButton") as Button;
            if (clearButton != null)
            {
                clearButton.Click += clearButton_Click;
            }

            var searchButton = this.GetTemplateChild("PART_SearchButton") as Button;
            if (searchButton != null)
            {
                searchButton.Click += searchButton_Click;
            }
        }

        void searchButton_Click(object sender, RoutedEventArgs e)
        {
            RaiseSearchEvent();
        }

        void _editedTextBox_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Uses KeyUp, so a Return key held down raises Search only once, on release.
            if (e.Key == System.Windows.Input.Key.Return && IsEnterExecuteSearchEvent)
            {
                RaiseSearchEvent();
            }
        }

        /// <summary>
        /// With text-change search on, every edit searches, or only edits that leave non-empty text
        /// when IsNullEmptyExecuteSearch is false. With it off, only an edit that empties the box
        /// searches, and only when that flag is true. E.g. with the defaults (off, true), typing
        /// abc raises nothing, and deleting back to empty raises Search once.
        /// </summary>
        void _editedTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (IsTextChangedExecuteSearch)
            {
                if (IsNullEmptyExecuteSearchEvent)
                {
                    RaiseSearchEvent();
                }
                else
                {
                    if (!string.IsNullOrEmpty(_editedTextBox.Text))
                    {
                        RaiseSearchEvent();
                    }
                }
            }
            else
            {
                if (IsNullEmptyExecuteSearchEvent)
                {
                    if (string.IsNullOrEmpty(_editedTextBox.Text))
                    {
                        RaiseSearchEvent();
                    }
                }
            }
        }


        private void clearButton_Click(object sender, RoutedEventArgs e)
        {
            if (_editedTextBox != null)
            {
                // Emptying the inner box fires its TextChanged, so with the default flags the
                // clear button also raises Search.
                _editedTextBox.Text = string.Empty;
            }
        }

        private void RaiseSearchEvent()
        {
            // The source is this control, not the inner part, so e.Source in handlers is the
            // SearchTextBox.
            RoutedEventArgs eventArgs = new RoutedEventArgs(SearchEvent, this);
            this.RaiseEvent(eventArgs);
        }
        #endregion
    }
}
