/*
 * Backs a bulk SMS dialog. The constructor joins the given numbers into SendPhones, whose setter
 * normalizes separators, drops repeated numbers and keeps PhoneCount in step, and then fetches
 * templates of the requested type from sms.getTmpSmsTpl. Clicking a template copies its content
 * into MsgTemplateContent. The send command checks, in order, for content, for at least one number
 * and for enough remaining credit, then posts to sms.smsSending and closes the dialog through
 * DialogResult on success.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils;
using CallaLio.Client.Models.Activity.MsgPromotion;
using CallaLio.Client.Views.Common;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using CallaLio.Service.AutoGen.Prod;

namespace CallaLio.Client.ViewModels.Activity.MsgPromotion
{
    public class MassMsgViewModel : BindableBase
    {
        private bool? _dialogResult;
        private string _msgTemplateContent;
        private Visibility _templateWarnVisibility;
        private string _sendPhones;
        private int _phoneCount;
        private Visibility _phoneCountWarnVisibility;
        /// <summary>
        /// Kept as text because it goes straight into the dType request parameter in LoadTemplates.
        /// </summary>
        private string _templateType;

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { SetProperty(ref _dialogResult, value); }
        }

        public string MsgTemplateContent
        {
            get { return _msgTemplateContent; }
            set { SetProperty(ref _msgTemplateContent, value); }
        }

        public Visibility TemplateWarnVisibility
        {
            get { return _templateWarnVisibility; }
            set { SetProperty(ref _templateWarnVisibility, value); }
        }

        /// <summary>
        /// Every assignment, including the constructor's, rewrites the text before storing it:
        /// full-width commas and line breaks become commas, and repeated numbers collapse to their
        /// first occurrence, since GroupBy keeps first-appearance order.
        /// </summary>
        public string SendPhones
        {
            get { return _sendPhones; }
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    value = value.Replace('，', ',')
                                 .Replace('\r', ',')
                                 .Replace('\n', ',');

                    // Example: "138，139\r\n138" becomes "138,139,,138", splits into 138, 139, an
                    // empty entry and 138, and groups to the keys 138, 139 and the empty string.
                    var phoneGroups = value.Split(',')
                                           .GroupBy(p => p)
                                           .ToList();

                    string newPhones = string.Empty;

                    // Rejoins the group keys with commas; the example yields "138,139," because
                    // the empty key is kept once as a trailing empty field.
                    for (int i = 0; i < phoneGroups.Count(); i++)
                    {
                        if (i < phoneGroups.Count - 1)
                        {
                            newPhones = string.Format("{0}{1},", newPhones, phoneGroups[i].Key);
                        }
                        else
                        {
                            newPhones = string.Format("{0}{1}", newPhones, phoneGroups[i].Key);
                        }
                    }

                    // Blank keys are not counted, so the example gives PhoneCount 2.
                    PhoneCount = phoneGroups.Where(g => !string.IsNullOrWhiteSpace(g.Key))
                                            .Count();

                    value = newPhones;
                }
                else
                {
                    // Null or whitespace input is stored as given and PhoneCount drops to 0, which
                    // later blocks sending.
                    PhoneCount = 0;
                }

                SetProperty(ref _sendPhones, value);
            }
        }

        public int PhoneCount
        {
            get { return _phoneCount; }
            set { SetProperty(ref _phoneCount, value); }
        }

        public Visibility PhoneCountWarnVisibility
        {
            get { return _phoneCountWarnVisibility; }
            set { SetProperty(ref _phoneCountWarnVisibility, value); }
        }

        public List<MsgTemplate> MsgTemplates { get; set; }

        public DelegateCommand SendMsgCommand { get; set; }

        public DelegateCommand<MsgTemplate> TemplateClickCommand { get; set; }

        /// <summary>
        /// Fields are set directly, so no change notifications fire here, while SendPhones goes
        /// through its setter so the joined list is normalized and counted. phones must not be
        /// null, since CombinePhone reads its Count.
        /// </summary>
        public MassMsgViewModel(List<string> phones, int templateType)
        {
            _phoneCountWarnVisibility = Visibility.Collapsed;
            _templateWarnVisibility = Visibility.Collapsed;
            _templateType = templateType.ToString();

            SendPhones = CombinePhone(phones);

            LoadTemplates();

            TemplateClickCommand = new DelegateCommand<MsgTemplate>(OnTemplateClick);
            SendMsgCommand = new DelegateCommand(OnSendMsg);
        }

        /// <summary>
        /// Joins with commas and no trailing separator, so ["a","b"] gives "a,b" and an empty list
        /// gives an empty string.
        /// </summary>
        private string CombinePhone(List<string> phones)
        {
            string sendPhones = string.Empty;

            for (int i = 0; i < phones.Count; i++)
            {
                if (i < phones.Count - 1)
                {
                    sendPhones = string.Format("{0}{1},", sendPhones, phones[i]);
                }
                else
                {
                    sendPhones = string.Format("{0}{1}", sendPhones, phones[i]);
                }
            }

            return sendPhones;
        }

        /// <summary>
        /// Runs a blocking request inside the constructor. MsgTemplates raises no change
        /// notification, so it is built only here; a null Data leaves it empty.
        /// </summary>
        private void LoadTemplates()
        {
            MsgTemplates = new List<MsgTemplate>();

            var param = new Dictionary<string, string>
            {
                { "dType", _templateType }
            };

            var response = StandApi.SinglePost<List<CallaLio.Service.AutoGen.Obravan.SSmsTemplate>>("sms.getTmpSmsTpl", param);

            if (response.Data != null)
            {
                foreach (var rTemplate in response.Data)
                {
                    MsgTemplates.Add(new MsgTemplate
                    {
                        Id = rTemplate.Template_id,
                        Content = rTemplate.Template_Content,
                        Type = rTemplate.Template_Type,
                        Name = rTemplate.Template_Name
                    });
                }
            }
        }

        private void OnTemplateClick(MsgTemplate template)
        {
            if (template != null)
            {
                MsgTemplateContent = template.Content;
            }
        }

        /// <summary>
        /// Asks how many messages the current store may still send; a null response counts as zero.
        /// </summary>
        private int SearchRemainAmount()
        {
            var param = new Dictionary<string, string>
            {
                { "storeCode", StoreInfoSetting.StoreCode }
            };

            var response = StandApi.SinglePost<int>("sms.findCount", param);

            return response == null ? 0 : response.Data;
        }

        private void OnSendMsg()
        {
            // Cleared first so that at most one warning is visible after the checks below.
            PhoneCountWarnVisibility = Visibility.Collapsed;
            TemplateWarnVisibility = Visibility.Collapsed;

            if (string.IsNullOrWhiteSpace(MsgTemplateContent))
            {
                TemplateWarnVisibility = Visibility.Visible;
            }
            else if (PhoneCount == 0)
            {
                PhoneCountWarnVisibility = Visibility.Visible;
            }
            else if (SearchRemainAmount() < MessageHelper.GetMsgCount(MsgTemplateContent) * PhoneCount)
            {
                // Reached when remaining credit is below the count from MessageHelper.GetMsgCount
                // times PhoneCount; for example a count of 2 and 150 numbers need 300, so 299
                // remaining stops the send.
                new CountdownWindow("提示", "发送失败", "剩余短信不足，请先购买").ShowDialog();
            }
            else
            {
                // sendObject carries SendPhones exactly as the setter left it, and smsType is
                // fixed at 24.
                var param = new Dictionary<string, string>
                {
                    { "storeCode", StoreInfoSetting.StoreCode },
                    { "content", MsgTemplateContent },
                    { "sendObject", SendPhones },
                    { "smsType", 24.ToString() }
                };

                // A missing response, missing result data or a nonzero ErrCode counts as a failed
                // send and keeps the dialog open.
                var response = StandApi.SinglePost<CallaLio.Service.AutoGen.Prod.Result>("sms.smsSending", param);

                if (response == null || response.Data == null || response.Data.ErrCode != 0)
                {
                    new CountdownWindow("提示", "发送失败", "请稍后重试").ShowDialog();
                    return;
                }

                new CountdownWindow("提示", "短信开始发送", "详细情况至“使用记录”查看").ShowDialog();
                // Set only after the confirmation window closes, and only on a successful send.
                DialogResult = true;
            }
        }
    }
}
