/*
 * Backs a dialog for picking an SMS template by category. Checking one of four category flags
 * starts a background search through sms.getTmpSmsTpl for that category, with the first category
 * preselected and searched at construction. Each search bumps _searchVersion and shows the loading
 * indicator, and the reply is marshalled to the dispatcher, where only the newest search replaces
 * MsgTemplates and hides the indicator. Picking a template closes the dialog with DialogResult
 * true.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Models.Activity.MsgPromotion;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;

namespace CallaLio.Client.ViewModels.Activity.MsgPromotion
{
    public class SelectMsgTemplateViewModel : BindableBase
    {
        private Visibility _loadingVisibility;

        private bool? _dialogResult;

        private bool _isFestivalChecked;

        private bool _isAnniversaryChecked;

        private bool _isPromotionChecked;

        private bool _isBlessingChecked;

        private ObservableCollection<MsgTemplate> _msgTemplates;

        private MsgTemplate _selectedMsgTemplate;

        /// <summary>
        /// Raised on every search so that a reply of an earlier search is dropped.
        /// </summary>
        private int _searchVersion;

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

        /// <summary>
        /// Only checking starts a search; unchecking leaves the current list in place. The four
        /// setters differ only in the type number passed on, 29 to 32.
        /// </summary>
        public bool IsFestivalChecked
        {
            get { return _isFestivalChecked; }
            set
            {
                SetProperty(ref _isFestivalChecked, value);

                if (value)
                {
                    SearchTemplates(29);
                }
            }
        }

        public bool IsAnniversaryChecked
        {
            get { return _isAnniversaryChecked; }
            set
            {
                SetProperty(ref _isAnniversaryChecked, value);

                if (value)
                {
                    SearchTemplates(30);
                }
            }
        }

        public bool IsPromotionChecked
        {
            get { return _isPromotionChecked; }
            set
            {
                SetProperty(ref _isPromotionChecked, value);

                if (value)
                {
                    SearchTemplates(31);
                }
            }
        }

        public bool IsBlessingChecked
        {
            get { return _isBlessingChecked; }
            set
            {
                SetProperty(ref _isBlessingChecked, value);

                if (value)
                {
                    SearchTemplates(32);
                }
            }
        }

        public ObservableCollection<MsgTemplate> MsgTemplates
        {
            get { return _msgTemplates; }
            set { SetProperty(ref _msgTemplates, value); }
        }

        /// <summary>
        /// Any non-null selection closes the dialog at once; setting null only clears the
        /// selection.
        /// </summary>
        public MsgTemplate SelectedMsgTemplate
        {
            get { return _selectedMsgTemplate; }
            set
            {
                SetProperty(ref _selectedMsgTemplate, value);

                if (value != null)
                {
                    DialogResult = true;
                }
            }
        }

        /// <summary>
        /// The field is set instead of the property so the setter starts no search; LoadTemplates
        /// then runs that same search for type 29.
        /// </summary>
        public SelectMsgTemplateViewModel()
        {
            _isFestivalChecked = true;

            LoadTemplates();
        }

        private void LoadTemplates()
        {
            // Starts as an empty list through the field, without a change notification; each
            // finished search replaces the whole collection through the property.
            _msgTemplates = new ObservableCollection<MsgTemplate>();
            SearchTemplates(29);
        }

        /// <summary>
        /// The request runs on a worker task. Overlapping searches are not cancelled; only the
        /// newest one fills the list.
        /// </summary>
        private void SearchTemplates(int templateType)
        {
            LoadingVisibility = Visibility.Visible;
            // Example: searches for 29 then 30 get versions 1 and 2; if the reply for 29 lands
            // after 30 has started, 1 differs from 2 and that reply is dropped.
            var version = ++_searchVersion;

            Task.Factory.StartNew(() =>
            {
                // Built on the worker thread and handed to the dispatcher whole, so the bound
                // collection is never changed off the UI thread.
                ObservableCollection<MsgTemplate> msgTeps = new ObservableCollection<MsgTemplate>();

                var param = new Dictionary<string, string>
                {
                    { "dType", templateType.ToString() }
                };

                var response = StandApi.SinglePost<List<SSmsTemplate>>("sms.getTmpSmsTpl", param);

                // A null Data still yields an empty collection that replaces the current list.
                if (response.Data != null)
                {
                    foreach (var rTemplate in response.Data)
                    {
                        msgTeps.Add(new MsgTemplate
                        {
                            Id = rTemplate.Template_id,
                            Content = rTemplate.Template_Content,
                            Type = rTemplate.Template_Type
                        });
                    }
                }

                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // This check runs on the dispatcher thread; a dropped reply leaves hiding the
                    // loading indicator to the newer search.
                    if (version != _searchVersion)
                    {
                        return;
                    }
                    MsgTemplates = msgTeps;
                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }
    }
}
