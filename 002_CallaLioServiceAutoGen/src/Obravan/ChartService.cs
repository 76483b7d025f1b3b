/*
 * Declares the contract for ten chart and report calls. The nested Client implements ISync by
 * writing each call over Thrift protocols and reading the reply. The Processor takes an ISync
 * implementation and dispatches each incoming message to it by method name.
 */
using CallaLio.Service.AutoGen.Prod;
namespace CallaLio.Service.AutoGen.Obravan {

  public partial class ChartService {
    /// <summary>
    /// Iface adds no members, so an ISync implementation covers everything it requires.
    /// </summary>
    public interface Iface : ISync {
    }

    public interface ISync {
      System.Collections.Generic.Dictionary<string, int> PayMethodDaySummary(string storeCode, int timeFilterUnit);
      System.Collections.Generic.Dictionary<string, int> EmployeeAwardDaySummary(string storeCode, int timeFilterUnit);
      CCustomerTotalSummary CustomerTotalChart(string storeCode);
      SPagingResult EmployeeAwardChart(string storeCode, SPagingParams @params);
      SPagingResult EmployeeAwardDetailsChart(string storeCode, SPagingParams @params);
      System.Collections.Generic.List<SCashIncomeModel> WalletIncomeChart(string storeCode, string begin_time, string over_time);
      SPagingResult findMembershipDetails(string storeCode, int cardKind, int payFlag, string begin_time, string over_time, SPagingParams @params);
      SPagingResult findCommodityServiceDetails(string storeCode, int cardKind, int payFlag, string begin_time, string over_time, SPagingParams @params);
      SPagingResult WalletIncomeStoreOrderChart(string storeCode, SPagingParams @params);
      /// <summary>
      /// Here the paging argument is named opt, not params, and it travels as field 5 of its
      /// argument struct.
      /// </summary>
      SPagingResult findCardReportDetails(string storeCode, int cardType, string begin_time, string over_time, SPagingParams opt);
    }
  }
}
