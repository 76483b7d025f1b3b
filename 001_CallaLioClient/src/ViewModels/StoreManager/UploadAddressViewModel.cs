/*
 * Lets the user send the store's position from a phone. A position request returns a pull key,
 * which is encoded together with the store code into a QR code. A one-second System.Timers.Timer,
 * started only once that key exists, polls for the posted position. When a position arrives, its
 * province, city, trimmed address, latitude and longitude are added to Addresses and DialogResult
 * becomes true. Closing asks for confirmation first and then stops polling.
 */
using System;
using AutoGen = CallaLio.Service.AutoGen.Obravan;
using System.Windows;
using System.Windows.Media;
using System.Timers;
using System.Collections.Generic;
using System.Threading.Tasks;
using Com.Line.Api.Sdk;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using Settings = CallaLio.Client.Commons.Settings;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Commons.Utils;

namespace CallaLio.Client.ViewModels.StoreManager
{
    public class UploadAddressViewModel : BindableBase
    {
        private string _uploadAddress;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the handler calls the
        /// service there and moves the result to the UI through the dispatcher.
        /// </summary>
        private Timer _timer;
        private string _addressKey;
        private Visibility _loadingVisibility;
        private bool? _dialogResult;
        /// <summary>
        /// Set to true when the user declines to close, and to false while the confirmation is
        /// pending or once closing is accepted.
        /// </summary>
        private bool _isCancelClose;
        private ImageSource _qrSource;

        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { SetProperty(ref _dialogResult, value); }
        }

        public bool IsCancelClose
        {
            get { return _isCancelClose; }
            set { SetProperty(ref _isCancelClose, value); }
        }

        public ImageSource QrSource
        {
            get { return _qrSource; }
            set { SetProperty(ref _qrSource, value); }
        }

        /// <summary>
        /// Filled only on a successful poll, with the keys province, city, address, lat and lng; it
        /// stays empty if the dialog is closed first.
        /// </summary>
        public Dictionary<string, string> Addresses { get; set; }

        public Microsoft.Practices.Prism.Commands.DelegateCommand CloseCommand { get; set; }

        public UploadAddressViewModel()
        {
            Addresses = new Dictionary<string, string>();

            // The timer is created stopped and is started only after a pull key is obtained.
            _timer = new Timer(1000);
            _timer.Elapsed += _timer_Elapsed;

            InitDatas();

            CloseCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnClose);
        }

        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // A blank key means no pull key was obtained, so no request is made.
            if(!string.IsNullOrWhiteSpace(_addressKey))
            {
                var param = new Dictionary<string, string>
                {
                    { "storeCode", Settings.StoreInfoSetting.StoreCode },
                    { "pullKey",_addressKey}
                };
                // A slow call can overlap the next tick, so a reply is only applied while the
                // timer is still running.
                var result = Service.StandApi.SinglePost<AutoGen.SStore>("shop.listenPostedStorePosition", param);
                Application.Current.Dispatcher.BeginInvoke(new Action(()=>
                {
                    // result and result.Data are checked before use.
                    if(result != null && result.Data != null && result.Data.ErrCode == 0 && _timer.Enabled)
                    {
                        Addresses.Add("province", result.Data.Province.ToString());
                        Addresses.Add("city", result.Data.City.ToString());
                        Addresses.Add("address", result.Data.DetailAddress.Trim());
                        Addresses.Add("lat", result.Data.Lat);
                        Addresses.Add("lng", result.Data.Lng);

                        _timer.Stop();
                        DialogResult = true;
                    }
                }));
            }
        }

        private void InitDatas()
        {
            LoadingVisibility = Visibility.Visible;
            _uploadAddress = "https://mapp-v1.example/map/gaodeMap/";

            Task.Factory.StartNew(() => 
            {
                var param = new Dictionary<string, string>
                {
                    { "storeCode", Settings.StoreInfoSetting.StoreCode }
                };
                var result = Service.StandApi.SinglePost<AutoGen.SPullReqResult>("shop.requestStorePosition", param);
                Application.Current.Dispatcher.BeginInvoke(new Action(()=>
                {
                    if (result != null && result.Data != null && result.Data.ErrCode == 0)
                    {
                        _addressKey = result.Data.PullKey;
                        // The QR text is the fixed base address followed by a JSON object; the
                        // doubled braces are format escapes. For example, key k1 and store s1 give
                        // the base followed by {"key":"k1","storeCode":"s1"}.
                        QrSource = Commons.Utils.QRCodeHelper.CreateQrCodeImage(string.Format("{0}{{\"key\":\"{1}\",\"storeCode\":\"{2}\"}}",
                            _uploadAddress, _addressKey, Settings.StoreInfoSetting.StoreCode));
                        _timer.Start();
                    }
                    else
                    {
                        // On failure the key is cleared and the timer is never started, so no QR
                        // code is shown and only Close remains useful.
                        _addressKey = string.Empty;
                    }

                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }

        private void OnClose()
        {
            // Cleared before asking, so a previous decline does not carry over into this close
            // attempt.
            IsCancelClose = false;

            var wnd = new ConfirmTipWindow("窗口关闭后将不再上传地址，是否关闭窗口？",true,360,150);
            var result = wnd.ShowDialog();
            if(result != null && result.Value)
            {
                // On confirmation, polling stops and DialogResult false reports that no address
                // was taken.
                _timer.Stop();
                DialogResult = false;
            }
            else
            {
                IsCancelClose = true;
            }
        }
    }
}
