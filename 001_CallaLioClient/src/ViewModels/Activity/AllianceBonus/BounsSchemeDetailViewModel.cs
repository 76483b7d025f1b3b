/*
 * Backs the add or edit bonus scheme dialog. The constructor fills the title and, when a scheme is
 * given, copies its name, fee and percent into editable properties. The submit command validates
 * and sets DialogResult to true only when the name is filled, leaving it unchanged otherwise.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Models.Activity.AllianceBonus;
using Microsoft.Practices.Prism.Commands;
using System.Windows;

namespace CallaLio.Client.ViewModels.Activity.AllianceBonus
{
    public class BounsSchemeDetailViewModel : BindableBase
    {
        #region Public Properties
        private bool? _dialogResult;
        /// <summary>
        /// Stays null until a successful submit, and no path here sets it to false.
        /// </summary>
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set
            {
                SetProperty(ref _dialogResult, value);
            }
        }
        /// <summary>
        /// Title, Name, Money and Percent are plain auto-properties that raise no change notice.
        /// They reach the view only through values set before binding, and the view can only push
        /// edits into them.
        /// </summary>
        public string Title { get; set; }
        public string Name { get; set; }

        private Visibility _nameWarnVisibility;
        public Visibility NameWarnVisibility
        {
            get { return _nameWarnVisibility; }
            set
            {
                SetProperty(ref _nameWarnVisibility, value);
            }
        }
        public decimal Money { get; set; }

        private Visibility _moneWarnVisibility;
        public Visibility MoneyWarnVisibility
        {
            get { return _moneWarnVisibility; }
            set
            {
                SetProperty(ref _moneWarnVisibility, value);
            }
        }
        public decimal Percent { get; set; }

        private Visibility _percentWarnVisibility;
        public Visibility PercentWarnVisibility
        {
            get { return _percentWarnVisibility; }
            set
            {
                SetProperty(ref _percentWarnVisibility, value);
            }
        }
        public DelegateCommand SubmitCommand { get; set; }
        #endregion

        #region Constructors
        public BounsSchemeDetailViewModel(BonusScheme bonusScheme)
        {
            _bonusScheme = bonusScheme;
            InitParameters();

            SubmitCommand = new DelegateCommand(OnSubmit);
        }

        
        #endregion

        #region Private Methods
        private void InitParameters()
        {
            NameWarnVisibility = Visibility.Collapsed;
            MoneyWarnVisibility = Visibility.Collapsed;
            PercentWarnVisibility = Visibility.Collapsed;
            // A null scheme means add mode, with an empty name and zero fee and percent. Otherwise
            // the scheme's values are copied into this view model, and the scheme itself is not
            // edited.
            if (_bonusScheme == null)
            {
                Title = "添加分红方案";
            }
            else
            {
                Title = "编辑分红方案";
                Name = _bonusScheme.SchemeName;
                Money = _bonusScheme.InitFee;
                Percent = _bonusScheme.BonusPercent;
            }
        }

        private bool CheckParameter()
        {
            // All warnings are cleared first so a warning from an earlier failed submit does not
            // linger. Only the name is then checked, so "  " or null fails.
            NameWarnVisibility = Visibility.Collapsed;
            MoneyWarnVisibility = Visibility.Collapsed;
            PercentWarnVisibility = Visibility.Collapsed;

            if (string.IsNullOrWhiteSpace(Name))
            {
                NameWarnVisibility = Visibility.Visible;
                return false;
            }

            return true;
        }

        private void OnSubmit()
        {         
            if (CheckParameter())
            {
                DialogResult = true;
            }
        }
        #endregion

        #region Private Members
        private BonusScheme _bonusScheme;
        #endregion
    }
}
