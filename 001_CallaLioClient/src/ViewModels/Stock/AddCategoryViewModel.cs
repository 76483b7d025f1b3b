/*
 * Backs a dialog that adds a category of the kind given to the constructor. The constructor fixes
 * that kind and picks a matching title, and SaveCommand runs OnSave, which checks the name and
 * posts it to the store-warehouse service. Success is signalled by setting DialogResult to true,
 * which the bound view can use to close itself; failures leave the dialog open and show a message
 * window.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Utils.Serializer;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Windows;
using Com.Line.Api.Sdk;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Prod;
using CallaLio.Service.AutoGen.Obravan;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Commons.Settings;

namespace CallaLio.Client.ViewModels.Stock
{
    using Result = CallaLio.Service.AutoGen.Obravan.Result;

    public class AddCategoryViewModel : BindableBase
    {
        private bool? _dialogResult;
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { SetProperty(ref _dialogResult, value); }
        }
        public string Title { get; set; }
        public string CategoryName { get; set; }
        private Visibility _categoryNameWarnVisibility;
        public Visibility CategoryNameWarnVisibility
        {
            get { return _categoryNameWarnVisibility; }
            set { SetProperty(ref _categoryNameWarnVisibility, value); }
        }
        public DelegateCommand SaveCommand { get; set; }
        /// <summary>
        /// Fixed at construction and sent as its integer value in the Type field of the saved
        /// model.
        /// </summary>
        private ESpecType _cType;
        public AddCategoryViewModel(ESpecType type)
        {
            _cType = type;
            CategoryNameWarnVisibility = Visibility.Collapsed;

            SaveCommand = new DelegateCommand(OnSave);
            // Goods, Supplier and Unit each get their own title; any other kind falls back to a
            // generic title.
            switch (type)
            {
                case ESpecType.Goods:
                    Title = "新增商品类别";
                    break;
                case ESpecType.Supplier:
                    Title = "新增供应商类别";
                    break;
                case ESpecType.Unit:
                    Title = "新增单位类别";
                    break;
                default:
                    Title = "新增类别";
                    break;
            }
        }

        private void OnSave()
        {
            // The warning is hidden first so that a valid retry clears a warning left over from an
            // earlier attempt.
            CategoryNameWarnVisibility = Visibility.Collapsed;
            if (string.IsNullOrWhiteSpace(CategoryName))
            {
                CategoryNameWarnVisibility = Visibility.Visible;
            }
            else
            {
                SSpecTypeModel spec = new SSpecTypeModel
                {
                    Name = CategoryName,
                    Type = (int)_cType
                };
                // The model travels as a JSON string under "spec", next to the store code taken
                // from settings.
                Dictionary<string, string> rdata = new Dictionary<string, string>()
                {
                    {"storeCode", StoreInfoSetting.StoreCode},
                    { "spec", JsonSerializerHelper.SerializerToJson(spec)}
                };

                // The post runs on the calling thread, so the UI waits for the reply.
                var result = StandApi.SinglePost<Result>("mod-store-warehouse.addSpecType", rdata);
                // A null reply or a missing Data object is reported as a network problem;
                // otherwise ErrCode 0 means success and any other code shows the server's ErrMsg.
                if (result != null && result.Data != null)
                {
                    if (result.Data.ErrCode == 0)
                    {
                        DialogResult = true;
                    }
                    else
                    {
                        new MessageTipWindow(result.Data.ErrMsg).ShowDialog();
                    }
                }
                else
                {
                    new MessageTipWindow("网络异常").ShowDialog();
                }
            }
        }
    }
}
