/*
 * Each test sets the JSON the fake back end returns, calls a DomainDataHelper look-up, and checks
 * both the form it posted and the models it built. Reply wraps data in the envelope with code 0.
 * PagedReply adds a page whose rows are serialized a second time into a JSON string. Money comes
 * back in cents and shows in yuan, and rows are numbered from 1 in reply order. A failed or empty
 * reply gives an empty list, or for a delete, a false result with a message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CallaLio.Client.Commons.Settings;
using CallaLio.Client.Commons.Utils.Serializer;
using CallaLio.Client.Models.Stock;
using CallaLio.Client.ViewModels.Common;
using CallaLio.Service;
using CallaLio.Service.AutoGen.Obravan;
using Xunit;

namespace CallaLio.Tests
{
    /// <summary>
    /// The stock screens' rules that run without WPF: the stock-take gain or loss, and the goods, category and
    /// supplier look-ups the stock screens fill their lists from.
    /// </summary>
    [Collection("StandApi")]
    public class StockTests : IDisposable
    {
        private readonly FakeBackEnd _server = new FakeBackEnd();

        public StockTests()
        {
            StoreInfoSetting.StoreCode = "S001";
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        private static string Reply(object data)
        {
            return JsonSerializerHelper.SerializerToJson(new { code = 0, message = "", data = data });
        }

        private static string PagedReply(int errCode, object rows)
        {
            // The inner Data is JSON text, not an object, so the helper has to parse it a second
            // time.
            return Reply(new { ErrCode = errCode, ErrMsg = "", Data = JsonSerializerHelper.SerializerToJson(rows) });
        }

        [Fact]
        public void CountedAmountGivesTheGainOrLossAgainstStock()
        {
            // Gain or loss is the counted amount minus stock: 8 − 10 = −2 and 13 − 10 = 3.
            var detail = new InventoryDetail { StockAmount = 10 };
            var changed = new List<string>();
            // Records the raised property names, so the test can check that the gain or loss
            // change is announced to bound views.
            detail.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            detail.InventoryAmount = 8;
            Assert.Equal(-2, detail.ProLossAmount);

            detail.InventoryAmount = 13;
            Assert.Equal(3, detail.ProLossAmount);
            Assert.Contains("ProLossAmount", changed);
        }

        [Fact]
        public void GoodsListShowsSpecPriceAndPayBasis()
        {
            _server.Reply = PagedReply(0, new[]
            {
                new { Id = 7, GoodsName = "洗发水", GoodsType = 5, GoodsTypeName = "洗护", Spec = 2, SpecName = "瓶", Bulk = "500ml", Letter = "XFS", Price = 12345, PriceBasis = 1, StockNum = 3, WarningCount = 5, Enabled = 1 },
                new { Id = 8, GoodsName = "面膜", GoodsType = 5, GoodsTypeName = "洗护", Spec = 3, SpecName = "片", Bulk = " ", Letter = "MM", Price = 100, PriceBasis = 2, StockNum = 0, WarningCount = 1, Enabled = 0 },
                new { Id = 9, GoodsName = "精油", GoodsType = 5, GoodsTypeName = "洗护", Spec = 2, SpecName = "瓶", Bulk = "", Letter = "JY", Price = 5, PriceBasis = 3, StockNum = 1, WarningCount = 1, Enabled = 1 },
                new { Id = 10, GoodsName = "毛巾", GoodsType = 5, GoodsTypeName = "洗护", Spec = 4, SpecName = "条", Bulk = "", Letter = "MJ", Price = 0, PriceBasis = 0, StockNum = 1, WarningCount = 1, Enabled = 1 }
            });

            // Category 5 and keyword "xf" go out as cType and keyword.
            var goods = DomainDataHelper.GetSGoodses(5, "xf");

            Assert.Equal("mod-store-warehouse.getCommodityList", _server.LastForm["api"]);
            Assert.Equal("5", _server.LastForm["cType"]);
            Assert.Equal("xf", _server.LastForm["keyword"]);
            // SortNumber is the 1-based position in the reply.
            Assert.Equal(new[] { 1, 2, 3, 4 }, goods.Select(g => g.SortNumber));
            // Bulk is added in brackets only when it has non-blank text; " " and "" leave the unit
            // name alone.
            Assert.Equal(new[] { "瓶(500ml)", "片", "瓶", "条" }, goods.Select(g => g.Specifications));
            // PriceBasis 1, 2 and 3 get labels and 0 gets "-", while VPayType keeps the raw
            // number.
            Assert.Equal(new[] { "门市价", "会员价", "自定义", "-" }, goods.Select(g => g.VipPayType));
            Assert.Equal(new[] { 1, 2, 3, 0 }, goods.Select(g => g.VPayType));
            // Cents to yuan: 12345 is 123.45, 100 is 1 and 5 is 0.05.
            Assert.Equal(new[] { 123.45m, 1m, 0.05m, 0m }, goods.Select(g => g.Price));
            // Enabled 1 marks a good as for sale; 0 does not.
            Assert.Equal(new[] { true, false, true, true }, goods.Select(g => g.CanSale));
            Assert.Equal("XFS", goods[0].FirstLetters);
            Assert.Equal(2, goods[0].UnitId);
            Assert.Equal(5, goods[0].CategoryId);
            Assert.Equal(3, goods[0].StockAmount);
            Assert.Equal(5, goods[0].WarningAmount);

            // ErrCode 3 marks a failed page, so no goods are returned.
            _server.Reply = PagedReply(3, new object[0]);
            Assert.Empty(DomainDataHelper.GetSGoodses(0, ""));
        }

        [Fact]
        public void CategoriesAreAskedForByKind()
        {
            _server.Reply = Reply(new[] { new { Id = 4, Name = "未分类", Type = 2 }, new { Id = 6, Name = "盒", Type = 2 } });
            var units = DomainDataHelper.GetCategories(ESpecType.Unit);
            Assert.Equal("mod-store-warehouse.getSpecTypeList", _server.LastForm["api"]);
            // Units go out as cType 2, goods categories as 1 and supplier categories as 3.
            Assert.Equal("2", _server.LastForm["cType"]);
            Assert.Equal(new[] { 4, 6 }, units.Select(c => c.Id));
            Assert.Equal(new[] { "未分类", "盒" }, units.Select(c => c.Name));

            DomainDataHelper.GetCategories(ESpecType.Goods);
            Assert.Equal("1", _server.LastForm["cType"]);
            DomainDataHelper.GetCategories(ESpecType.Supplier);
            Assert.Equal("3", _server.LastForm["cType"]);
            // The stock-in history asks under the other name of the supplier kind.
            DomainDataHelper.GetCategories(ESpecType.供应商类别);
            Assert.Equal("3", _server.LastForm["cType"]);

            // Null data gives an empty list rather than throwing.
            _server.Reply = Reply(null);
            Assert.Empty(DomainDataHelper.GetCategories(ESpecType.Goods));
        }

        [Fact]
        public void DeletingACategoryReportsTheServersWord()
        {
            _server.Reply = Reply(new { ErrCode = 0, ErrMsg = "" });
            // Item1 holds a message and Item2 says whether the delete went through.
            var done = DomainDataHelper.DeleteCategory(12);
            Assert.Equal("mod-store-warehouse.deleteSpecType", _server.LastForm["api"]);
            Assert.Equal("12", _server.LastForm["id"]);
            Assert.True(done.Item2);

            // A non-zero ErrCode fails the delete and passes the server's ErrMsg through.
            _server.Reply = Reply(new { ErrCode = 5, ErrMsg = "该类别下还有商品" });
            var refused = DomainDataHelper.DeleteCategory(12);
            Assert.False(refused.Item2);
            Assert.Equal("该类别下还有商品", refused.Item1);

            // Null data counts as a network failure and comes back with a fixed message.
            _server.Reply = Reply(null);
            var lost = DomainDataHelper.DeleteCategory(12);
            Assert.False(lost.Item2);
            Assert.Equal("网络异常", lost.Item1);
        }

        [Fact]
        public void SuppliersCarryTheirCategoryAndArrearsInYuan()
        {
            _server.Reply = Reply(new[]
            {
                new { Id = 21, SpecTypeId = 3, SpecTypeName = "化妆品", SupplierName = "甲公司", ContactsName = "张三", ContactPhone = "13800000000", ArrearsAmount = 2550 },
                new { Id = 22, SpecTypeId = 3, SpecTypeName = "化妆品", SupplierName = "乙公司", ContactsName = "李四", ContactPhone = "13900000000", ArrearsAmount = 0 }
            });

            var suppliers = DomainDataHelper.GetSuppliers(3, "公司");

            Assert.Equal("mod-store-warehouse.getSupplierList", _server.LastForm["api"]);
            Assert.Equal("3", _server.LastForm["cType"]);
            Assert.Equal("公司", _server.LastForm["keyword"]);
            Assert.Equal(new[] { 1, 2 }, suppliers.Select(s => s.SortNumber));
            // ArrearsAmount 2550 cents is 25.5 yuan, and 0 stays 0.
            Assert.Equal(new[] { 25.5m, 0m }, suppliers.Select(s => s.Arrears));
            Assert.Equal(3, suppliers[0].CategoryId);
            Assert.Equal("化妆品", suppliers[0].Category);
            Assert.Equal(21, suppliers[0].Id);
            Assert.Equal("张三", suppliers[0].Contact);
            Assert.Equal("13800000000", suppliers[0].Phone);
            // Loaded suppliers are marked as existing, not new.
            Assert.False(suppliers[0].IsAdd);
        }
    }
}
