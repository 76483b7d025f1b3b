/*
 * Attached properties that run a bound command when an element raises the event it names. Setting
 * Event or Command calls OnChanged, which finds the event by name through reflection and hooks
 * OnEvent once per element. OnEvent reads the current Command and CommandParameter each time the
 * event fires, so rebinding either one needs no rehooking.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

namespace CallaLio.Client.Controls
{
    /// <summary>
    /// Runs a view model's command when an element raises one of its events, for the commands that belong to a
    /// view event (Loaded, SizeChanged, Unloaded, MouseLeftButtonDown, ...):
    /// <c>controls:EventCommand.Event="Loaded" controls:EventCommand.Command="{Binding LoadedCommand}"</c>,
    /// with an optional CommandParameter.
    /// </summary>
    public static class EventCommand
    {
        public static readonly DependencyProperty EventProperty =
            DependencyProperty.RegisterAttached("Event", typeof(string), typeof(EventCommand), new PropertyMetadata(null, OnChanged));

        /// <summary>
        /// Command also calls OnChanged, so the hook is made whichever of Event and Command is set
        /// last. CommandParameter has no callback.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(EventCommand), new PropertyMetadata(null, OnChanged));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.RegisterAttached("CommandParameter", typeof(object), typeof(EventCommand), new PropertyMetadata(null));

        /// <summary>
        /// This private per-element flag keeps OnEvent from being added twice, which would run the
        /// command twice for each event.
        /// </summary>
        private static readonly DependencyProperty IsHookedProperty =
            DependencyProperty.RegisterAttached("IsHooked", typeof(bool), typeof(EventCommand), new PropertyMetadata(false));

        public static string GetEvent(DependencyObject obj)
        {
            return (string)obj.GetValue(EventProperty);
        }

        public static void SetEvent(DependencyObject obj, string value)
        {
            obj.SetValue(EventProperty, value);
        }

        public static ICommand GetCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(CommandProperty);
        }

        public static void SetCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(CommandProperty, value);
        }

        public static object GetCommandParameter(DependencyObject obj)
        {
            return obj.GetValue(CommandParameterProperty);
        }

        public static void SetCommandParameter(DependencyObject obj, object value)
        {
            obj.SetValue(CommandParameterProperty, value);
        }

        /// <summary>
        /// Hooks the handler once, as soon as the event's name is known; the command is read when the event fires.
        /// </summary>
        private static void OnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var eventName = GetEvent(d);
            // Nothing is hooked until Event has a value. Once the element is hooked, a later
            // change of Event is ignored.
            if (eventName == null || (bool)d.GetValue(IsHookedProperty))
            {
                return;
            }
            // Type.GetEvent finds only public events. A name the type lacks returns null, and the
            // following lines then throw.
            var eventInfo = d.GetType().GetEvent(eventName);
            // OnEvent takes (object, EventArgs), so through delegate contravariance it binds to
            // any handler type whose arguments derive from EventArgs, such as RoutedEventHandler.
            var handler = Delegate.CreateDelegate(eventInfo.EventHandlerType,
                typeof(EventCommand).GetMethod("OnEvent", BindingFlags.NonPublic | BindingFlags.Static));
            eventInfo.AddEventHandler(d, handler);
            d.SetValue(IsHookedProperty, true);
        }

        private static void OnEvent(object sender, EventArgs e)
        {
            var element = (DependencyObject)sender;
            var command = GetCommand(element);
            var parameter = GetCommandParameter(element);
            if (command != null && command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }
    }
}
