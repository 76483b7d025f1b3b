/*
 * Loads the redemption records of one cash coupon for the current store and exposes them with the
 * coupon's issue counters. The constructor starts a background request for all used-coupon entries
 * and maps each one into a numbered detail row. Then, on the WPF dispatcher, it binds the rows and
 * copies the counters from the coupon object passed in. A failed or empty response leaves an empty
 * list, while the counters still show.
 */
using CallaLio.Client.Bases;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Models.Activity.Coupon;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using CallaLio.Service.AutoGen.Prod;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CallaLio.Client.ViewModels.Activity.Coupon
{

    public class CashCpRdDetailViewModel : BindableBase
    {
        #region Constructors & Private Methods

        public CashCpRdDetailViewModel(CashCoupon coupon)
        {
            // coupon must be non-null. It is first read inside the task, so a null surfaces there
            // rather than in the constructor.
            LoadDatas(coupon);
        }

        private void LoadDatas(CashCoupon coupon)
        {
            // Shown before the task starts and collapsed only in the dispatcher callback, after
            // the rows and counters are set.
            LoadingVisibility = Visibility.Visible;
            Task.Factory.StartNew(() =>
                {
                    var cpDetails = new ObservableCollection<CashCpRdDetail>();
                    // The request carries the store code, the coupon id and the paging bounds
                    // serialized to JSON. Begin 0 with Over Int32.MaxValue asks for every record
                    // in one page, so no paging state is kept.
                    var parameters = new Dictionary<string, string>
                        {
                            {"storeCode", StoreInfoSetting.StoreCode },
                            {"couponId", coupon.Id.ToString()},                                                                                               
                            {"params", JsonSerializerHelper.SerializerToJson<SPagingParams>(
                                    new SPagingParams
                                    {
                                        Begin = 0,
                                        Over = Int32.MaxValue
                                    })}                        
                        };
                    var rsp =
                        StandApi.SinglePost<SPagingResult>(
                            "coupon.pagingUsedCouponOfStore", parameters);
                    // A null Data or a nonzero ErrCode skips mapping entirely. cpDetails stays
                    // empty and is still bound below.
                    if (rsp.Data != null)
                    {
                        if (rsp.Data.ErrCode == 0)
                        {
                            // The payload is a JSON string inside the result, deserialized a
                            // second time into the record list. A null or empty list adds no rows.
                            var cpDetailInfo = JsonSerializerHelper.DeserializeFromJson<List<SUsedCouponInfo>>(rsp.Data.Data);
                            if (cpDetailInfo != null && cpDetailInfo.Any())
                            {
                                for (var i = 0; i < cpDetailInfo.Count; i++)
                                {
                                    // SortNumber is 1-based (i + 1), so the third record shows 3.
                                    // UsedTime is a Unix timestamp, converted to DateTime and then
                                    // to the long display string.
                                    var cpDetail = new CashCpRdDetail
                                        {
                                            SortNumber = i + 1,
                                            Name = cpDetailInfo[i].BuyerName,
                                            Phone = cpDetailInfo[i].BuyerPhone,
                                            OrderNo = cpDetailInfo[i].OrderNo,
                                            CreateTime =
                                                DateTimeConverer.DateTimeToLongString(
                                                    DateTimeConverer.UnixTimeStampToDateTime(cpDetailInfo[i].UsedTime)),
                                            Title = cpDetailInfo[i].CouponSubject,
                                            Discount = cpDetailInfo[i].CouponValue.ToDecimalData(),
                                            CouponNo = cpDetailInfo[i].CouponSecret,                                            
                                        };
                                    // GetWay codes 1, 2 and 3 each get a label. Any other value,
                                    // including 0, shows "-".
                                    if (cpDetailInfo[i].GetWay == 1)
                                    {
                                        cpDetail.Way = "扫码";
                                    }
                                    else if (cpDetailInfo[i].GetWay == 3)
                                    {
                                        cpDetail.Way = "抽奖";
                                    }
                                    else if (cpDetailInfo[i].GetWay == 2)
                                    {
                                        cpDetail.Way = "赠送";
                                    }
                                    else
                                    {
                                        cpDetail.Way = "-";
                                    }
                                    cpDetails.Add(cpDetail);
                                }
                            }
                        }
                    }
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            Details = cpDetails;
                            // The counters come from the coupon passed in, not from the response,
                            // so they do not depend on how many rows were fetched.
                            PubAmount = coupon.PublishAmount;
                            RemainAmount = coupon.RemainAmount;
                            ReceiveAmount = coupon.ReceiveAmount;
                            UnUseAmount = coupon.UnUsedAmount;
                            // The used count is derived as received minus unused: for example, 50
                            // received and 20 unused gives 30.
                            UseAmount = coupon.ReceiveAmount - coupon.UnUsedAmount;
                            LoadingVisibility = Visibility.Collapsed;
                        }), null);
                });
        }

        #endregion

        #region Public Properties

        private Visibility _loadingVisibility;
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set
            {
                SetProperty(ref _loadingVisibility, value);
            }
        }

        private int _pubAmount;
        /// <summary>
        /// The counters are ints set once by LoadDatas. They raise change notices, so the view
        /// updates when the callback assigns them.
        /// </summary>
        public int PubAmount
        {
            get { return _pubAmount; }
            set
            {
                SetProperty(ref _pubAmount, value);
            }
        }
        
        private int _receiveAmount;
        public int ReceiveAmount
        {
            get
            {
                return _receiveAmount;
            }
            set
            {
                SetProperty(ref _receiveAmount, value);
            }
        }

        private int _remainAmount;
        public int RemainAmount
        {
            get
            {
                return _remainAmount;
            }
            set
            {
                SetProperty(ref _remainAmount, value);
            }
        }

        private int _unUseAmount;
        public int UnUseAmount
        {
            get
            {
                return _unUseAmount;
            }
            set
            {
                SetProperty(ref _unUseAmount, value);
            }
        }

        private int _useAmount;
        public int UseAmount
        {
            get
            {
                return _useAmount;
            }
            set
            {
                SetProperty(ref _useAmount, value);
            }
        }

        private ObservableCollection<CashCpRdDetail> _details;
        /// <summary>
        /// Replaced as a whole in the callback rather than filled item by item, so only one change
        /// notice reaches the view.
        /// </summary>
        public ObservableCollection<CashCpRdDetail> Details
        {
            get { return _details; }
            set
            {
                SetProperty(ref _details, value);
            }
        }
        #endregion
    }
}
