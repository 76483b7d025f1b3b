/*
 * Backs a dialog for buying SMS credit from a fixed list of six packages. Setting SelectedPackage
 * to a non-null value creates a server order for the package flagged IsSelected, stores its order
 * number in _orderId and turns the returned scan-payment URL into a QR image. A DispatcherTimer
 * started in the constructor polls the payment state of _orderId every second and, once that state
 * is 2, stops itself and closes the dialog with DialogResult true.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Activity.MsgPromotion;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using System.Windows.Threading;

namespace CallaLio.Client.ViewModels.Activity.MsgPromotion
{
    public class MsgPackageViewModel : BindableBase
    {
        /// <summary>
        /// Ticks from construction on, but does nothing until an order number exists.
        /// </summary>
        private DispatcherTimer _scanDispatcherTimer;

        /// <summary>
        /// Replaced by each successful order, so polling always follows the newest order.
        /// </summary>
        private string _orderId;

        private bool? _dialogResult;

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { SetProperty(ref _dialogResult, value); }
        }

        private MsgPackage _selectedPackage;

        private ImageSource _qRCodePath;

        public ObservableCollection<MsgPackage> MessagePackages { get; set; }

        /// <summary>
        /// CreateOrder reads the IsSelected flags, not this value, so the chosen package must carry
        /// that flag for the order to match it.
        /// </summary>
        public MsgPackage SelectedPackage
        {
            get { return _selectedPackage; }
            set
            {
                SetProperty(ref _selectedPackage, value);

                if (value != null)
                {
                    CreateOrder();
                }
            }
        }

        public ImageSource QRCodePath
        {
            get { return _qRCodePath; }
            set { SetProperty(ref _qRCodePath, value); }
        }

        public MsgPackageViewModel()
        {
            _scanDispatcherTimer = new DispatcherTimer();
            _scanDispatcherTimer.Interval = TimeSpan.FromSeconds(1);
            _scanDispatcherTimer.Tick += _scanDispatcherTimer_Tick;
            _scanDispatcherTimer.Start();

            InitMessagePackages();
        }

        /// <summary>
        /// The first package is pre-flagged IsSelected, but no order is created until
        /// SelectedPackage is set. Unit price falls from 80/1000 = 0.08 to 3000/50000 = 0.06.
        /// </summary>
        private void InitMessagePackages()
        {
            MessagePackages = new ObservableCollection<MsgPackage>();
            MessagePackages.Add(new MsgPackage { Count = 1000, Price = 80M, Id = 1, IsSelected = true });
            MessagePackages.Add(new MsgPackage { Count = 2000, Price = 150M, Id = 2 });
            MessagePackages.Add(new MsgPackage { Count = 5000, Price = 350M, Id = 3 });
            MessagePackages.Add(new MsgPackage { Count = 10000, Price = 650M, Id = 4 });
            MessagePackages.Add(new MsgPackage { Count = 30000, Price = 1800M, Id = 5 });
            MessagePackages.Add(new MsgPackage { Count = 50000, Price = 3000M, Id = 6 });
        }

        private void CreateOrder()
        {
            var package = MessagePackages.FirstOrDefault(p => p.IsSelected);

            if (package != null)
            {
                // The purchase goes out as one JSON string under the "sms" key; the price passes
                // through DbDecimalConverter.ToDbData and the payment value is fixed at 128.
                var param = new Dictionary<string, string>
                {
                    {
                        "sms",
                        JsonSerializerHelper.SerializerToJson(new SSmsBuyModel
                        {
                            ShopCode = StoreInfoSetting.StoreCode,
                            Amount = DbDecimalConverter.ToDbData(package.Price),
                            Payment = 128.ToString(),
                            Count = package.Count,
                            Opid = StoreInfoSetting.LoginEmpId,
                            Opname = StoreInfoSetting.LoginEmpName,
                            MenuType = package.Id.ToString(),
                            MenuName = package.Name
                        })
                    }
                };

                var response = StandApi.SinglePost<CallaLio.Service.AutoGen.Obravan.Result>("sms.resultOrderNo", param);

                // On a nonzero ErrCode or missing data, _orderId keeps its previous value and no
                // QR image is made.
                if (response.Data != null && response.Data.ErrCode == 0)
                {
                    _orderId = response.Data.Data;
                    CreateQRCode();
                }
            }
        }

        private void _scanDispatcherTimer_Tick(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_orderId))
            {
                var param = new Dictionary<string, string>
                {
                    { "storeCode", StoreInfoSetting.StoreCode },
                    { "tradeNo", _orderId }
                };

                var response = StandApi.SinglePost<int>("payment.getPaymentOrderState", param);

                // Any other state leaves the timer running for another try a second later.
                if (response.Data == 2)
                {
                    // Stopping before the modal window opens keeps later ticks, which still run
                    // while ShowDialog blocks, from opening more windows.
                    _scanDispatcherTimer.Stop();
                    DialogResult = true;
                    new MessageTipWindow("结算成功").ShowDialog();
                }
            }
        }

        /// <summary>
        /// Sends an empty channel; only a zero ErrCode replaces the shown image.
        /// </summary>
        private void CreateQRCode()
        {
            var param = new Dictionary<string, string>
            {
                { "tradeNo", _orderId },
                { "channel", string.Empty }
            };

            var response = StandApi.SinglePost<CallaLio.Service.AutoGen.Obravan.Result>("payment.getScanPaymentUrl", param);

            if (response.Data != null && response.Data.ErrCode == 0)
            {
                QRCodePath = QRCodeHelper.CreateQrCodeImage(response.Data.Data);
            }
        }
    }
}
