/*
 * Backs a dialog that adds an area to the current store. The name is checked locally first, then
 * posted together with the store code. DialogResult is set to true only when the server answers
 * with error code 0.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Controls.Windows;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Prod;
using Microsoft.Practices.Prism.Commands;
using System.Collections.Generic;
using System.Windows;

namespace CallaLio.Client.ViewModels.StoreManager
{
    public class AddAreaViewModel : BindableBase
    {
        #region 属性
        /// <summary>
        /// Starts as null. Only a successful save assigns it, to true; nothing here sets it to
        /// false.
        /// </summary>
        private bool? _dialogResult;
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { SetProperty(ref _dialogResult, value); }
        }
        public string Name { get; set; }
        /// <summary>
        /// 名称提示图层
        /// </summary>
        private Visibility _nameWarnVisibility;
        public Visibility NameWarnVisibility
        {
            get { return _nameWarnVisibility; }
            set { SetProperty(ref _nameWarnVisibility, value); }
        }
        #endregion

        public DelegateCommand SaveCommand { get; set; }

        public AddAreaViewModel()
        {
            //默认将提示图层设置隐藏
            NameWarnVisibility = Visibility.Collapsed;

            SaveCommand = new DelegateCommand(OnSave);
        }

        #region 方法
        private void OnSave()
        {
            // The warning is hidden first, so a retry after typing a name clears the warning left
            // by an earlier empty attempt. A null, empty or whitespace-only name shows the warning
            // again and sends nothing.
            NameWarnVisibility = Visibility.Collapsed;
            if (string.IsNullOrWhiteSpace(Name))
            {
                NameWarnVisibility = Visibility.Visible;
            }
            else
            {
                // The name is sent untrimmed. Remark is always empty, and state is always the
                // string "1".
                var param = new Dictionary<string, string>
                {
                    {"storeCode",StoreInfoSetting.StoreCode},
                    {"areaName",Name },
                    {"remark",string.Empty},
                    {"state",1.ToString()}
                };
                var apiReqResult = StandApi.SinglePost<Result>("mod-consume-place.saveConsumeArea", param);
                // A missing response or missing payload shows a fixed failure message. A payload
                // with a non-zero error code shows the server's own ErrMsg instead. In both cases
                // DialogResult stays unchanged and the dialog stays open for another try.
                if (apiReqResult != null&&apiReqResult.Data!=null)
                {
                    if (apiReqResult.Data.ErrCode==0)
                    {
                        DialogResult = true;
                    }
                    else
                    {
                        new MessageTipWindow(apiReqResult.Data.ErrMsg).ShowDialog();
                    }
                }
                else
                {
                    new MessageTipWindow("保存失败").ShowDialog();
                }
            }
        }
        #endregion
    }
}
