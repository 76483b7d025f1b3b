/*
 * Loads a store's member card summary and shows its totals and a column chart with one group of
 * columns per card type. The view's load command passes in its control, and only a VipControl
 * starts LoadDatas with its chart. LoadDatas fetches the summary on a worker task and fills
 * _vipCards there. Then, on the dispatcher, it sets the total properties and calls CreateChart,
 * which reads _vipCards to rebuild every series. A faulted task collapses the loading indicator
 * and shows the error message in a modal window.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Models.Report;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Client.Views.Report;
using CallaLio.Service;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Visifire.Charts;

namespace CallaLio.Client.ViewModels.Report
{
    public class VipViewModel : BindableBase
    {
        #region Properties

        private Visibility _loadingVisibility;
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }

        private int _vipMemberAmount;
        public int VipMemberAmount
        {
            get { return _vipMemberAmount; }
            set { SetProperty(ref _vipMemberAmount, value); }
        }

        private decimal _storeMoney;
        public decimal StoreMoney
        {
            get { return _storeMoney; }
            set { SetProperty(ref _storeMoney, value); }
        }

        private decimal _consumeMoney;
        public decimal ConsumeMoney
        {
            get { return _consumeMoney; }
            set { SetProperty(ref _consumeMoney, value); }
        }

        private decimal _balance;
        public decimal Balance
        {
            get { return _balance; }
            set { SetProperty(ref _balance, value); }
        }

        private decimal _presentMoney;
        public decimal PresentMoney
        {
            get { return _presentMoney; }
            set { SetProperty(ref _presentMoney, value); }
        }

        /// <summary>
        /// Card rows shared between LoadDatas, which fills them, and CreateChart, which reads them;
        /// no public property exposes them.
        /// </summary>
        private ObservableCollection<VipCard> _vipCards;

        /// <summary>
        /// Executed with the view's control as its parameter so the view model can reach the chart
        /// element.
        /// </summary>
        public DelegateCommand<UserControl> LoadCommand { get; set; }

        public DelegateCommand SearchDetailCommand { get; set; }

        #endregion

        #region Constructor
        public VipViewModel()
        {
            _vipCards = new ObservableCollection<VipCard>();

            SearchDetailCommand = new DelegateCommand(OnSearchDetail);

            LoadCommand = new DelegateCommand<UserControl>(OnLoaded);
        }

        #endregion

        #region Methodes

        /// <summary>
        /// _vipCards is filled on the worker thread and cleared first, so each load replaces the
        /// rows of the one before.
        /// </summary>
        private void LoadDatas(Chart chart)
        {
            // Set on the calling thread before the worker starts; every path below collapses it
            // again, including the faulted continuation.
            LoadingVisibility = Visibility.Visible;

            Task.Factory.StartNew(() =>
            {
                // Only the store code is sent; the reply carries both the per-card-type items and
                // the store-wide totals.
                var r = StandApi.SinglePost<CallaLio.Service.AutoGen.Obravan.CCustomerTotalSummary>("chart.customerTotalChart", new Dictionary<string, string>() { { "storeCode", StoreInfoSetting.StoreCode } });

                if (r.Data != null)
                {
                    _vipCards.Clear();
                    if (r.Data.Items != null)
                    {
                        foreach (var i in r.Data.Items)
                        {
                            // Consumed amounts are kept as absolute values, so a negative amount
                            // from the server shows as a positive column; the store-wide
                            // ConsumeMoney below is treated the same way.
                            _vipCards.Add(new VipCard()
                            {
                                Name = i.CusTName,
                                StoreMoney = DbDecimalConverter.ToDecimalData(i.TotalChargeAmount),
                                ConsumeMoney = Math.Abs(DbDecimalConverter.ToDecimalData(i.TotalConsumeAmount)),
                                Balance = DbDecimalConverter.ToDecimalData(i.TotalBalance),
                                PresentMoney = DbDecimalConverter.ToDecimalData(i.PresentAmount)
                            });
                        }
                    }

                    // The totals and the chart are updated only when the reply has data; with a
                    // null reply only the loading indicator is collapsed.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // r.Data is read here through the closure, after the worker has checked
                        // that it is not null.
                        VipMemberAmount = r.Data.TotalCustomer;
                        StoreMoney = DbDecimalConverter.ToDecimalData(r.Data.TotalChargeAmount);
                        PresentMoney = DbDecimalConverter.ToDecimalData(r.Data.PresentAmount);
                        ConsumeMoney = Math.Abs(DbDecimalConverter.ToDecimalData(r.Data.TotalConsumeAmount));
                        Balance = DbDecimalConverter.ToDecimalData(r.Data.TotalBalance);

                        // Drawn after the totals are set, from the _vipCards the worker filled
                        // above.
                        CreateChart(chart);
                        LoadingVisibility = Visibility.Collapsed;
                    }));
                }
                else
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(() => LoadingVisibility = Visibility.Collapsed));
                }
            }).ContinueWith(t =>
            {
                // This continuation runs only when the worker task faulted, so t.Exception is set;
                // GetBaseException unwraps it to the innermost exception for the message.
                var message = t.Exception.GetBaseException().Message;
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    LoadingVisibility = Visibility.Collapsed;
                    new Controls.Windows.MessageTipWindow(message).ShowDialog();
                }));
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Any control other than a VipControl is ignored, and no load starts.
        /// </summary>
        private void OnLoaded(UserControl uc)
        {
            if (uc is VipControl)
            {
                var v = uc as VipControl;
                LoadDatas(v.chart);
            }
        }

        /// <summary>
        /// Rebuilds the chart from _vipCards on each call. Existing series, titles and Y axes are
        /// removed first, so repeated loads do not pile up columns. It changes the chart, so it
        /// must run on the UI thread. Four column series are added in this order: store money,
        /// present money, consumed money and balance. They share one primary Y axis and each holds
        /// one point per card.
        /// </summary>
        public void CreateChart(Chart chart)
        {
            // Each list is projected from _vipCards in the same order, so index i in every list
            // belongs to the same card.
            var Name = _vipCards.Select(c => c.Name).ToList();
            var StoreMoney = _vipCards.Select(c => c.StoreMoney).ToList();
            var ConsumeMoney = _vipCards.Select(c => c.ConsumeMoney).ToList();
            var Balance = _vipCards.Select(c => c.Balance).ToList();
            var PresentMoney = _vipCards.Select(c => c.PresentMoney).ToList();

            chart.Series.Clear();
            chart.Titles.Clear();
            chart.AxesY.Clear();
            chart.ToolBarEnabled = false;
            chart.ScrollingEnabled = true;
            chart.View3D = false;

            DataSeries column;

            // A single shared axis starting at zero; its fixed Suffix is added to the axis labels.
            Axis yAxis = new Axis
            {
                AxisMinimum = 0,
                AxisType = AxisTypes.Primary
            };
            yAxis.Suffix = "元";
            chart.AxesY.Add(yAxis);

            //储值金额
            column = new DataSeries
            {
                AxisYType = AxisTypes.Primary,
                ShowInLegend = false,
                RenderAs = RenderAs.Column,
                Color = Application.Current.FindResource("Color1") as SolidColorBrush
            };

            // The label and tooltip show the decimal value, while YValue takes it as a double for
            // plotting. The series color is an application resource looked up by key: FindResource
            // throws if the key is missing, and a resource that is not a SolidColorBrush gives
            // null.
            for (int i = 0; i < Name.Count; i++)
            {
                DataPoint dp1 = new DataPoint();
                dp1.AxisXLabel = Name[i];
                dp1.YValue = (double)StoreMoney[i];
                dp1.ToolTipText = string.Format("储值金额：{0}", StoreMoney[i]);
                dp1.LabelEnabled = true;
                dp1.LabelFontSize = 10;
                dp1.LabelText = string.Format("{0}", StoreMoney[i]);
                column.DataPoints.Add(dp1);
            }

            chart.Series.Add(column);

            
            //赠送金额
            column = new DataSeries
            {
                AxisYType = AxisTypes.Primary,
                ShowInLegend = false,
                RenderAs = RenderAs.Column,
                Color = Application.Current.FindResource("Color7") as SolidColorBrush
            };

            // Same point layout as the first series, plotting PresentMoney with its own resource
            // color.
            for (int i = 0; i < Name.Count; i++)
            {
                DataPoint dp1 = new DataPoint();
                dp1.AxisXLabel = Name[i];
                dp1.YValue = (double)PresentMoney[i];
                dp1.ToolTipText = string.Format("赠送金额：{0}", PresentMoney[i]);
                dp1.LabelEnabled = true;
                dp1.LabelFontSize = 10;
                dp1.LabelText = string.Format("{0}", PresentMoney[i]);
                column.DataPoints.Add(dp1);
            }

            chart.Series.Add(column);

            //扣卡金额
            column = new DataSeries
            {
                AxisYType = AxisTypes.Primary,
                ShowInLegend = false,
                RenderAs = RenderAs.Column,
                Color = Application.Current.FindResource("Color11") as SolidColorBrush
            };

            // ConsumeMoney is already absolute here, so these columns stay above the zero axis
            // minimum.
            for (int i = 0; i < Name.Count; i++)
            {
                DataPoint dp1 = new DataPoint();
                dp1.AxisXLabel = Name[i];
                dp1.YValue = (double)ConsumeMoney[i];
                dp1.ToolTipText = string.Format("扣卡金额：{0}", ConsumeMoney[i]);
                dp1.LabelEnabled = true;
                dp1.LabelFontSize = 10;
                dp1.LabelText = string.Format("{0}", ConsumeMoney[i]);
                column.DataPoints.Add(dp1);
            }

            chart.Series.Add(column);

            //剩余金额
            column = new DataSeries
            {
                AxisYType = AxisTypes.Primary,
                ShowInLegend = false,
                RenderAs = RenderAs.Column,
                Color = Application.Current.FindResource("Color28") as SolidColorBrush
            };

            // The last series plots Balance with the same label and tooltip layout.
            for (int i = 0; i < Name.Count; i++)
            {
                DataPoint dp1 = new DataPoint();
                dp1.AxisXLabel = Name[i];
                dp1.YValue = (double)Balance[i];
                dp1.ToolTipText = string.Format("剩余金额：{0}", Balance[i]);
                dp1.LabelEnabled = true;
                dp1.LabelFontSize = 10;
                dp1.LabelText = string.Format("{0}", Balance[i]);
                column.DataPoints.Add(dp1);
            }

            chart.Series.Add(column);
        }

        private void OnSearchDetail()
        {

        }

        #endregion
    }
}
