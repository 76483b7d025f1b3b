/*
 * Shows the store wallet's balance and paged transaction log, and switches to a withdrawal panel
 * where the user picks a bound bank card and requests a payout. InitProperties is the reset point:
 * it clears the form, shows the log panel, refreshes the balance and reloads the log from index 0,
 * and it runs both at construction and after a successful withdrawal. The Items and Withdrawals
 * visibilities select which panel is shown, and OnDrawMoney and OnCallback swap them. Bank cards
 * are reloaded through SearchBankCards whenever the panel opens or a card is added or deleted, and
 * SelectedBankAccount keeps Name and the card warning in step with the choice.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Commons;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Controls.Windows;
using CallaLio.Client.Models.Finance;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Client.Views.Finance;
using CallaLio.Service;
using Microsoft.Practices.Prism.Commands;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using CallaLio.Service.AutoGen.Obravan;
using SPagingParams = CallaLio.Service.AutoGen.Prod.SPagingParams;
using SPagingResult = CallaLio.Service.AutoGen.Prod.SPagingResult;

namespace CallaLio.Client.ViewModels.Finance
{
    public class TimePayViewModel : BindableBase
    {

        #region Constructors

        public TimePayViewModel()
        {
            _isLast = false;
            _walletTallies = new ObservableCollection<WalletTally>();
            DrawMoneyCommand = new DelegateCommand(OnDrawMoney);
            CallbackCommand = new DelegateCommand(OnCallback);
            ConfirmDrawMoneyCommand = new DelegateCommand(OnConfirmDrawMoney);
            AddBankCardCommand = new DelegateCommand(OnAddBankCard);
            DeleteBankCardCommand = new DelegateCommand<BankAccount>(OnDeleteBankCard);
            InitProperties();
        }
        #endregion

        #region Methods

        private void InitProperties()
        {
            // Clearing the end-of-log flag before SearchOrders(0) is what lets the log load again;
            // without it, a log that had reached its end would not be refreshed.
            _isLast = false;
            ItemsVisibility = Visibility.Visible;
            AmountVisibility = Visibility.Collapsed;
            WithdrawalsVisibility = Visibility.Collapsed;
            MoneyWarnVisibility = Visibility.Collapsed;
            BankCardWarnVisibility = Visibility.Collapsed;
            Name = string.Empty;
            DrawMoney = decimal.Zero;
            GetWalletBalance();
            SearchOrders(0);
        }

        /// <summary>
        /// 获取钱包余额
        /// </summary>
        private void GetWalletBalance()
        {
            // Balance is updated only when the response carries data, so on failure the previous
            // value stays.
            var parameter = new Dictionary<string, string> { { "walletId", StoreInfoSetting.WalletId } };
            var response = StandApi.SinglePost<SWallet>("wallet.getWallet", parameter);
            if (response.Data != null)
            {
                Balance = response.Data.Balance.ToDecimalData();
            }
        }

        /// <summary>
        /// 搜索钱包明细账单
        /// </summary>
        /// <param name="startIndex">数据位置索引</param>
        public void SearchOrders(int startIndex = 0)
        {
            // Loads one page of wallet log entries and appends it. Index 0 clears the list first,
            // and Over is computed after that clear. With a page amount of 20, the first call asks
            // for 0 to 20, and a call from 20 with 20 items loaded asks for 20 to 40. Once a page
            // comes back empty, _isLast stays true, and every later call, even with 0, skips both
            // the clear and the request until InitProperties resets it.
            AmountVisibility = Visibility.Collapsed;
            if (!_isLast)
            {
                if (startIndex == 0)
                {
                    WalletTallies.Clear();
                }
                var parameters = new Dictionary<string, string>
                {
                    {"walletId",StoreInfoSetting.WalletId },
                    {"params",new SPagingParams { Begin = startIndex, Over = WalletTallies.Count + GlobalSetting.PageAmount }.SerializerToJson() }
                };
                var response = StandApi.SinglePost<SPagingResult>("wallet.pagingWalletLog", parameters);
                if (response.Data != null && response.Data.ErrCode == 0)
                {
                    var models = response.Data.Data.DeserializeFromJson<List<SWalletLog>>();
                    if (models.Any())
                    {
                        foreach (var m in models)
                        {
                            // The creation time is cast to int before conversion from a Unix
                            // timestamp. A Value of zero or more counts as income, so a zero entry
                            // shows as income.
                            WalletTallies.Add(new WalletTally
                            {
                                OrderNumber = m.OuterNo,
                                CreateTime = ((int)m.CreateTime).UnixTimeStampToDateTime(),
                                IsIncome = m.Value >= 0,
                                Money = m.Value.ToDecimalData(),
                                Content = m.Title
                            });
                        }
                    }
                    else
                    {
                        _isLast = true;
                    }
                }
            }


            // The empty-log element is shown only when no entries are loaded after this call,
            // which includes a failed request and a skipped one.
            if (WalletTallies.Any())
            {
                AmountVisibility = Visibility.Collapsed;
            }
            else
            {
                AmountVisibility = Visibility.Visible;
            }
        }

        private void OnDrawMoney()
        {
            // The placeholder text matches the one SelectedBankAccount sets when nothing is
            // selected, so the panel opens as if no card were chosen; both warnings are hidden and
            // the card list is reloaded.
            Name = "尚未选择任何银行卡";
            ItemsVisibility = Visibility.Collapsed;
            WithdrawalsVisibility = Visibility.Visible;
            BankCardWarnVisibility = Visibility.Collapsed;
            MoneyWarnVisibility = Visibility.Collapsed;
            SearchBankCards();
        }

        /// <summary>
        /// Returns to the log panel without clearing the amount or the selected card.
        /// </summary>
        private void OnCallback()
        {
            ItemsVisibility = Visibility.Visible;
            WithdrawalsVisibility = Visibility.Collapsed;
        }

        private void OnConfirmDrawMoney()
        {
            if (CheckParameters())
            {
                //调用Api接口提现
                var parameters = new Dictionary<string, string>
                {
                    {"walletId",StoreInfoSetting.WalletId },
                    {"value",DrawMoney.ToDbData().ToString() },
                    {"tradeFee","0"},
                    {"kind","14"},
                    {"title","商家提现"}
                };
                // The amount goes through ToDbData before it is sent and the fee is fixed at zero.
                // A response with null Data shows no message at all.
                var response = StandApi.SinglePost<Result>("wallet.requestTakeOut", parameters);
                if (response.Data != null)
                {
                    if (response.Data.ErrCode == 0)
                    {
                        new MessageTipWindow("提现成功").ShowDialog();
                        // A successful withdrawal resets the whole page, so the user lands back on
                        // the log with a refreshed balance and the amount back at zero.
                        InitProperties();
                    }
                    else
                    {
                        new MessageTipWindow(response.Data.ErrMsg).ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Checks the amount, then the card, and returns at the first failure, so only one warning
        /// shows. The amount must lie between 1 and 3000 inclusive: 0.5 and 3000.01 fail, while 1
        /// and 3000 pass.
        /// </summary>
        private bool CheckParameters()
        {
            MoneyWarnVisibility = Visibility.Collapsed;
            BankCardWarnVisibility = Visibility.Collapsed;

            if (DrawMoney < decimal.One || DrawMoney > 3000)
            {
                MoneyWarnVisibility = Visibility.Visible;
                return false;
            }
            if (SelectedBankAccount == null)
            {
                BankCardWarnVisibility = Visibility.Visible;
                // The warning's margin depends on whether a card list is on screen, so it sits
                // differently when only the no-card view is shown.
                NoBankWarnThickness = BankAccounts.Any() ? new Thickness(0, -10, 0, 15) : new Thickness(0, 5, 0, -5);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 查找绑定的银行卡信息
        /// </summary>
        private void SearchBankCards()
        {
            // A new collection replaces the old one each time, so the bound list is swapped
            // through SetProperty rather than cleared item by item. If the request fails or
            // returns no cards, the list stays empty, the no-card view is shown instead and the
            // add button gets a top margin.
            BankAccounts = new ObservableCollection<BankAccount>();
            var parameters = new Dictionary<string, string> { { "storeCode", StoreInfoSetting.StoreCode } };
            var response = StandApi.SinglePost<Result>("merchant.getBankCardList", parameters);
            if (response.Data != null && response.Data.ErrCode == 0)
            {
                var models = response.Data.Data.DeserializeFromJson<List<MchBankAccountModel>>();
                if (models != null)
                {
                    foreach (var m in models)
                    {
                        BankAccounts.Add(new BankAccount { Id = m.Id, CardNumber = m.BankAccount, Name = m.AccountName });
                    }
                }
            }

            BankListVisibility = BankAccounts.Any() ? Visibility.Visible : Visibility.Collapsed;
            NoBankVisibility = BankAccounts.Any() ? Visibility.Collapsed : Visibility.Visible;
            AddbtnThickness = BankAccounts.Any() ? new Thickness(0, 0, 0, 0) : new Thickness(0, 15, 0, 0);
        }

        /// <summary>
        /// 删除银行卡
        /// </summary>
        /// <param name="bankAccount"></param>
        private void OnDeleteBankCard(BankAccount bankAccount)
        {
            // A null card does nothing. The card is deleted only after the user confirms with a
            // true result, and the list is reloaded only when the server returns ErrCode 0;
            // otherwise nothing is shown.
            if (bankAccount != null)
            {
                var answer = new ConfirmTipWindow("确认删除该银联卡号", true, 360, 150).ShowDialog();
                if (answer.HasValue && answer.Value)
                {
                    var parameters = new Dictionary<string, string>
                    {
                        {"storeCode",StoreInfoSetting.StoreCode },
                        {"id",bankAccount.Id.ToString()}
                    };
                    var response = StandApi.SinglePost<Result>("merchant.bankCardDel", parameters);
                    if (response.Data != null && response.Data.ErrCode == 0)
                    {
                        SearchBankCards();
                        BankCardWarnVisibility = Visibility.Collapsed;
                    }
                }
            }
        }

        private void OnAddBankCard()
        {
            // The list is reloaded only when the add dialog returns true. Name is cleared, and the
            // card with the largest Id is then marked IsSelected; that flag is set on the item,
            // not through SelectedBankAccount.
            var result = new AddBankCardWindow().ShowDialog();
            if (result.HasValue && result.Value)
            {
                SearchBankCards();
                Name = string.Empty;
                if (BankAccounts.Any())
                {
                    BankAccounts.OrderByDescending(b => b.Id).First().IsSelected = true;
                    BankCardWarnVisibility = Visibility.Collapsed;
                }
            }
        }
        #endregion

        #region Fields
        /// <summary>
        /// Set once a log page comes back empty; while it is true, SearchOrders sends no further
        /// requests.
        /// </summary>
        private bool _isLast;

        private decimal _balance;

        private ObservableCollection<WalletTally> _walletTallies;

        private Visibility _itemsVisibility;

        private Visibility _withdrawalsVisibility;

        private Visibility _moneyWarnVisibility;

        private Visibility _bankCardWarnVisibility;

        private Visibility _amountVisibility;

        private string _name;

        private decimal _drawMoney;

        private ObservableCollection<BankAccount> _bankAccounts;

        private Visibility _noBankVisibility;

        private Visibility _bankListVisibility;

        private BankAccount _selectedBankAccount;

        private Thickness _addBtnThickness;

        private Thickness _noBankWarnThickness;
        #endregion
        #region Properties

        public decimal Balance
        {
            get { return _balance; }
            set { SetProperty(ref _balance, value); }
        }

        public ObservableCollection<WalletTally> WalletTallies
        {
            get { return _walletTallies; }
            set { SetProperty(ref _walletTallies, value); }
        }

        public Visibility ItemsVisibility
        {
            get { return _itemsVisibility; }
            set { SetProperty(ref _itemsVisibility, value); }
        }

        public Visibility WithdrawalsVisibility
        {
            get { return _withdrawalsVisibility; }
            set { SetProperty(ref _withdrawalsVisibility, value); }
        }

        public Visibility MoneyWarnVisibility
        {
            get { return _moneyWarnVisibility; }
            set { SetProperty(ref _moneyWarnVisibility, value); }
        }

        public Visibility BankCardWarnVisibility
        {
            get { return _bankCardWarnVisibility; }
            set { SetProperty(ref _bankCardWarnVisibility, value); }
        }

        public Visibility AmountVisibility
        {
            get { return _amountVisibility; }
            set { SetProperty(ref _amountVisibility, value); }
        }

        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        public decimal DrawMoney
        {
            get { return _drawMoney; }
            set { SetProperty(ref _drawMoney, value); }
        }

        public ObservableCollection<BankAccount> BankAccounts
        {
            get { return _bankAccounts; }
            set { SetProperty(ref _bankAccounts, value); }
        }

        public BankAccount SelectedBankAccount
        {
            get { return _selectedBankAccount; }
            set
            {
                // Both branches hide the card warning, so any change of selection clears it. Name
                // shows the holder name of the chosen card, or the no-selection text when the
                // selection is cleared.
                SetProperty(ref _selectedBankAccount, value);
                if (value == null)
                {
                    Name = "尚未选择任何银行卡";
                    BankCardWarnVisibility = Visibility.Collapsed;
                }
                else
                {
                    Name = value.Name;
                    BankCardWarnVisibility = Visibility.Collapsed;
                }
            }
        }

        public Visibility BankListVisibility
        {
            get { return _bankListVisibility; }
            set { SetProperty(ref _bankListVisibility, value); }
        }

        public Visibility NoBankVisibility
        {
            get { return _noBankVisibility; }
            set { SetProperty(ref _noBankVisibility, value); }
        }

        public Thickness AddbtnThickness
        {
            get { return _addBtnThickness; }
            set { SetProperty(ref _addBtnThickness, value); }
        }

        public Thickness NoBankWarnThickness
        {
            get { return _noBankWarnThickness; }
            set { SetProperty(ref _noBankWarnThickness, value); }
        }



        #endregion

        #region Commands

        public DelegateCommand DrawMoneyCommand { get; set; }

        public DelegateCommand ConfirmDrawMoneyCommand { get; set; }

        public DelegateCommand CallbackCommand { get; set; }

        public DelegateCommand<BankAccount> DeleteBankCardCommand { get; set; }

        public DelegateCommand AddBankCardCommand { get; set; }
        #endregion
    }
}
