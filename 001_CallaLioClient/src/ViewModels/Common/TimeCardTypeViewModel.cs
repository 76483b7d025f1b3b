/*
 * Backs a dialog for picking a time card type, with a row of letter filters: 全部 followed by A to
 * Z. The constructor starts loading the types on a background task, then switches to the UI
 * dispatcher to publish them, preselect the type matching selectedId, build the letters and hide
 * the loading indicator. Each SelectedLetter change rebuilds TimeCardTypes from the unfiltered
 * _originalTimeCardTypes and shows a warning when the result is empty. Confirm only sets
 * DialogResult to true; the chosen type is read from SelectedTimeCard.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils;
using CallaLio.Client.Models.StoreManager;
using Microsoft.Practices.Prism.Commands;
using CallaLio.Service;
using Com.Line.Api.Sdk;
using System.Text;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CallaLio.Client.ViewModels.Common {
    public class TimeCardTypeViewModel : BindableBase {
        /// <summary>
        /// 取消时用到的
        /// </summary>
        private bool? _dialogResult;
        public bool? DialogResult {
            get { return _dialogResult; }
            set { SetProperty(ref _dialogResult, value); }
        }

        private Visibility _loadingVisibility;

        public Visibility LoadingVisibility {
            get { return _loadingVisibility; }
            set { SetProperty(ref _loadingVisibility, value); }
        }

        private Visibility _noTCardWarnVisibility;
        public Visibility NoTCardWarnVisibility {
            get { return _noTCardWarnVisibility; }
            set { SetProperty(ref _noTCardWarnVisibility, value); }
        }

        /// <summary>
        /// Unfiltered list every filter starts from; TimeCardTypes is replaced rather than edited,
        /// so this collection keeps all loaded items.
        /// </summary>
        private ObservableCollection<TimeCardType> _originalTimeCardTypes;

        private ObservableCollection<TimeCardType> _timeCardTypes;
        public ObservableCollection<TimeCardType> TimeCardTypes {
            get { return _timeCardTypes; }
            set { SetProperty(ref _timeCardTypes, value); }
        }

        /// <summary>
        /// Raises no change notification, unlike the other bound properties.
        /// </summary>
        public TimeCardType SelectedTimeCard { get; set; }

        public ObservableCollection<Letter> Letters { get; set; }

        private Letter _selectedLetter;

        public Letter SelectedLetter {
            get {
                return _selectedLetter;
            }
            set {
                SetProperty(ref _selectedLetter, value);
                UpdateTimeCardTypes();
            }
        }

        public DelegateCommand ConfirmCommand { get; set; }

        public TimeCardTypeViewModel(int selectedId) {
            _originalTimeCardTypes = new ObservableCollection<TimeCardType>();
            ConfirmCommand = new DelegateCommand(OnConfirm);
            LoadDatas(selectedId);
        }

        private void LoadDatas(int selectedId) {
            LoadingVisibility = Visibility.Visible;
            
            Task.Factory.StartNew(() => {
                // Runs off the UI thread; every bound property is changed only inside the
                // dispatcher callback below.
                _originalTimeCardTypes = DomainDataHelper.GetTimeCardTypes();

                Application.Current.Dispatcher.BeginInvoke(new System.Action(() => {
                    TimeCardTypes = _originalTimeCardTypes;
                    // Null when no loaded type has an Id equal to selectedId.
                    SelectedTimeCard = TimeCardTypes.FirstOrDefault(c => c.Id == selectedId);
                    InitAllLetters();
                    // Letters is a plain property, so its change is raised by hand after it is
                    // rebuilt.
                    OnPropertyChanged("Letters");
                    LoadingVisibility = Visibility.Collapsed;
                }));
            });
        }

        private void InitAllLetters() {
            ASCIIEncoding asciiencoding = new ASCIIEncoding();
            Letters = new ObservableCollection<Letter> {
                new Letter {
                    Content = "全部",
                    IsChecked = true
                }
            };
            // ASCII codes 65 to 90 are the capitals A to Z, giving 27 entries with 全部 first.
            for (int i = 65; i < 91; i++) {
                byte[] byteArray = new byte[] { (byte)i };
                Letters.Add(new Letter {
                    Content = asciiencoding.GetString(byteArray)
                });
            }
        }

        private void UpdateTimeCardTypes() {
            // A null letter leaves the list and the warning unchanged.
            if (SelectedLetter != null) {
                if (SelectedLetter.Content == "全部") {
                    // A new collection is made so the later filtering and replacement of
                    // TimeCardTypes never touch _originalTimeCardTypes.
                    TimeCardTypes = new ObservableCollection<TimeCardType>(_originalTimeCardTypes);
                }
                else {
                    // Matching is case-insensitive and checks whether the letter appears anywhere
                    // in FirstLetters, not only first: a type with FirstLetters zk is listed under
                    // both K and Z.
                    TimeCardTypes = new ObservableCollection<TimeCardType>(_originalTimeCardTypes.Where(o => o.FirstLetters.ToUpper().Contains(SelectedLetter.Content.ToUpper())));
                }
                NoTCardWarnVisibility = TimeCardTypes.Any() ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        private void OnConfirm() {
            DialogResult = true;
        }
    }

    /// <summary>
    /// Entry in the letter filter row; IsChecked is set only on 全部 when the row is built.
    /// </summary>
    public class Letter {
        public string Content { get; set; }
        public bool IsChecked { get; set; }
    }
}
