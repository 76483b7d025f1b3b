/*
 * Shows a list of members and exposes its items and selected member as bindable properties. A
 * left-button release on the main border raises Click, and scrolling the inner list to its bottom
 * raises ScrollChanged; both are Direct routed events whose args carry only this control as
 * source.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using CallaLio.Client.Models.VipManager;

namespace CallaLio.Client.Views
{
    /// <summary>
    /// Interaction logic for VMembersControl.xaml
    /// </summary>
    public partial class VMembersControl
    {
        /// <summary>
        /// Registered without metadata, so it defaults to null and nothing in this class reacts
        /// when it changes.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(VMembersControl));

        public static readonly DependencyProperty SelectedMemberProperty =
            DependencyProperty.Register("SelectedMember", typeof(VipMember), typeof(VMembersControl),
                new PropertyMetadata(null));

        /// <summary>
        /// Direct routing: subscribers must attach to this control itself, since the event does not
        /// bubble to parent elements.
        /// </summary>
        public static RoutedEvent ClickEvent = EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Direct,
            typeof(RoutedEventHandler), typeof(VMembersControl));

        public static RoutedEvent ScrollChangedEvent = EventManager.RegisterRoutedEvent("ScrollChanged", RoutingStrategy.Direct,
            typeof(RoutedEventHandler), typeof(VMembersControl));

        public event RoutedEventHandler Click
        {
            add { this.AddHandler(ClickEvent, value); }
            remove { this.RemoveHandler(ClickEvent, value); }
        }

        public event RoutedEventHandler ScrollChanged
        {
            add { this.AddHandler(ScrollChangedEvent, value); }
            remove { this.RemoveHandler(ScrollChangedEvent, value); }
        }

        public VMembersControl()
        {
            InitializeComponent();
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public VipMember SelectedMember
        {
            get { return (VipMember)GetValue(SelectedMemberProperty); }
            set { SetValue(SelectedMemberProperty, value); }
        }

        private void MainBorder_OnMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            RoutedEventArgs arg = new RoutedEventArgs(ClickEvent,this);
            this.RaiseEvent(arg);
        }

        /// <summary>
        /// Raises only when there is a scroll range and the viewport's bottom has reached the end
        /// of the content. Example: extent 1000, viewport 400, offset 600 gives 1000 &gt;= 1000, so
        /// it raises. The test runs on every scroll change, so any further change that still ends
        /// at the bottom raises it again.
        /// </summary>
        private void lstItems_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (e.ViewportHeight != e.ExtentHeight && e.ExtentHeight!=0)//有滚动条
            {
                if (e.VerticalOffset+e.ViewportHeight >= e.ExtentHeight)//已拖动到底端
                {
                    RoutedEventArgs arg = new RoutedEventArgs(ScrollChangedEvent, this);
                    this.RaiseEvent(arg);
                }
            }
        }
    }
}
