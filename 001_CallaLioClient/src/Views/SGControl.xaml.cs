/*
 * Lets the user pick a service or a goods item from two tabbed lists, each filtered by its own
 * search box. Setting Services or Goodses stores that collection as the search source, selects its
 * first item and shows or hides an empty-list tip. Each search filters the stored source,
 * renumbers the matches from 1 and makes them the list's items. Clicking an item raises
 * ServiceItemClick or GoodsItemClick depending on which tab is selected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using CallaLio.Client.Models.StoreManager;

namespace CallaLio.Client.Views
{
    using Service = CallaLio.Client.Models.StoreManager.Service;

    /// <summary>
    /// SGControl.xaml 的交互逻辑
    /// </summary>
    public partial class SGControl
    {
        /// <summary>
        /// Search sources: the same collection instances last given to Goodses and Services, or
        /// empty ones; searches always filter these, not the list's current items.
        /// </summary>
        private ObservableCollection<Goods> _allGoodses;
        private ObservableCollection<Service> _allServices;

        /// <summary>
        /// Registers every dependency property and routed event in one place; the static fields
        /// they fill are declared further down and are set before any instance is built.
        /// </summary>
        static SGControl()
        {
            SelectedIndexProperty = DependencyProperty.Register("SelectedIndex", typeof(int), typeof(SGControl),
                new PropertyMetadata(0));

            IsConditionChangedSearchProperty = DependencyProperty.Register("IsConditionChangedSearch", typeof(bool),
                typeof(SGControl),
                new PropertyMetadata(false));

            SelectedGoodsProperty = DependencyProperty.Register("SelectedGoods", typeof(Goods),
                typeof(SGControl),
                new PropertyMetadata(null));

            SelectedServiceProperty = DependencyProperty.Register("SelectedService", typeof(Service),
                typeof(SGControl),
                new PropertyMetadata(null));

            ServiceSearchConditionProperty = DependencyProperty.Register("ServiceSearchCondition", typeof(string),
                typeof(SGControl),
                new PropertyMetadata(null));

            GoodsSearchConditionProperty = DependencyProperty.Register("GoodsSearchCondition", typeof(string),
                typeof(SGControl),
                new PropertyMetadata(null));

            GoodsesProperty = DependencyProperty.Register("Goodses", typeof(ObservableCollection<Goods>), typeof(SGControl),
                new PropertyMetadata(null, OnGoodsesChanged));

            ServicesProperty = DependencyProperty.Register("Services", typeof(ObservableCollection<Service>), typeof(SGControl),
                new PropertyMetadata(null, OnServicesChanged));

            GoodsItemClickEvent = EventManager.RegisterRoutedEvent("GoodsItemClick", RoutingStrategy.Direct,
                typeof(RoutedEventHandler), typeof(SGControl));

            ServiceItemClickEvent = EventManager.RegisterRoutedEvent("ServiceItemClick", RoutingStrategy.Direct,
                typeof(RoutedEventHandler), typeof(SGControl));
        }

        /// <summary>
        /// Runs only when Services is set to a different collection, not when items are added to or
        /// removed from it, so the tip and selection are refreshed only at that moment.
        /// </summary>
        private static void OnServicesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is SGControl)
            {
                var o = d as SGControl;
                // A null value becomes an empty source, so the search handlers always have a
                // collection to filter.
                o._allServices = o.Services ?? new ObservableCollection<Service>();
                if (o.Services != null && o.Services.Any())
                {
                    o.tbServiceTip.Visibility = Visibility.Collapsed;
                    // With a null or empty collection SelectedService is left as it was; only the
                    // tip is shown.
                    o.SelectedService = o._allServices[0];
                }
                else
                {
                    o.tbServiceTip.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Same steps as OnServicesChanged for goods: store the source, select the first item, set
        /// the tip.
        /// </summary>
        private static void OnGoodsesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is SGControl)
            {
                var o = d as SGControl;
                o._allGoodses = o.Goodses ?? new ObservableCollection<Goods>();
                if (o.Goodses != null && o.Goodses.Any())
                {
                    o.tbGoodsTip.Visibility = Visibility.Collapsed;
                    o.SelectedGoods = o._allGoodses[0];
                }
                else
                {
                    o.tbGoodsTip.Visibility = Visibility.Visible;
                }
            }
        }

        public static readonly DependencyProperty SelectedIndexProperty;
        public static readonly DependencyProperty IsConditionChangedSearchProperty;
        public static readonly DependencyProperty SelectedGoodsProperty;
        public static readonly DependencyProperty SelectedServiceProperty;
        public static readonly DependencyProperty GoodsSearchConditionProperty;
        public static readonly DependencyProperty ServiceSearchConditionProperty;
        public static readonly DependencyProperty GoodsesProperty;
        public static readonly DependencyProperty ServicesProperty;

        public ObservableCollection<Service> Services
        {
            get
            {
                return (ObservableCollection<Service>) GetValue(ServicesProperty);
            }
            set
            {
                SetValue(ServicesProperty, value);
            }
        }

        public ObservableCollection<Goods> Goodses
        {
            get
            {
                return (ObservableCollection<Goods>)GetValue(GoodsesProperty);
            }
            set
            {
                SetValue(GoodsesProperty, value);
            }
        }

        public string ServiceSearchCondition
        {
            get { return (string)GetValue(ServiceSearchConditionProperty); }
            set { SetValue(ServiceSearchConditionProperty, value); }
        }
        public string GoodsSearchCondition
        {
            get { return (string)GetValue(GoodsSearchConditionProperty); }
            set { SetValue(GoodsSearchConditionProperty, value); }
        }

        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        public Service SelectedService
        {
            get { return (Service)GetValue(SelectedServiceProperty); }
            set { SetValue(SelectedServiceProperty, value); }
        }

        public Goods SelectedGoods
        {
            get { return (Goods)GetValue(SelectedGoodsProperty); }
            set { SetValue(SelectedGoodsProperty, value); }
        }

        public bool IsConditionChangedSearch
        {
            get { return (bool)GetValue(IsConditionChangedSearchProperty); }
            set { SetValue(IsConditionChangedSearchProperty, value); }
        }

        public SGControl()
        {
            InitializeComponent();

            // Empty sources make a search run before Goodses or Services is set return no results
            // instead of failing.
            _allGoodses = new ObservableCollection<Goods>();
            _allServices = new ObservableCollection<Service>();
        }

        /// <summary>
        /// Filters the service source by the box's text and replaces lstService's items with a new
        /// list built from the matches.
        /// </summary>
        private void stxtService_OnSearch(object sender, RoutedEventArgs e)
        {
            var condition = stxtService.Text;
            List<Service> results=new List<Service>();
            // Blank or whitespace-only text returns every service, still renumbered.
            if (!string.IsNullOrWhiteSpace(condition))
            {
                // Example: "ab" passes and is matched against FirstLetters as "AB"; "ab c" has an
                // inner space, fails, and is matched against Name instead. Both sides are
                // uppercased, so case is ignored.
                if (Regex.IsMatch(condition.Trim(), @"^[0-9A-Za-z]+$"))//搜索条件是由数字或字母组成
                {
                    results = _allServices.Where(g => g.FirstLetters.ToUpper().Contains(condition.Trim().ToUpper())).ToList();
                }
                else//不满足上述条件查询时
                {
                    results = _allServices.Where(g => g.Name.ToUpper().Contains(condition.Trim().ToUpper())).ToList();
                }
            }
            else
            {
                results = _allServices.ToList();
            }
            // OrderNumber is written on the shared item objects: if the 2nd and 5th services
            // match, they become 1 and 2, while services left out keep whatever number they had.
            for (int i = 0; i < results.Count; i++)
            {
                results[i].OrderNumber = i + 1;
            }
            lstService.ItemsSource = results;
            // The tip appears whenever the filter finds nothing.
            tbServiceTip.Visibility = results.Any() ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Mirrors the service search for goods, with the same letters-or-name rule, renumbering
        /// and tip handling.
        /// </summary>
        private void stxtGoods_OnSearch(object sender, RoutedEventArgs e)
        {
            var condition = stxtGoods.Text;
            List<Goods> results = new List<Goods>();
            if (!string.IsNullOrWhiteSpace(condition))
            {
                if (Regex.IsMatch(condition.Trim(), @"^[0-9A-Za-z]+$"))//搜索条件是由数字或字母组成
                {
                    results = _allGoodses.Where(g => g.FirstLetters.ToUpper().Contains(condition.Trim().ToUpper())).ToList();
                }
                else//不满足上述条件查询时
                {
                    results = _allGoodses.Where(g => g.Name.ToUpper().Contains(condition.Trim().ToUpper())).ToList();
                }
            }
            else
            {
                results = _allGoodses.ToList();
            }
            for (int i = 0; i < results.Count; i++)
            {
                results[i].OrderNumber = i + 1;
            }
            lstGoods.ItemsSource = results;
            tbGoodsTip.Visibility = results.Any() ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Tab index 0 is the service tab; any other index raises the goods event. The args carry
        /// only this control as source, not the clicked item.
        /// </summary>
        private void OnItemClick(object sender, MouseButtonEventArgs e)
        {
            if (tabSG.SelectedIndex == 0)
            {
                RoutedEventArgs arg = new RoutedEventArgs(ServiceItemClickEvent, this);
                this.RaiseEvent(arg);
            }
            else
            {
                RoutedEventArgs arg = new RoutedEventArgs(GoodsItemClickEvent, this);
                this.RaiseEvent(arg);
            }
        }

        /// <summary>
        /// Registered with Direct routing, so handlers must be attached on this control itself; the
        /// events do not bubble to parent elements.
        /// </summary>
        public static RoutedEvent GoodsItemClickEvent;

        public static RoutedEvent ServiceItemClickEvent;

        public event RoutedEventHandler GoodsItemClick
        {
            add { this.AddHandler(GoodsItemClickEvent, value); }
            remove { this.RemoveHandler(GoodsItemClickEvent, value); }
        }

        public event RoutedEventHandler ServiceItemClick
        {
            add { this.AddHandler(ServiceItemClickEvent, value); }
            remove { this.RemoveHandler(ServiceItemClickEvent, value); }
        }

        /// <summary>
        /// Splits the tab strip width evenly once on load; for example 600 px with two items gives
        /// 300 each. Non-TabItem items are skipped but still count in the divisor, and later
        /// resizes do not recompute the widths.
        /// </summary>
        private void tabSG_OnLoaded(object sender, RoutedEventArgs e)
        {
            foreach (var item in tabSG.Items)
            {
                if (item is TabItem)
                {
                    var tabItem = item as TabItem;
                    tabItem.Width = tabSG.ActualWidth / tabSG.Items.Count;
                }
            }
        }
    }
}
