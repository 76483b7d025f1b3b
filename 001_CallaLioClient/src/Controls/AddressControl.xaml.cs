/*
 * Shows a two-level area picker. The top-level areas are fetched from the remote API when the
 * control is built, and the cities of a province are fetched the first time it is picked and then
 * kept. The SelectedProvince and SelectedCity dependency properties drive everything through their
 * change callbacks: each looks up the matching loaded entry by Code, fills in a missing Name,
 * marks the entry checked and writes the summary text. A province change clears SelectedCity, so
 * the province must be set before the city. A city is only resolved once its province's children
 * have been loaded.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Com.Line.Api.Sdk;
using Microsoft.Practices.Prism;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;

namespace CallaLio.Client.Controls
{
    /// <summary>
    /// AddressControl.xaml 的交互逻辑
    /// </summary>
    public partial class AddressControl : UserControl
    {
        /// <summary>
        /// Top-level areas, loaded once in the constructor. Both change callbacks search this list
        /// by Code, so a selection whose Code is not in it is ignored.
        /// </summary>
        private ObservableCollection<Address> _provinces;
        public static readonly DependencyProperty SelectedProvinceProperty =
            DependencyProperty.Register("SelectedProvince", typeof (Address), typeof (AddressControl),
                new PropertyMetadata(null, OnSelectedProvinceChanged));

        public static readonly DependencyProperty SelectedCityProperty =
            DependencyProperty.Register("SelectedCity", typeof (Address), typeof (AddressControl),
                new PropertyMetadata(null, OnSelectedCityChanged));

        public AddressControl()
        {
            InitializeComponent();

            InitAddresses();
        }

        public Address SelectedCity
        {
            get { return (Address) GetValue(SelectedCityProperty); }
            set { SetValue(SelectedCityProperty, value); }
        }

        public Address SelectedProvince
        {
            get { return (Address) GetValue(SelectedProvinceProperty); }
            set { SetValue(SelectedProvinceProperty, value); }
        }

        private void InitAddresses()
        {
            _provinces = new ObservableCollection<Address>();
            // The list fetched for code 0 becomes the province list. The fetch runs synchronously
            // while the control is being constructed.
            _provinces.AddRange(GetAreas(0));
            provinceLb.ItemsSource = _provinces;
        }

        private static void OnSelectedProvinceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var md = d as AddressControl;
            if (md != null)
            {
                if (md.SelectedProvince != null)
                {
                    // The selected value may be a new Address that carries only a Code. Matching
                    // by Code maps it onto the loaded instance, whose Name then fills in an empty
                    // one.
                    var origin = md._provinces.FirstOrDefault(p => p.Code == md.SelectedProvince.Code);
                    if (origin != null)
                    {
                        if (string.IsNullOrWhiteSpace(md.SelectedProvince.Name))
                        {
                            md.SelectedProvince.Name = origin.Name;
                        }
                        origin.IsChecked = true;

                        // Cities are fetched the first time a province is chosen and stored in its
                        // Children. A province whose fetch returned nothing is fetched again each
                        // time it is selected.
                        if (!origin.Children.Any())
                        {
                            origin.Children = GetAreas(origin.Code);
                        }
                        md.cityLb.ItemsSource = origin.Children;
                        md.addressTextBlock.Text = origin.Name;
                        // Clearing the city here discards any city that was set before its
                        // province. The city callback does nothing when the city is null.
                        md.SelectedCity = null;
                    }
                }
            }
        }

        private static void OnSelectedCityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var md = d as AddressControl;
            if (md != null)
            {
                if (md.SelectedCity != null)
                {
                    var province = md.SelectedProvince == null
                        ? null
                        : md._provinces.FirstOrDefault(p => p.Code == md.SelectedProvince.Code);
                    if (province != null)
                    {
                        // The city is found only if the province callback has already loaded this
                        // province's Children; otherwise the city keeps whatever Name it arrived
                        // with.
                        var city = province.Children.FirstOrDefault(p => p.Code == md.SelectedCity.Code);
                        if (city != null)
                        {
                            if (string.IsNullOrWhiteSpace(md.SelectedCity.Name))
                            {
                                md.SelectedCity.Name = city.Name;
                            }
                            city.IsChecked = true;
                        }
                    }

                    // The text becomes "Province/City", for example "A/B". If the city's name is
                    // still empty, it reads "A/".
                    if (md.SelectedProvince != null &&
                        !string.IsNullOrWhiteSpace(md.SelectedProvince.Name))
                    {
                        md.addressTextBlock.Text = string.Format("{0}/{1}",
                            md.SelectedProvince.Name,
                            md.SelectedCity.Name);
                    }
                }
            }
        }


        private void addressControl_OnLoaded(object sender, RoutedEventArgs e)
        {
            foreach (var obj in tabControlAddress.Items)
            {
                if (obj is TabItem)
                {
                    var item = obj as TabItem;
                    // Splits the control's width evenly across the tabs, less one unit each: a
                    // Width of 300 with 2 tabs gives 149 per tab. This needs Width to be set
                    // explicitly, because an unset WPF Width is NaN.
                    item.Width = Width/(tabControlAddress.Items.Count) - 1;
                }
            }
        }

        private static ObservableCollection<Address> GetAreas(int code)
        {
            var areas = new ObservableCollection<Address>();

            var parameters = new Dictionary<string, string> { {"code", code.ToString()}};
            // Returns the children of the given code as new Address objects. When the response has
            // no Data, the result is an empty collection, never null.
            Response<List<SArea>> data = StandApi.SinglePost<List<SArea>>("open.getChildAreas", parameters);
            if (data.Data != null)
            {
                foreach (var area in data.Data)
                {
                    areas.Add(new Address {Name = area.Name, Code = area.Code});
                }
            }
            return areas;
        }
    }

    /// <summary>
    /// Area node used by both lists. Children starts empty, so the callbacks can call Any() and
    /// FirstOrDefault on it without a null check.
    /// </summary>
    public class Address
    {
        public Address()
        {
            Children = new ObservableCollection<Address>();
        }

        public bool IsChecked { get; set; }
        public int Code { get; set; }
        public string Name { get; set; }
        public ObservableCollection<Address> Children { get; set; }
    }
}
