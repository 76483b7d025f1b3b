/*
 * Loads store-scoped data from the remote API and turns it into observable collections of client
 * models for the UI. The data covers card types, goods and services, employees, post commissions,
 * activities, members, coupons, stock goods, categories and suppliers. Every remote call sends
 * StoreInfoSetting.StoreCode through StandApi.SinglePost, and paged queries ask for rows 0 to
 * Int32.MaxValue so that one request returns the whole list. Most loaders check for a null Data
 * and a zero ErrCode, deserialize the JSON string in Data.Data, and number rows from 1 in server
 * order; collection loaders return an empty collection rather than null when nothing usable comes
 * back, while single-object lookups return null. The methods share no state besides the store
 * settings, and InitModCombinations works offline, building every non-empty combination of the
 * global menus.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CallaLio.Client.Commons.Utils.Date;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Models.Activity.Coupon;
using CallaLio.Client.Models.Common;
using CallaLio.Client.Models.MainWindow;
using CallaLio.Client.Models.Order;
using CallaLio.Client.Models.StoreManager;
using CallaLio.Client.Models.VipManager;
using CallaLio.Client.Models.Stock;
using CallaLio.Client.ViewModels.StoreManager;
using CallaLio.Service;
using Com.Line.Api.Sdk;
using CallaLio.Service.AutoGen.Obravan;
using SGoods = CallaLio.Client.Models.Stock.SGoods;
using Supplier = CallaLio.Client.Models.Stock.Supplier;
using SPagingParams = CallaLio.Service.AutoGen.Prod.SPagingParams;
using SPagingResult = CallaLio.Service.AutoGen.Prod.SPagingResult;

namespace CallaLio.Client.ViewModels.Common
{
    /// <summary>
    /// 领域数据帮助类
    /// </summary>
    public class DomainDataHelper
    {
        /// <summary>
        /// 查询卡类型方法
        /// </summary>
        /// <param name="kind">卡类型</param>
        /// <returns></returns>
        private static Response<SPagingResult> QureyVipType(ECardKind kind)
        {
            // The card kind is sent as its integer value, and the opt JSON asks for rows Begin 0
            // through Over Int32.MaxValue, so the server returns every card of that kind in one
            // page.
            var dic = new Dictionary<string, string>
                                          {{"storeCode", StoreInfoSetting.StoreCode},
                                           {"kind", ((int) kind).ToString()},
                                           {"opt",JsonSerializerHelper.SerializerToJson(new SPagingParams(){Begin =0,Over = Int32.MaxValue})}
                                          };
            // The raw response is passed through unchecked; callers test Data and ErrCode
            // themselves.
            var result = StandApi.SinglePost<SPagingResult>("merchant.queryMchCardList", dic);//调用api
            return result;
        }

        /// <summary>
        /// 获取会员卡类型
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<VipType> GetVipTypes(ECardKind eCardKind = ECardKind.Store)
        {
            var datasources = new ObservableCollection<VipType>();
            // The same merchant.queryMchCardList query serves GetTimeCardTypes with
            // ECardKind.TimeCard; the default kind here is Store.
            var result = QureyVipType(eCardKind);
            if (result.Data != null && result.Data.ErrCode == 0)
            {
                // The paging result's Data field holds a JSON string of SMchCard objects, so it is
                // deserialized a second time; a null result skips the loop and yields an empty
                // collection.
                var vipTypesWrapper = JsonSerializerHelper.DeserializeFromJson<List<SMchCard>>(result.Data.Data);//需要解析从后台获取的类型
                if (vipTypesWrapper != null)
                {
                    for (int i = 0; i < vipTypesWrapper.Count; i++)//遍历
                    {
                        // OrderNumber is the 1-based server position, e.g. the third card returned
                        // gets 3.
                        var vipType = new VipType
                        {
                            Id = vipTypesWrapper[i].Id,
                            OrderNumber = i + 1,
                            Name = vipTypesWrapper[i].CardName,
                            Price = DbDecimalConverter.ToDecimalData(vipTypesWrapper[i].SalePrice),
                            FirstLetters = vipTypesWrapper[i].ShortLetter
                        };
                        // Cards flagged EntityNotBind or EntityBound count as store cards, by the
                        // same rule the member mapper uses.
                        vipType.IsStoreCard = IsStoreCard(vipTypesWrapper[i].CardFlag);
                        // With no Rate, Type and Discount keep their defaults. PromBy 2 copies
                        // PromDiscount into Discount, PromBy 3 copies PromBonus into that same
                        // Discount property, so readers must check Type to know which one the
                        // number is; any other PromBy leaves Discount unset.
                        if (vipTypesWrapper[i].Rate != null)//设置折扣或者赠送
                        {
                            vipType.Type = vipTypesWrapper[i].Rate.PromBy;
                            if (vipType.Type == 2)
                            {
                                vipType.Discount = DbDecimalConverter.ToDecimalData(vipTypesWrapper[i].Rate.PromDiscount);
                            }
                            else if (vipType.Type == 3)
                            {
                                vipType.Discount = DbDecimalConverter.ToDecimalData(vipTypesWrapper[i].Rate.PromBonus);
                            }
                        }
                        datasources.Add(vipType);
                    }
                }
            }
            return datasources;
        }

        /// <summary>
        /// 获取计时卡类型
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<TimeCardType> GetTimeCardTypes()
        {
            var datasources = new ObservableCollection<TimeCardType>();
            // Same card query as GetVipTypes but for time cards, mapped to quantity and validity
            // instead of discount data.
            var result = QureyVipType(ECardKind.TimeCard);
            if (result.Data != null && result.Data.ErrCode == 0)
            {
                var timeCardWrappers = JsonSerializerHelper.DeserializeFromJson<List<SMchCard>>(result.Data.Data);//需要解析从后台获取的类型
                if (timeCardWrappers != null)
                {
                    for (int i = 0; i < timeCardWrappers.Count; i++)//遍历
                    {
                        // ExpiresDay 0 means no expiry: IsForever becomes true and EffectiveDays
                        // stays 0; ExpiresDay 90 gives EffectiveDays 90 and IsForever false.
                        var timeCardType = new TimeCardType
                        {
                            Id = timeCardWrappers[i].Id,
                            OrderNumber = i + 1,
                            Name = timeCardWrappers[i].CardName,
                            Price = DbDecimalConverter.ToDecimalData(timeCardWrappers[i].SalePrice),
                            Amount = timeCardWrappers[i].InitialValue,
                            EffectiveDays = timeCardWrappers[i].ExpiresDay,
                            IsForever = timeCardWrappers[i].ExpiresDay == 0,
                            FirstLetters = timeCardWrappers[i].ShortLetter
                        };
                        datasources.Add(timeCardType);
                    }
                }
            }
            return datasources;
        }

        /// <summary>
        /// 查询计次卡项目列表
        /// </summary>
        /// <param name="id">计次卡类型Id</param>
        /// <returns></returns>
        public static ObservableCollection<TimeCardTypeProject> SearchTimeCardItems(int id)
        {
            var dy = new ObservableCollection<TimeCardTypeProject>();
            // Fetches one card definition by id; its Items are the projects bundled with that
            // card.
            var dic = new Dictionary<string, string> { { "storeCode", StoreInfoSetting.StoreCode }, { "id", id.ToString() } };
            Response<SMchCard> result = StandApi.SinglePost<SMchCard>("merchant.getMchCard", dic);//调用api
            //将后台返回的类型集合转化为前台界面需要显示的类型集合
            var items = result.Data != null ? result.Data.Items : null;
            // No ErrCode is checked here: a missing response or a card with no Items yields an
            // empty collection.
            if (items != null)
            {
                foreach (var sMchCardItem in items)
                {
                    // Price is the item's unit price, TimeCardPrice its price on the card, Amount
                    // its quota, and SumMoney is the server's TotalAmount taken as given rather
                    // than recomputed.
                    dy.Add(new TimeCardTypeProject
                    {
                        Name = sMchCardItem.ItemTitle,
                        CardItemId = sMchCardItem.CardItemId,
                        Type = sMchCardItem.ItemKind,
                        TypeId = sMchCardItem.ItemId,
                        Price = DbDecimalConverter.ToDecimalData(sMchCardItem.UnitPrice),
                        TimeCardPrice = DbDecimalConverter.ToDecimalData(sMchCardItem.FinalPrice),
                        Amount = sMchCardItem.Quota,
                        SumMoney = DbDecimalConverter.ToDecimalData(sMchCardItem.TotalAmount)
                    });
                }
            }
            return dy;
        }

        /// <summary>
        /// 商品或者服务
        /// </summary>
        /// <param name="type">商品 或 服务</param>
        /// <param name="shelveState">状态</param>
        /// <returns></returns>
        private static Response<SPagingResult> QureyGoodsesOrServices(EItemType type, EShelveState shelveState = EShelveState.OnLineAndOutLine)
        {
            // productType selects goods or services by the EItemType integer, and shelve_state,
            // carried inside the paging opt JSON, filters by shelf state;
            // EShelveState.OnLineAndOutLine is sent unless a caller passes another value.
            var dic = new Dictionary<string, string>
                                          {{"storeCode", StoreInfoSetting.StoreCode},
                                           {"productType", ((int) type).ToString()},
                                           {"opt",JsonSerializerHelper.SerializerToJson(new SPagingParams(){Begin =0,Over = Int32.MaxValue,Opt = new Dictionary<string, string>{{"shelve_state",((int)shelveState).ToString()}}})}
                                          };
            var result = StandApi.SinglePost<SPagingResult>("shop.queryItem", dic);//调用api
            return result;
        }

        /// <summary>
        /// 获取商品类型
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<CallaLio.Client.Models.StoreManager.Goods> GetGoodses()
        {
            var datasources = new ObservableCollection<CallaLio.Client.Models.StoreManager.Goods>();
            // Goods and services share one query and one field mapping; only the EItemType and the
            // target model class differ, see GetServices.
            var result = QureyGoodsesOrServices(EItemType.Prod);
            if (result.Data != null && result.Data.ErrCode == 0)
            {
                var goodsWrappers = JsonSerializerHelper.DeserializeFromJson<List<SItemResult>>(result.Data.Data);//需要解析从后台获取的类型
                if (goodsWrappers != null)
                {
                    for (int i = 0; i < goodsWrappers.Count; i++)//遍历
                    {
                        // AwardBasis becomes CommissionSetting and PriceBasis becomes VipPiceType,
                        // both kept as the server's raw codes.
                        var goods = new CallaLio.Client.Models.StoreManager.Goods
                        {
                            Id = goodsWrappers[i].ItemId,
                            OrderNumber = i + 1,
                            Name = goodsWrappers[i].Title,
                            Price = DbDecimalConverter.ToDecimalData(goodsWrappers[i].Price),
                            CommissionSetting = goodsWrappers[i].AwardBasis,
                            VipPiceType = goodsWrappers[i].PriceBasis,
                            FirstLetters = goodsWrappers[i].ShortLetter
                        };
                        datasources.Add(goods);
                    }
                }
            }
            return datasources;
        }

        /// <summary>
        /// 获取服务
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<CallaLio.Client.Models.StoreManager.Service> GetServices()
        {
            var datasources = new ObservableCollection<CallaLio.Client.Models.StoreManager.Service>();
            // Same query as GetGoodses with EItemType.Service; the field mapping is identical.
            var result = QureyGoodsesOrServices(EItemType.Service);
            if (result.Data != null && result.Data.ErrCode == 0)
            {
                var serviceWrappers = JsonSerializerHelper.DeserializeFromJson<List<SItemResult>>(result.Data.Data);//需要解析从后台获取的类型
                if (serviceWrappers != null)
                {
                    for (int i = 0; i < serviceWrappers.Count; i++)//遍历
                    {
                        var service = new CallaLio.Client.Models.StoreManager.Service()
                          {
                              Id = serviceWrappers[i].ItemId,
                              OrderNumber = i + 1,
                              Name = serviceWrappers[i].Title,
                              Price = DbDecimalConverter.ToDecimalData(serviceWrappers[i].Price),
                              CommissionSetting = serviceWrappers[i].AwardBasis,
                              VipPiceType = serviceWrappers[i].PriceBasis,
                              FirstLetters = serviceWrappers[i].ShortLetter
                          };
                        datasources.Add(service);
                    }
                }
            }
            return datasources;
        }

        /// <summary>
        /// 获取员工
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<Employee> GetEmployees(bool isOnJob = true)
        {
            var datasources = new ObservableCollection<Employee>();
            // The whole employee list is fetched without paging or server-side filtering; the
            // job-state filter is applied below.
            var result = StandApi.SinglePost<Result>("merchant.getEmployeeList", new Dictionary<string, string> { { "storeCode", StoreInfoSetting.StoreCode } });
            if (result.Data != null && result.Data.ErrCode == 0)
            {
                // The employee rows arrive as a JSON string inside Data.Data and are deserialized
                // into SEmployee objects.
                var eptWrappers = JsonSerializerHelper.DeserializeFromJson<List<SEmployee>>(result.Data.Data);
                if (eptWrappers != null)
                {
                    // Filtering runs before numbering, so OrderNumber stays contiguous: with
                    // WorkState values 1, 0, 1 the two kept employees get 1 and 2. Passing false
                    // keeps every employee whatever their WorkState.
                    if (isOnJob)
                    {
                        eptWrappers = eptWrappers.Where(m => m.WorkState == 1).ToList();
                    }
                    for (int i = 0; i < eptWrappers.Count; i++)
                    {
                        // Post comes from the row's Name field while the person's name comes from
                        // RealName; PostId holds the JobRole code.
                        Employee emp = new Employee
                              {
                                  Id = eptWrappers[i].ID,
                                  OrderNumber = i + 1,
                                  Name = eptWrappers[i].RealName,
                                  Phone = eptWrappers[i].Phone,
                                  Post = eptWrappers[i].Name,
                                  PostId = eptWrappers[i].JobRole,
                                  JobNumber = eptWrappers[i].WorkId,
                                  Sex = eptWrappers[i].Sex,
                                  Salary = DbDecimalConverter.ToDecimalData(eptWrappers[i].LowWage),
                                  CashierSetting = eptWrappers[i].Cashier,
                                  JobState = eptWrappers[i].WorkState,
                                  CommissionSetting = eptWrappers[i].Postset,
                                  CardID = eptWrappers[i].IdCard,
                                  FirstLetters = eptWrappers[i].ShortLetter,
                              };
                        datasources.Add(emp);
                    }
                }
            }
            return datasources;
        }
        /// <summary>
        ///     职务提现
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<PostCommission> GetPostCommissions()
        {
            var datasources = new ObservableCollection<PostCommission>();
            // This endpoint deserializes straight into a list of role settings, so there is no
            // ErrCode to check; a null Data gives an empty result.
            var result2 = StandApi.SinglePost<List<SStoreRoleSetting>>("merchant.getStoreRole",
                                                                       new Dictionary<string, string>
                                                                           {
                                                                               {
                                                                                   "storeCode",
                                                                                   StoreInfoSetting.StoreCode
                                                                                   }
                                                                           });
            if (result2.Data != null)
            {
                var postCommWrappers = result2.Data;
                foreach (var sMyPostComm in postCommWrappers)
                {
                    // Each rate goes through DbDecimalConverter: ChargeRate to recharge, CardRate
                    // to card opening, ProdRate to goods, VirtualRate to services and Card2Rate to
                    // time-card opening.
                    datasources.Add(new PostCommission
                    {
                        Id = sMyPostComm.Id,
                        PostId = sMyPostComm.RoleId,
                        Name = sMyPostComm.Name,
                        VipRechargeCms = DbDecimalConverter.ToDecimalData(sMyPostComm.ChargeRate),
                        VipOpenCms = DbDecimalConverter.ToDecimalData(sMyPostComm.CardRate),
                        GoodsCms = DbDecimalConverter.ToDecimalData(sMyPostComm.ProdRate),
                        ServiceCms = DbDecimalConverter.ToDecimalData(sMyPostComm.VirtualRate),
                        TimeCardOpenCms = DbDecimalConverter.ToDecimalData(sMyPostComm.Card2Rate)
                    });

                }
            }
            // Rows are sorted by name length, shortest first; OrderBy is stable, so names of equal
            // length keep server order. No OrderNumber is assigned here.
            var res = new ObservableCollection<PostCommission>(datasources.OrderBy(p => p.Name.Length));
            return res;
        }

        /// <summary>
        /// 获取开卡活动
        /// </summary>
        /// <param name="type">1:开卡活动  2：充值活动</param>
        /// <returns></returns>
        private static Response<Result> GetActivities(string type)
        {
            // actType "1" selects card-opening activities and "2" recharge activities; pageIndex 1
            // with pageSize Int32.MaxValue returns all of them in one page.
            var dic = new Dictionary<string, string>
                      {
                          { "storeCode", StoreInfoSetting.StoreCode },
                          {"actType", type},
                          {"pageIndex", "1"},
                          {"pageSize", Int32.MaxValue.ToString()}
                      };
            return StandApi.SinglePost<Result>("customer.getMarketingListByShopCode", dic);
        }

        /// <summary>
        /// 获取开卡活动
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<OpenActivity> GetOpenActivities()
        {
            var datasources = new ObservableCollection<OpenActivity>();
            // Type "1" loads card-opening activities.
            Response<Result> res = GetActivities("1");
            if (res.Data != null && res.Data.ErrCode == 0)
            {
                // The activity list is a JSON string inside Data.Data and needs its own
                // deserialization.
                var wrappers = JsonSerializerHelper.DeserializeFromJson<List<SActivityView>>(res.Data.Data);
                if (wrappers != null)
                {
                    for (int i = 0; i < wrappers.Count; i++)
                    {
                        var wrapper = wrappers[i];
                        // BeginTime and EndTime are Unix timestamps converted to DateTime; an
                        // EndTime of 0 marks an activity with no end date, so IsForever is true.
                        var item = new OpenActivity
                        {

                            Id = wrapper.Id,
                            OrderNumber = i + 1,
                            Name = wrapper.Subject,
                            PresentMoney = DbDecimalConverter.ToDecimalData(wrapper.PresentAmount),
                            StartTime = DateTimeConverer.UnixTimeStampToDateTime(wrapper.BeginTime),
                            EndTime = DateTimeConverer.UnixTimeStampToDateTime(wrapper.EndTime),
                            State = wrapper.Enabled,
                            IsForever = (wrapper.EndTime == 0)
                        };
                        // The display string is built from the converted StartTime, not the raw
                        // timestamp.
                        item.StartTimeDisplay = DateTimeConverer.DateTimeToString(item.StartTime);
                        // ListCardKind maps card type id strings to names; each pair becomes a
                        // VipType recording which member card types the activity applies to.
                        if (wrapper.ListCardKind != null && wrapper.ListCardKind.Any())
                        {
                            foreach (var kv in wrapper.ListCardKind)
                            {
                                var vipType = new VipType();
                                int key = 0;
                                // A key that is not an integer leaves key at 0, because TryParse
                                // writes 0 on failure, so that VipType gets Id 0 instead of
                                // throwing.
                                int.TryParse(kv.Key, out key);
                                vipType.Id = key;
                                vipType.Name = kv.Value;
                                item.FitVipTypes.Add(vipType);
                            }
                            // Only the first applicable card type's name is displayed, even when
                            // the activity covers several types.
                            item.VipTypeDisplay = item.FitVipTypes.First().Name;
                        }
                        if (wrapper.ListSActivityPlanView != null && wrapper.ListSActivityPlanView.Any())
                        {
                            //目前只会有一个方案
                            var plan = wrapper.ListSActivityPlanView.First();
                            // The plan's PresentAmount overwrites the PresentMoney taken from the
                            // activity itself above.
                            item.PresentMoney = DbDecimalConverter.ToDecimalData(plan.PresentAmount);
                            if (plan.ListSActivityItemView != null && plan.ListSActivityItemView.Any())
                            {
                                foreach (var itemView in plan.ListSActivityItemView)
                                {
                                    // SumMoney is Quota times FinalPrice rounded to 2 decimals:
                                    // Quota 3 and FinalPrice 12.5 give 37.5. Math.Round's default
                                    // midpoint rule is to-even, so a decimal product of 37.035
                                    // becomes 37.04.
                                    item.PresentProjects.Add(new TimeCardTypeProject
                                    {
                                        CardItemId = itemView.Id,
                                        TypeId = itemView.ItemId,
                                        Type = itemView.ItemKind,
                                        Name = itemView.ItemTitle,
                                        Price = DbDecimalConverter.ToDecimalData(itemView.UnitPrice),
                                        TimeCardPrice = DbDecimalConverter.ToDecimalData(itemView.FinalPrice),
                                        Amount = itemView.Quota,
                                        SumMoney = Math.Round((itemView.Quota * DbDecimalConverter.ToDecimalData(itemView.FinalPrice)), 2)
                                    });
                                }
                                // Only the first project's name is displayed; with no projects the
                                // display string stays unset.
                                item.PresentProjectDisplay = item.PresentProjects.First().Name;
                            }
                            // One ActivityPackage is added whenever a plan exists, even with no
                            // projects, and it is given the activity's PresentProjects collection
                            // and the plan Id.
                            item.ActivityPackages.Add(new ActivityPackage
                            {
                                Id = plan.Id,
                                PresentProjects = item.PresentProjects,
                            });
                        }

                        // Every activity is added, with or without card types or plans.
                        datasources.Add(item);
                    }
                }
            }
            return datasources;
        }

        /// <summary>
        /// 获取充值活动
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<RechargeActivity> GetRechargeActivities()
        {
            var datasources = new ObservableCollection<RechargeActivity>();
            // Type "2" loads recharge activities; unlike card-opening activities, each one can
            // carry several plans.
            Response<Result> res = GetActivities("2");
            if (res.Data != null && res.Data.ErrCode == 0)
            {
                var wrappers = JsonSerializerHelper.DeserializeFromJson<List<SActivityView>>(res.Data.Data);
                if (wrappers != null)
                {
                    for (int i = 0; i < wrappers.Count; i++)
                    {
                        var wrapper = wrappers[i];
                        // No PresentMoney is set on the activity; gift amounts live on each
                        // package below.
                        var item = new RechargeActivity
                        {

                            Id = wrapper.Id,
                            OrderNumber = i + 1,
                            Name = wrapper.Subject,
                            StartTime = DateTimeConverer.UnixTimeStampToDateTime(wrapper.BeginTime),
                            EndTime = DateTimeConverer.UnixTimeStampToDateTime(wrapper.EndTime),
                            State = wrapper.Enabled,
                            IsForever = (wrapper.EndTime == 0)
                        };
                        item.StartTimeDisplay = DateTimeConverer.DateTimeToString(item.StartTime);
                        if (wrapper.ListCardKind != null && wrapper.ListCardKind.Any())
                        {
                            foreach (var kv in wrapper.ListCardKind)
                            {
                                var vipType = new VipType();
                                int key = 0;
                                int.TryParse(kv.Key, out key);
                                vipType.Id = key;
                                vipType.Name = kv.Value;
                                item.FitVipTypes.Add(vipType);
                            }
                            item.VipTypeDisplay = item.FitVipTypes.First().Name;
                        }
                        // Every plan is kept, not just the first; an empty list adds no packages.
                        if (wrapper.ListSActivityPlanView != null)
                        {
                            foreach (var plan in wrapper.ListSActivityPlanView)
                            {
                                // Each plan becomes one package with MiniPrice from RequireAmount
                                // and PresentMoney from PresentAmount; IsEdited is set true on
                                // every loaded package.
                                var itemPlan = new ActivityPackage
                                {
                                    Id = plan.Id,
                                    Name = plan.PlanName,
                                    IsEdited = true,
                                    MiniPrice = DbDecimalConverter.ToDecimalData(plan.RequireAmount),
                                    PresentMoney = DbDecimalConverter.ToDecimalData(plan.PresentAmount),
                                };
                                if (plan.ListSActivityItemView != null)
                                {
                                    foreach (var itemView in plan.ListSActivityItemView)
                                    {
                                        // SumMoney uses the same rounding to 2 decimals as in
                                        // GetOpenActivities.
                                        itemPlan.PresentProjects.Add(new TimeCardTypeProject
                                        {
                                            CardItemId = itemView.Id,
                                            TypeId = itemView.ItemId,
                                            Type = itemView.ItemKind,
                                            Name = itemView.ItemTitle,
                                            Price = DbDecimalConverter.ToDecimalData(itemView.UnitPrice),
                                            TimeCardPrice = DbDecimalConverter.ToDecimalData(itemView.FinalPrice),
                                            Amount = itemView.Quota,
                                            SumMoney = Math.Round((itemView.Quota * DbDecimalConverter.ToDecimalData(itemView.FinalPrice)), 2)
                                        });
                                    }
                                }
                                // A package is added even when it has no gift projects.
                                item.Packages.Add(itemPlan);
                            }
                        }

                        datasources.Add(item);
                    }
                }
            }
            return datasources;
        }

        /// <summary>
        /// 查询绑定了会员卡类型的活动
        /// </summary>
        /// <param name="vTypeId"></param>
        /// <returns></returns>
        public static ActivityPackage SearchVipTypeActivity(int vTypeId)
        {
            var dic = new Dictionary<string, string> { { "storeCode", StoreInfoSetting.StoreCode }, { "id", vTypeId.ToString() } };
            // Looks up the activity bound to one member card type id.
            Response<SActivityView> result = StandApi.SinglePost<SActivityView>("customer.getActivityViewByCardTypeId", dic);
            //将后台返回的类型集合转化为前台界面需要显示的类型集合
            if (result.Data != null && result.Data.ListSActivityPlanView != null && result.Data.ListSActivityPlanView.Any())
            {
                // Only the first plan is used. A null ListSActivityItemView leaves the package
                // with no gift projects, as in the activity loaders.
                var plan = result.Data.ListSActivityPlanView.First();
                // Only PresentMoney is set here; the package Id and Name stay at their defaults,
                // unlike in the activity loaders.
                var vipTypeActivity = new ActivityPackage
                {
                    PresentMoney = DbDecimalConverter.ToDecimalData(plan.PresentAmount)
                };
                foreach (var item in plan.ListSActivityItemView ?? new List<SActivityItemView>())
                {
                    // SumMoney here is Quota times FinalPrice with no rounding, e.g. 3 × 12.345
                    // stays 37.035.
                    vipTypeActivity.PresentProjects.Add(new TimeCardTypeProject
                    {
                        Name = item.ItemTitle,
                        CardItemId = item.Id,
                        Type = item.ItemKind,
                        TypeId = item.ItemId,
                        Price = DbDecimalConverter.ToDecimalData(item.UnitPrice),
                        TimeCardPrice = DbDecimalConverter.ToDecimalData(item.FinalPrice),
                        Amount = item.Quota,
                        SumMoney = item.Quota * DbDecimalConverter.ToDecimalData(item.FinalPrice)
                    });
                }

                return vipTypeActivity;
            }

            // Returns null, not an empty package, when the response or its plan list is missing or
            // empty, so callers must check for null.
            return null;
        }

        /// <summary>
        /// 查询会员信息
        /// </summary>
        /// <param name="vipPhone">会员手机号</param>
        /// <returns></returns>
        public static VipMember SearchCardBaseInfo(string vipPhone)
        {
            // Looks a member up by phone through card.findPhone with the store sent as "shopCode";
            // SearchVipInfo does the same lookup through card.getMembership with "storeCode".
            Dictionary<string, string> dict = new Dictionary<string, string>()
            {
                {"phone", vipPhone},
                {"shopCode", StoreInfoSetting.StoreCode}
            };
            var result = StandApi.SinglePost<SCardEntityModel>("card.findPhone",dict);//调用api
            // No ErrCode is checked: any returned entity is mapped, and a null Data gives null.
            if (result.Data != null)
            {
                // The conversion is shared with SearchVipInfo through CardEntityModelToVipMember.
                return CardEntityModelToVipMember(result.Data);
            }
            return null;
        }

        /// <summary>
        /// 查询会员信息
        /// </summary>
        /// <param name="vipPhone">会员手机号</param>
        /// <returns></returns>
        public static VipMember SearchVipInfo(string vipPhone)
        {
            var dict = new Dictionary<string, string>
            {
                {"phone", vipPhone},
                {"storeCode", StoreInfoSetting.StoreCode}
            };
            // Same mapping as SearchCardBaseInfo; only the endpoint and the store key name differ.
            var result = StandApi.SinglePost<SCardEntityModel>("card.getMembership", dict);
            if (result.Data != null)
            {
                return CardEntityModelToVipMember(result.Data);
            }
            return null;
        }

        /// <summary>
        /// Maps the server card entity to VipMember; model must not be null, and both callers check
        /// that before calling.
        /// </summary>
        private static VipMember CardEntityModelToVipMember(SCardEntityModel model)
        {
            // A Discount of 0 is shown as 10, otherwise it is converted; Birthday is parsed from a
            // string while CreateTime is a Unix timestamp. IsPasswordEnabled is true only when
            // CusPayState is 1.
            var vip = new VipMember
                          {
                              Id = model.Id,
                              CusId = model.Cusid,
                              Name = model.RealName,
                              Sex = model.Sex,
                              Phone = model.Phone,
                              CardNumber = model.CardNo,
                              VTypeName = model.CardName,
                              VTypeId = model.CardTypeId,
                              Birthday = DateTimeConverer.StringToDateTime(model.Birthday),
                              PresentMoney = DbDecimalConverter.ToDecimalData(model.Giftmoney),
                              Disocunt = model.Discount == 0 ? 10 : DbDecimalConverter.ToDecimalData(model.Discount),
                              CreateTime = DateTimeConverer.UnixTimeStampToDateTime(model.CreateTime),
                              Password = model.CusPayPwd,
                              IsPasswordEnabled = (model.CusPayState == 1)
                          };
            // Same store-card rule as the card type loader.
            vip.IsStoreCard = IsStoreCard(model.CardFlag);
            // Sex 1 is labelled male and 2 female; any other code leaves SexDes unset.
            if (vip.Sex == 1)
            {
                vip.SexDes = "男";
            }
            else if (vip.Sex == 2)
            {
                vip.SexDes = "女";
            }
            // CusType 1 converts Balance through DbDecimalConverter, CusType 2 copies it
            // unchanged, and any other CusType leaves Balance at its default.
            if (model.CusType == 1)
            {
                vip.Balance = DbDecimalConverter.ToDecimalData(model.Balance);
            }
            else if (model.CusType == 2)
            {
                vip.Balance = model.Balance;
            }
            return vip;
        }

        /// <summary>
        /// 根据会员手机号查询次卡
        /// </summary>
        /// <param name="vipPhone"></param>
        /// <returns></returns>
        public static ObservableCollection<TimeCardItem> GetTimeCardItems(string vipPhone)
        {
            var datasource = new ObservableCollection<TimeCardItem>();
            // Fetches every card the member holds at this store; one TimeCardItem is built per
            // card.
            var dict = new Dictionary<string, string>() { { "phone", vipPhone }, { "storeCode", StoreInfoSetting.StoreCode } };
            var result = StandApi.SinglePost<List<SCardEntityModel>>("card.getCard", dict);
            if (result.Data != null)
            {
                var cardEntities = result.Data;
                foreach (var cardEntityModelDisplay in cardEntities)
                {
                    // EndDate is a display string: ExpiresTime 0 shows the permanent-validity
                    // text, otherwise it is the current date plus ExpiresDay, e.g. ExpiresDay 30
                    // gives the date 30 days from now. It is computed from the clock, not from
                    // ExpiresTime.
                    var timeCardItem = new TimeCardItem
                        {
                            Id = cardEntityModelDisplay.Id,
                            CusId = cardEntityModelDisplay.Cusid,
                            CardNumber = cardEntityModelDisplay.CardNo,
                            Name = cardEntityModelDisplay.CardName,
                            EndDate = cardEntityModelDisplay.ExpiresTime == 0 ? "永久有效" : DateTimeConverer.DateTimeToString(DateTime.Now.AddDays(cardEntityModelDisplay.ExpiresDay)),
                        };
                    // Permanence is judged by ExpiresTime, while expiry is judged by ExpiresDay.
                    if (cardEntityModelDisplay.ExpiresTime == 0)//永久有效
                    {
                        timeCardItem.IsExpired = false;
                    }
                    else
                    {
                        // A card with a nonzero ExpiresTime counts as expired when ExpiresDay is 0
                        // or below, e.g. -2 is expired and 5 is not.
                        timeCardItem.IsExpired = cardEntityModelDisplay.ExpiresDay <= 0;
                    }
                    if (cardEntityModelDisplay.Act != null)
                    {
                        foreach (var sActivityItemView in cardEntityModelDisplay.Act)
                        {
                            // Each remaining quota entry becomes a project, and CardId ties it
                            // back to its card. LoadedAmount and Amount both start at QuotaCount,
                            // and SumMoney is FinalPrice times QuotaCount with no rounding.
                            timeCardItem.PresentProjects.Add(new TimeCardTypeProject
                            {
                                CardItemId = sActivityItemView.Id,
                                CardId = cardEntityModelDisplay.Id,
                                TypeId = sActivityItemView.ItemId,//取ItenId
                                Type = sActivityItemView.ItemKind,
                                Name = sActivityItemView.ItemTitle,
                                Price = DbDecimalConverter.ToDecimalData(sActivityItemView.UnitPrice),
                                TimeCardPrice = DbDecimalConverter.ToDecimalData(sActivityItemView.FinalPrice),
                                LoadedAmount = sActivityItemView.QuotaCount,
                                Amount = sActivityItemView.QuotaCount,
                                SumMoney = DbDecimalConverter.ToDecimalData(sActivityItemView.FinalPrice) * sActivityItemView.QuotaCount
                            });
                        }
                    }
                    datasource.Add(timeCardItem);
                }
            }
            return datasource;
        }

        /// <summary>
        /// 获取现金券
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<CashCoupon> GetCashCoupons(int state)
        {
            var datasources = new ObservableCollection<CashCoupon>();
            // couponType is fixed to cash coupons; the state argument and an empty keyword go into
            // the params paging options, and Over Int32.MaxValue loads every coupon.
            var dic = new Dictionary<string, string>
                                          {{"storeCode", StoreInfoSetting.StoreCode},
                                           {"couponType", ((int) EShopCouponType.Cash).ToString()},
                                           {"params",JsonSerializerHelper.SerializerToJson(new SPagingParams{Begin =0,Over = Int32.MaxValue,Opt = new Dictionary<string, string>{{"state",state.ToString()},{"keyword",string.Empty}}})}
                                          };
            Response<SPagingResult> result = StandApi.SinglePost<SPagingResult>("coupon.pagingCouponOfStore", dic);
            if (result.Data != null && result.Data.ErrCode == 0)
            {
                var couponWrappers = JsonSerializerHelper.DeserializeFromJson<List<SDisCoupon>>(result.Data.Data);//需要解析从后台获取的类型
                if (couponWrappers != null && couponWrappers.Any())
                {
                    for (int i = 0; i < couponWrappers.Count; i++)//遍历
                    {
                        // Entries without a Coupon are skipped, but SortNumber still comes from
                        // the loop index, so the numbering can have gaps.
                        SCoupon coupon = couponWrappers[i].Coupon;
                        if (coupon != null)
                        {
                            // ReceiveAmount is derived as total minus remaining: 100 issued with
                            // 40 left gives 60 received.
                            var item = new CashCoupon
                                {
                                    SortNumber = i + 1,
                                    Id = coupon.ID,
                                    Title = coupon.Subject,
                                    PublishAmount = coupon.TotalCount,
                                    RemainAmount = coupon.RestCount,
                                    ReceiveAmount = coupon.TotalCount - coupon.RestCount,
                                    CreateTimeDes =
                                        DateTimeConverer.DateTimeToString(
                                            DateTimeConverer.UnixTimeStampToDateTime(coupon.CreateTime)),
                                    Price = DbDecimalConverter.ToDecimalData(coupon.CouponValue)
                                };
                            // Unused is received minus used: with 60 received and 25 used, 35
                            // remain unused.
                            item.UnUsedAmount = item.ReceiveAmount - coupon.UsedCount;
                            // A positive ExpiresDays gives a relative period counted from
                            // claiming; otherwise the fixed BeginTime and OverTime timestamps are
                            // shown as a from-to range.
                            if (coupon.ExpiresDays > 0)
                            {
                                item.ValidityPeriod = string.Format("领取后{0}天有效", coupon.ExpiresDays);
                            }
                            else
                            {
                                item.ValidityPeriod = string.Format("{0}至{1}",
                                                                    DateTimeConverer.DateTimeToString(
                                                                        DateTimeConverer.UnixTimeStampToDateTime(
                                                                            coupon.BeginTime)),
                                                                    DateTimeConverer.DateTimeToString(
                                                                        DateTimeConverer.UnixTimeStampToDateTime(
                                                                            coupon.OverTime)));
                            }
                            // The state code chooses the status text and which actions the UI
                            // allows; an unknown code shows "-" and leaves both edit and stop off.
                            item.State = coupon.State;
                            if (coupon.State == (int)ECouponState.Delete)
                            {
                                item.StateDes = "已作废";
                            }
                            else if (coupon.State == (int)ECouponState.Overtime)
                            {
                                item.StateDes = "已过期";
                            }
                            else if (coupon.State == (int)ECouponState.Publishing)
                            {
                                item.StateDes = "进行中";
                                // A publishing coupon is editable only when none have been claimed
                                // (RemainAmount equals PublishAmount) or RemainAmount is 0; 100
                                // issued with 40 left cannot be edited but can still be stopped.
                                if (item.RemainAmount == 0 || item.RemainAmount == item.PublishAmount)
                                {
                                    item.IsCanEdit = true;
                                }
                                item.IsCanStop = true;
                            }
                            else if (coupon.State == (int)ECouponState.Stop)
                            {
                                item.StateDes = "已停用";
                            }
                            else if (coupon.State == (int)ECouponState.SoldOut)
                            {
                                // Sold-out coupons can still be stopped but not edited.
                                item.StateDes = "已领完";
                                item.IsCanStop = true;
                            }
                            else
                            {
                                item.StateDes = "-";
                            }
                            datasources.Add(item);
                        }
                    }
                }
            }
            return datasources;
        }

        /// <summary>
        /// 查询商品
        /// </summary>
        /// <param name="typeId">商品类别Id</param>
        /// <param name="key">模糊关键字</param>
        /// <returns></returns>
        public static ObservableCollection<SGoods> GetSGoodses(int typeId, string key)
        {
            var datasources = new ObservableCollection<SGoods>();
            // cType filters by goods category id, the keyword is passed through as given, and
            // params asks for every row.
            var dic = new Dictionary<string, string>
                                          {
                                              { "storeCode", StoreInfoSetting.StoreCode },
                                              { "cType", typeId.ToString() },
                                              { "keyword", key },
                                              {"params",JsonSerializerHelper.SerializerToJson(new SPagingParams{Begin =0,Over = Int32.MaxValue})}
                                          };
            var result = StandApi.SinglePost<SPagingResult>("mod-store-warehouse.getCommodityList", dic);//调用api
            // Unlike the card and item loaders, this also guards against a null response object.
            if (result != null && result.Data != null && result.Data.ErrCode == 0)
            {
                var goodsWrappers = JsonSerializerHelper.DeserializeFromJson<List<SCommodityModel>>(result.Data.Data);//需要解析从后台获取的类型
                if (goodsWrappers != null)
                {
                    for (int i = 0; i < goodsWrappers.Count; i++)//遍历
                    {
                        // CanSale is true only when Enabled is 1; the unit's id and name come from
                        // Spec and SpecName.
                        var goods = new SGoods
                        {
                            Id = goodsWrappers[i].Id,
                            SortNumber = i + 1,
                            Name = goodsWrappers[i].GoodsName,
                            StockAmount = goodsWrappers[i].StockNum,
                            VPayType = goodsWrappers[i].PriceBasis,
                            UnitId = goodsWrappers[i].Spec,
                            UnitName = goodsWrappers[i].SpecName,
                            Bulk = goodsWrappers[i].Bulk,
                            CategoryId = goodsWrappers[i].GoodsType,
                            WarningAmount = goodsWrappers[i].WarningCount,
                            Price = DbDecimalConverter.ToDecimalData(goodsWrappers[i].Price),
                            CategoryName = goodsWrappers[i].GoodsTypeName,
                            CanSale = goodsWrappers[i].Enabled == 1,
                            FirstLetters = goodsWrappers[i].Letter

                        };
                        // Specifications is the unit name alone when Bulk is blank or whitespace,
                        // otherwise the unit followed by the bulk in parentheses, e.g. unit "box"
                        // and bulk "24" give "box(24)".
                        if (string.IsNullOrWhiteSpace(goods.Bulk))
                        {
                            goods.Specifications = goods.UnitName;
                        }
                        else
                        {
                            goods.Specifications = string.Format("{0}({1})", goods.UnitName, goods.Bulk);
                        }
                        // The goods object is added before VipPayType is set; the label is then
                        // written onto that same object.
                        datasources.Add(goods);
                        // PriceBasis 1 is labelled store price, 2 member price and 3 custom; any
                        // other value shows "-".
                        switch (goodsWrappers[i].PriceBasis)
                        {
                            case 1:
                                goods.VipPayType = "门市价";
                                break;
                            case 2:
                                goods.VipPayType = "会员价";
                                break;
                            case 3:
                                goods.VipPayType = "自定义";
                                break;
                            default:
                                goods.VipPayType = "-";
                                break;
                        }
                    }
                }
            }
            return datasources;
        }

        /// <summary>
        /// 查询商品类别
        /// </summary>
        /// <param name="type">1:项目类型 2:商品类型</param>
        /// <returns></returns>
        public static ObservableCollection<Category> GetCategories(ESpecType type)
        {
            var datasources = new ObservableCollection<Category>();
            // cType is the integer of ESpecType and chooses which category list is loaded.
            var dic = new Dictionary<string, string>
                                          {
                                              { "storeCode", StoreInfoSetting.StoreCode },
                                              { "cType", ((int)type).ToString() }
                                          };
            var result = StandApi.SinglePost<List<SSpecTypeModel>>("mod-store-warehouse.getSpecTypeList", dic);//调用api
            // Data is already the category list, so there is no ErrCode check and no second
            // deserialization.
            if (result != null && result.Data != null)
            {
                foreach (var sSpecTypeModel in result.Data)
                {
                    datasources.Add(new Category
                    {
                        Id = sSpecTypeModel.Id,
                        Name = sSpecTypeModel.Name,
                    });
                }
            }
            return datasources;
        }

        /// <summary>
        /// 删除类别
        /// </summary>
        /// <param name="id">类别Id</param>
        /// <returns></returns>
        public static Tuple<string, bool> DeleteCategory(int id)
        {
            var dic = new Dictionary<string, string>
                                          {
                                              { "storeCode", StoreInfoSetting.StoreCode },
                                              { "id", id.ToString() }
                                          };
            // Returns a message paired with a success flag.
            var result = StandApi.SinglePost<Result>("mod-store-warehouse.deleteSpecType", dic);//调用api
            // Three outcomes: a nonzero ErrCode returns the server's ErrMsg with false, a zero
            // code returns a success text with true, and a missing response or Data returns a
            // network-error text with false.
            if (result != null && result.Data != null)
            {
                if (result.Data.ErrCode != 0)
                {
                    return new Tuple<string, bool>(result.Data.ErrMsg, false);
                }
                return new Tuple<string, bool>("操作成功", true);
            }
            return new Tuple<string, bool>("网络异常", false);
        }

        /// <summary>
        /// 获取供应商
        /// </summary>
        /// <param name="categoryTypeId">0 :不分类</param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static ObservableCollection<Supplier> GetSuppliers(int categoryTypeId, string key)
        {
            var datasources = new ObservableCollection<Supplier>();
            // cType filters by supplier category, and the keyword is passed through as given.
            var dic = new Dictionary<string, string>
                                          {
                                              { "storeCode", StoreInfoSetting.StoreCode },
                                              { "cType", categoryTypeId.ToString() },
                                              { "keyword", key }
                                          };
            var result = StandApi.SinglePost<List<SSupplierModel>>("mod-store-warehouse.getSupplierList", dic);//调用api
            // The response is the supplier list itself, so only null checks apply and there is no
            // ErrCode.
            if (result != null && result.Data != null)
            {
                // An index loop gives each supplier a 1-based SortNumber; Arrears goes through
                // DbDecimalConverter.
                for (int i = 0; i < result.Data.Count; i++)
                {
                    var sSpecTypeModel = result.Data[i];
                    datasources.Add(new Supplier
                    {
                        CategoryId = sSpecTypeModel.SpecTypeId,
                        SortNumber = i + 1,
                        Id = sSpecTypeModel.Id,
                        SupplierName = sSpecTypeModel.SupplierName,
                        Category = sSpecTypeModel.SpecTypeName,
                        Contact = sSpecTypeModel.ContactsName,
                        Phone = sSpecTypeModel.ContactPhone,
                        Arrears = DbDecimalConverter.ToDecimalData(sSpecTypeModel.ArrearsAmount)
                    });
                }
            }
            return datasources;
        }

        /// <summary>
        /// 移动端显示的会员卡
        /// </summary>
        /// <param name="cardFlag"></param>
        /// <returns></returns>
        public static bool IsStoreCard(int cardFlag)
        {
            // True for exactly two flags; every other value, including unknown ones, gives false.
            // GetVipTypes and the member mapper both rely on this rule.
            return cardFlag == (int)ECardViewFlag.EntityNotBind || cardFlag == (int)ECardViewFlag.EntityBound;
        }

        /// <summary>
        /// 1.7.1　设置登记床位服务的收银的状态
        /// </summary>
        /// <param name="status"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public static Result SetPlaceState(ECashRegisterStatus status, string orderNo)
        {
            // Sends the cash-register status as its integer value together with the order number.
            var remoteResult = StandApi.SinglePost<Result>("mod-consume-place.setPlaceState",
                      new Dictionary<string, string>
                {
                    {"storeCode", StoreInfoSetting.StoreCode},
                    {"placeState",((int) status).ToString()},
                    {"orderNo",orderNo}
                });
            // Returns the server Result unchanged, or null when no response came back; callers
            // must check for null and then ErrCode.
            if (remoteResult != null)
            {
                return remoteResult.Data;
            }
            return null;
        }
        #region 初始化权限组合,包括所有可授权项的排列组合
        /// <summary>
        /// 初始化权限组合,包括所有可授权项的排列组合
        /// </summary>
        public static List<List<ModCombination>> InitModCombinations()
        {
            // Builds every non-empty subset of the global menus by doubling: each menu is added
            // alone, then appended to every combination built so far.
            var result = new List<List<ModCombination>>();
            // Only Name and ModuleFlag are copied; each ModCombination is created once and is
            // shared by every combination that contains that menu.
            var allMenu = GlobalSetting.AllMenus.Select(m => new ModCombination() { Name = m.Name, Flag = m.ModuleFlag }).ToList();
            foreach (var modCombination in allMenu)
            {
                // GetRange takes a snapshot before adding, because adding to result while
                // enumerating it directly would throw InvalidOperationException; the snapshot also
                // keeps this round from pairing the new menu with itself.
                var oldResult = result.GetRange(0, result.Count);
                var comList = new List<ModCombination> { modCombination };
                result.Add(comList);
                foreach (var list in oldResult)
                {
                    // Trace with menus A, B, C: after A, [A]; after B, [A], [B], [A,B]; after C,
                    // those plus [C], [A,C], [B,C], [A,B,C]. Order inside a combination follows
                    // menu order, and n menus give 2^n − 1 combinations.
                    result.Add(list.Concat(comList).ToList());
                }
            }
            // An empty AllMenus gives an empty list.
            return result;

        } 
        #endregion
    }
}
