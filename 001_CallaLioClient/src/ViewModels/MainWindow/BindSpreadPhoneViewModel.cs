/*
 * Collects a phone number in a popup, accepts it only when it trims to 11 characters, and posts it
 * with the store code to client.bindProxyPhone. A zero error code sets DialogResult to true, and
 * SystemSettingViewModel treats a true ShowDialog result as success and reads SpreadPhone. Any
 * other code shows the server's message instead.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using CallaLio.Client.Commons;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Bases;
using Microsoft.Practices.Prism.Commands;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Views.MainWindow;
using CallaLio.Client.ViewModels.MainWindow;
using CallaLio.Client.Models.MainWindow;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Models;
using System.Net.NetworkInformation;
using CallaLio.Client.Commons.Utils;

using CallaLio.Client.Commons.Utils.Registry;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;

namespace CallaLio.Client.ViewModels.MainWindow
{
    public class BindSpreadPhoneViewModel:BindableBase
    {
        private bool? _dialogResult;
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { SetProperty(ref _dialogResult, value); }
        }

        private string _spreadPhone;
        public string SpreadPhone
        {
            get { return _spreadPhone; }
            set { SetProperty(ref _spreadPhone, value); }
        }

        private string _errorMsg;
        public string ErrorMsg
        {
            get { return _errorMsg; }
            set { SetProperty(ref _errorMsg, value); }
        }

        private Visibility _errorMsgVisibility;
        public Visibility ErrorMsgVisibility
        {
            get { return _errorMsgVisibility; }
            set { SetProperty(ref _errorMsgVisibility, value); }
        }

        public DelegateCommand SubmitCommand { get; set; }

        /// <summary>
        /// The error line starts hidden and appears only after a failed submit.
        /// </summary>
        public BindSpreadPhoneViewModel()
        {
            _errorMsgVisibility = Visibility.Collapsed;
            SubmitCommand = new DelegateCommand(OnSubmit);
        }

        private void OnSubmit()
        {
            _errorMsgVisibility = Visibility.Collapsed;
            // Rejects a null or blank value, or any value whose trimmed length is not 11. For
            // example, a value that trims to 10 characters fails. No other check is made on the
            // characters.
            if (string.IsNullOrWhiteSpace(SpreadPhone) || SpreadPhone.Trim().Length != 11)
            {
                ErrorMsg = "手机号错误";
                ErrorMsgVisibility = Visibility.Visible;
            }
            else
            {
                // The trimmed phone is sent, so surrounding spaces never reach the server,
                // although SpreadPhone itself still holds them.
                SSysModel model = new SSysModel()
                {
                    StoreCode = StoreInfoSetting.StoreCode,
                    Phone = SpreadPhone.Trim(),
                };
                Dictionary<string, string> parameters = new Dictionary<string, string>()
                {
                    {"model", JsonSerializerHelper.SerializerToJson(model)}
                };
                // OnSubmit waits for this post's result before it decides whether to close or show
                // an error.
                var response = StandApi.SinglePost<Result>("client.bindProxyPhone", parameters);
                // When the response carries no Data, nothing changes: the dialog stays open and no
                // message is shown.
                if (response.Data != null)
                {
                    if (response.Data.ErrCode == 0)
                    {
                        DialogResult = true;
                    }
                    else
                    {
                        ErrorMsg = response.Data.ErrMsg;
                        ErrorMsgVisibility = Visibility.Visible;
                    }
                }
            }
        }
    }
}
