/*
 * Drives the member import dialog: saving a CSV template, uploading a filled-in file and opening
 * the import result window. Both the upload and the result search first call CheckImportState,
 * which asks the server about the store's latest import. They proceed only when no import is still
 * running. A successful check also stores the success and failure counts in fields, and the result
 * window is opened with those counts.
 */
using System;
using System.Linq;
using System.IO;
using System.Net;
using System.Text;
using Microsoft.Practices.Prism.Commands;
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Views.VipManager;

namespace CallaLio.Client.ViewModels.VipManager
{
    public class ImportViewModel : BindableBase
    {
        #region 服务地址
        private string _serverUrl;
        #endregion

        #region 数据绑定属性
        private bool? _dialogResult;
        public bool? DialogResult
        {
            get { return this._dialogResult; }
            set { SetProperty<bool?>(ref _dialogResult, value); }
        }

        #endregion

        #region Ctors

        public ImportViewModel()
        {
            _serverUrl = "https://import-service.example";
            InitCommands();
        }

        private void InitCommands()
        {
            DownloadTemplateCommand = new DelegateCommand(OnDownloadTemplate);
            ImportFileCommand = new DelegateCommand(OnImportFile);
            SearchImportResultCommand = new DelegateCommand(OnSearchImportResult);
        }
        #endregion

        #region Commands

        public DelegateCommand DownloadTemplateCommand { get; set; }

        private void OnDownloadTemplate()
        {
            string saveFilePath = FileDialogHelper.SaveFile("会员导入模板下载", "csv|*.csv", "会员导入模板.csv");
            if (!string.IsNullOrWhiteSpace(saveFilePath))
            {
                // Any existing file at the chosen path is replaced.
                if (File.Exists(saveFilePath))
                {
                    File.Delete(saveFilePath);
                }
                // An empty file is created and closed first; the content is then written by a
                // separate StreamWriter that overwrites it.
                var stream = File.Create(saveFilePath);
                stream.Close();
                if (File.Exists(saveFilePath))
                {
                    StringBuilder content = new StringBuilder();
                    content.AppendLine(@"会员姓名,会员手机,生日,会员类型名称,性别,折扣,余额");
                    content.AppendLine(@"小明,13800000000,1990/01/01,八折金卡,男,8,1000");
                    // Written in GB2312 rather than UTF-8. The header lists seven columns in the
                    // same order as the seven fields ImportResultViewModel reads from a failed
                    // row.
                    StreamWriter streamWriter = new StreamWriter(saveFilePath, false, Encoding.GetEncoding("gb2312"));
                    streamWriter.WriteLine(content.ToString());
                    streamWriter.Flush();
                    streamWriter.Close();
                }
            }
        }

        public DelegateCommand ImportFileCommand { get; set; }

        private void OnImportFile()
        {
            string filePath = FileDialogHelper.OpenFile("会员名单", "csv|*.csv");
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return;
            }

            if (File.Exists(filePath))
            {
                // Store code, login employee id and name go in the query string; file= is left
                // empty, and the file itself travels as the upload body.
                string serverUrl = string.Format("{0}/obravan/upload?storeCode={1}&opUid={2}&opName={3}&file=", _serverUrl, StoreInfoSetting.StoreCode, StoreInfoSetting.LoginEmpId, StoreInfoSetting.LoginEmpName);
                UploadFile(filePath, serverUrl);
            }
            else
            {
                new MessageTipWindow("文件不存在").ShowDialog();
            }
        }

        private void UploadFile(string filePath, string serverUrl)
        {
            // An upload is refused while the previous import is still running or its state can't
            // be read.
            var state = CheckImportState();
            if(!state.Item1)
            {
                new ConfirmTipWindow(state.Item2, false).ShowDialog();
                return;
            }

            try
            {
                var webClient = new WebClient();
                // WebClient.UploadFile posts the file as multipart form data and returns the raw
                // response bytes, which are decoded here as UTF-8 JSON.
                var responseArray = webClient.UploadFile(serverUrl, "POST", filePath);
                var result = Encoding.UTF8.GetString(responseArray);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    var resultMsg = JsonSerializerHelper.DeserializeFromJson<CallaLio.Service.AutoGen.Result>(result);
                    if (resultMsg != null)
                    {
                        if (resultMsg.ErrCode == 0)
                        {
                            new MessageTipWindow("文件上传成功").ShowDialog();
                            // Only ErrCode 0 closes the dialog; any other code shows the server
                            // message and keeps the dialog open.
                            DialogResult = true;
                        }
                        else
                        {
                            new ConfirmTipWindow(resultMsg.ErrMsg, false).ShowDialog();
                        }
                    }
                    else
                    {
                        new MessageTipWindow("文件上传失败").ShowDialog();
                    }
                }
                else
                {
                    new MessageTipWindow("文件上传失败").ShowDialog();
                }
            }
            catch (Exception)
            {
                // Any exception from the upload, the parse or the tip windows lands here, with a
                // message suggesting the file may be open elsewhere.
                new ConfirmTipWindow("文件上传失败,请检查文件是否已打开", false).ShowDialog();
            }
        }

        /// <summary>
        /// Filled by CheckImportState when the last import has finished, and read by
        /// OnSearchImportResult.
        /// </summary>
        private int _successCount;
        private int _failedCount;
        /// <summary>
        /// Returns (may proceed, message) and is called synchronously, with no Task. No response
        /// gives a network message, and a non-zero ErrCode passes on the server message. An empty
        /// or null row list means no import is on record and returns true. A first row lacking any
        /// of the four keys gives a data error.
        /// </summary>
        private Tuple<bool, string> CheckImportState()
        {
            bool state = false;
            string errMsg = string.Empty;
            var result = WebRequestHelper.Post<CallaLio.Service.AutoGen.Result>(
                string.Format("{0}/import/uploadState?storeCode={1}", _serverUrl, StoreInfoSetting.StoreCode),
                new System.Collections.Generic.Dictionary<string, string>()
            );

            if (result != null)
            {
                if (result.ErrCode == 0)
                {
                    var items = JsonSerializerHelper.DeserializeFromJson<System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>>(result.Data);
                    if (items != null && items.Any())
                    {
                        var jObj = items[0];
                        if (jObj.ContainsKey("success_number") &&
                            jObj.ContainsKey("total_number") &&
                            jObj.ContainsKey("state") &&
                            jObj.ContainsKey("mq_state")
                            )
                        {
                            // Both state and mq_state must be "2"; anything else is treated as an
                            // import still in progress.
                            state = jObj["state"] == "2" && jObj["mq_state"] == "2";
                            if (!state)
                            {
                                errMsg = "数据正在导入，请稍后";
                            }
                            else
                            {
                                _successCount = int.Parse(jObj["success_number"]);
                                // Failures are total minus successes, e.g. success_number 8 and
                                // total_number 10 give 2.
                                _failedCount = int.Parse(jObj["total_number"]) - _successCount;
                            }
                        }
                        else
                        {
                            errMsg = "数据异常";
                        }
                    }
                    else
                    {
                        // With no import on record the counts keep their previous values, which
                        // are 0 on a new instance.
                        state = true;
                    }
                }
                else
                {
                    errMsg = result.ErrMsg;
                }
            }
            else
            {
                errMsg = "网络异常";
            }
            return new Tuple<bool, string>(state, errMsg);
        }

        public DelegateCommand SearchImportResultCommand { get; set; }

        private void OnSearchImportResult()
        {
            var state = CheckImportState();
            if(state.Item1)
            {
                // DialogResult is set before the result window opens, and the window uses the
                // counts from the check just made.
                DialogResult=true;
                new ImportResultWindow(_successCount, _failedCount).ShowDialog();
            }
            else
            {
                new ConfirmTipWindow(state.Item2, false).ShowDialog();
            }
        }

        #endregion
    }
}
