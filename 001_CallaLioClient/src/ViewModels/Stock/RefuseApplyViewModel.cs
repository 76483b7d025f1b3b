/*
 * Rejects a pending goods-receive application. The dialog collects a reason, and submitting posts
 * the rejection for the record passed to the constructor, then reports the outcome in a modal
 * message window. DialogResult becomes true only when the server answers with error code 0.
 */
using System.Collections.Generic;
using CallaLio.Client.Bases;
using Microsoft.Practices.Prism.Commands;
using CallaLio.Client.Models.Stock;
using CallaLio.Client.Commons.Settings;
using CallaLio.Service;
using CallaLio.Client.Controls.Windows;

namespace CallaLio.Client.ViewModels.Stock
{
    public class RefuseApplyViewModel : BindableBase
    {
        /// <summary>
        /// The application being rejected, which supplies the operator and record ids for the
        /// request.
        /// </summary>
        private GoodsRec _editRec;

        private bool? _dialogResult;
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { SetProperty<bool?>(ref _dialogResult, value); }
        }

        private string _reason;
        public string Reason
        {
            get { return _reason; }
            set { SetProperty<string>(ref _reason, value); }
        }

        public DelegateCommand SubmitCommand { get; set; }

        public RefuseApplyViewModel(GoodsRec goodsRec)
        {
            _editRec = goodsRec;
            SubmitCommand = new DelegateCommand(OnSubmit);
        }

        private void OnSubmit()
        {
            // isAgree carries the integer value of EReceiveSatus.Noagree. operatorId is taken from
            // the record's ApplyEmpId, and materialReceiveId from its Id. Reason is sent without
            // any check.
            Dictionary<string, string> postDatas = new Dictionary<string, string> 
            {
                {"storeCode", StoreInfoSetting.StoreCode},
                {"operatorId", _editRec.ApplyEmpId.ToString()},
                {"materialReceiveId", _editRec.Id.ToString()},
                {"isAgree", ((int)Service.AutoGen.Obravan.EReceiveSatus.Noagree).ToString()},
                {"note", Reason}
            };
            var result = StandApi.SinglePost<Service.AutoGen.Prod.Result>("mod-store-warehouse.materialReceive", postDatas);
            if (result != null)
            {
                if (result.Data != null)
                {
                    // Only error code 0 counts as success. DialogResult is set after the tip is
                    // dismissed. Any other code shows the server's ErrMsg and leaves DialogResult
                    // unset, so the user can submit again.
                    if (result.Data.ErrCode == 0)
                    {
                        MessageTipWindow mesWin = new MessageTipWindow("审批成功");
                        mesWin.ShowDialog();
                        DialogResult = true;
                    }
                    else
                    {
                        MessageTipWindow mesWin = new MessageTipWindow(result.Data.ErrMsg);
                        mesWin.ShowDialog();
                    }
                }
                else
                {
                    // A response without data and no response at all both show the same generic
                    // failure text.
                    MessageTipWindow mesWin = new MessageTipWindow("审批失败");
                    mesWin.ShowDialog();
                }
            }
            else
            {
                MessageTipWindow mesWin = new MessageTipWindow("审批失败");
                mesWin.ShowDialog();
            }
        }
    }
}
