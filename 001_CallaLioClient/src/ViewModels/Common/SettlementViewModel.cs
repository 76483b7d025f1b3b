/*
 * Runs the settlement dialog for one order, letting the cashier pay by scanned QR code, cash or
 * POS, chosen by SelectedIndex 0, 1 or 2. Choosing the scan tab starts a one-second
 * DispatcherTimer that polls the payment state, and fetches the QR code image the first time. Cash
 * and POS are settled through SubmitCommand with an offline payment request. A successful
 * settlement by either path updates the place state for an area cashier, sets DialogResult to true
 * and shows a success tip. Cancel and close cancel the order on the server first, and the Unloaded
 * command stops the polling timer.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils;
using CallaLio.Client.Controls.Windows;
using CallaLio.Service.AutoGen.Obravan;
using Microsoft.Practices.Prism.Commands;
using CallaLio.Service;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

namespace CallaLio.Client.ViewModels.Common {
    public class SettlementViewModel : BindableBase {
        /// <summary>
        /// 取消时用到的
        /// </summary>
        private bool? _dialogResult;
        public bool? DialogResult {
            get { return _dialogResult; }
            set { SetProperty(ref _dialogResult, value); }
        }
        /// <summary>
        /// 总消费
        /// </summary>
        public decimal TotalConsumption { get; set; }

        private bool _isCancelClose;

        private Visibility _footerVisibility;
        public Visibility FooterVisibility {
            get { return _footerVisibility; }
            set { SetProperty(ref _footerVisibility, value); }
        }

        private int _selectedIndex;
        public int SelectedIndex {
            get { return _selectedIndex; }
            set {
                SetProperty(ref _selectedIndex, value);
                if (value == 0) {
                    FooterVisibility = Visibility.Collapsed;
                    // Start is guarded so returning to the scan tab does not restart a running
                    // timer; switching to 1 or 2 only shows the footer and leaves polling running
                    // until StopTimers.
                    if (!_scanDispatcherTimer.IsEnabled) {
                        _scanDispatcherTimer.Start();
                    }
                    // The QR code is fetched once per dialog; if the request returns no Data or a
                    // nonzero ErrCode the field stays null, so the next selection of tab 0 tries
                    // again.
                    if (_qrCodeSource == null) {
                        var parameter = new Dictionary<string, string> {
                            { "storeCode", StoreInfoSetting.StoreCode},
                            { "tradeNo", _orderId },
                            { "channel", string.Empty }
                        };
                        var result = StandApi.SinglePost<Service.AutoGen.Obravan.Result>("payment.getScanPaymentUrl", parameter);
                        if (result.Data != null && result.Data.ErrCode == 0) {
                            QrCodeSource = QRCodeHelper.CreateQrCodeImage(result.Data.Data);
                        }
                    }
                }
                else if (value == 1 || value == 2) {
                    FooterVisibility = Visibility.Visible;
                }
            }
        }

        private ImageSource _qrCodeSource;

        public ImageSource QrCodeSource {
            get { return _qrCodeSource; }
            set { SetProperty(ref _qrCodeSource, value); }
        }

        public DelegateCommand CancelCommand { get; set; }

        public DelegateCommand SubmitCommand { get; set; }

        public DelegateCommand CloseCommand { get; set; }

        public DelegateCommand UnloadedCommand { get; set; }

        private DispatcherTimer _scanDispatcherTimer;

        private string _orderId;

        /// <summary>
        /// orderId is the trade number for every payment request and the order number for
        /// cancellation; orderCost becomes TotalConsumption, the full amount submitted.
        /// </summary>
        public SettlementViewModel(string orderId, decimal orderCost) {
            _qrCodeSource = null;
            _orderId = orderId;
            TotalConsumption = orderCost;
            InitProperties();
            InitCommands();
        }

        private void InitProperties() {
            _footerVisibility = Visibility.Visible;

            // The field is written directly, bypassing the setter, so the dialog opens on cash (1)
            // without starting the timer or requesting a QR code.
            _selectedIndex = 1;
            _scanDispatcherTimer = new DispatcherTimer {
                Interval = TimeSpan.FromSeconds(1)
            };
            _scanDispatcherTimer.Tick += _scanDispatcherTimer_Tick;
        }

        private void InitCommands() {
            CancelCommand = new DelegateCommand(OnCancel);
            SubmitCommand = new DelegateCommand(OnSubmit);
            CloseCommand = new DelegateCommand(OnClose);
            UnloadedCommand = new DelegateCommand(OnUnloaded);
        }

        /// <summary>
        /// Polling does nothing without an order id. A state of 2 is the one handled as settled:
        /// the timer stops first so later ticks do not repeat the settlement, then the place state,
        /// DialogResult and success tip follow.
        /// </summary>
        private void _scanDispatcherTimer_Tick(object sender, EventArgs e) {
            if (!string.IsNullOrWhiteSpace(_orderId)) {
                var parameter = new Dictionary<string, string>
                    {
                        { "storeCode", StoreInfoSetting.StoreCode },
                        { "tradeNo", _orderId }
                    };
                var result = StandApi.SinglePost<int>("payment.getPaymentOrderState", parameter);
                if (result.Data == 2) {
                    StopTimers();
                    if (StoreInfoSetting.IsAreaCashier) {
                        // With auto-clean on, the place goes back to Open; otherwise it is set to
                        // Clean.
                        DomainDataHelper.SetPlaceState(StoreInfoSetting.IsAutoClean ? ECashRegisterStatus.Open : ECashRegisterStatus.Clean, _orderId);
                    }
                    DialogResult = true;
                    new MessageTipWindow("结算成功").ShowDialog();
                }
            }
        }

        private void OnCancel() {
            CancelOrder();
            DialogResult = false;
        }

        /// <summary>
        /// The whole TotalConsumption is sent under cashAmount when SelectedIndex is 1 and under
        /// posAmount when it is 2, the other field being 0; with index 2, for example, cashAmount
        /// is 0 and posAmount carries the converted total.
        /// </summary>
        private void OnSubmit() {
            var parameter = new Dictionary<string, string> {
                    { "storeCode", StoreInfoSetting.StoreCode},
                    { "tradeNo", _orderId },
                    { "cashAmount", SelectedIndex == 1 ? DbDecimalConverter.ToDbData(TotalConsumption).ToString() : "0" },
                    { "posAmount", SelectedIndex == 2 ? DbDecimalConverter.ToDbData(TotalConsumption).ToString() : "0" }
                };
            var result = StandApi.SinglePost<Service.AutoGen.Obravan.Result>("payment.offlineDiscount", parameter);
            // A response without Data shows nothing and leaves the dialog open; a nonzero ErrCode
            // shows the server's ErrMsg and also keeps the dialog open.
            if (result.Data != null) {
                if (result.Data.ErrCode == 0) {
                    if (StoreInfoSetting.IsAreaCashier) {
                        DomainDataHelper.SetPlaceState(StoreInfoSetting.IsAutoClean ? ECashRegisterStatus.Open : ECashRegisterStatus.Clean, _orderId);
                    }
                    DialogResult = true;
                    new MessageTipWindow("结算成功").ShowDialog();
                }
                else {
                    new MessageTipWindow(result.Data.ErrMsg).ShowDialog();
                }
            }
        }

        /// <summary>
        /// With no order id nothing happens, so this command does not close the dialog.
        /// </summary>
        private void OnClose() {
            if (!string.IsNullOrWhiteSpace(_orderId)) {
                CancelOrder();
                DialogResult = false;
            }
        }

        private void OnUnloaded() {
            StopTimers();
        }

        /// <summary>
        /// The cancel response is not examined; for an area cashier the place is returned to Open
        /// regardless of the outcome.
        /// </summary>
        private void CancelOrder() {
            if (!string.IsNullOrWhiteSpace(_orderId)) {
                var cancelParameter = new Dictionary<string, string> {
                    { "storeCode", StoreInfoSetting.StoreCode},
                    { "orderNo", _orderId},
                    { "reason", "收银员取消"}
                };
                StandApi.SinglePost<SComplexStoreOrder>("order.cancelStoreOrder", cancelParameter);

                if (StoreInfoSetting.IsAreaCashier) {
                    DomainDataHelper.SetPlaceState(ECashRegisterStatus.Open, _orderId);
                }
            }
        }

        private void StopTimers() {
            _scanDispatcherTimer.Stop();
        }
    }
}
