using CallaLio.Service.AutoGen.Prod;
namespace CallaLio.Service.AutoGen.Obravan {

  public partial class ChartService {
    public class Client : System.IDisposable, Iface, ISync {
      public Client(Thrift.Protocol.TProtocol prot) : this(prot, prot) {
      }

      public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        iprot_ = iprot;
        oprot_ = oprot;
      }

      protected Thrift.Protocol.TProtocol iprot_;
      protected Thrift.Protocol.TProtocol oprot_;
      protected int seqid_;

      public Thrift.Protocol.TProtocol InputProtocol {
        get {
          return iprot_;
        }
      }
      public Thrift.Protocol.TProtocol OutputProtocol {
        get {
          return oprot_;
        }
      }
      #region " IDisposable Support "
      private bool _IsDisposed;

      // IDisposable
      public void Dispose() {
        Dispose(true);
      }

      protected virtual void Dispose(bool disposing) {
        if (!_IsDisposed) {
          if (disposing) {
            if (iprot_ != null) {
              ((System.IDisposable)iprot_).Dispose();
            }
            if (oprot_ != null) {
              ((System.IDisposable)oprot_).Dispose();
            }
          }
        }
        _IsDisposed = true;
      }
      #endregion


      
      public System.Collections.Generic.Dictionary<string, int> PayMethodDaySummary(string storeCode, int timeFilterUnit)
      {
        send_PayMethodDaySummary(storeCode, timeFilterUnit);
        return recv_PayMethodDaySummary();

      }

      public void send_PayMethodDaySummary(string storeCode, int timeFilterUnit)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("PayMethodDaySummary", Thrift.Protocol.TMessageType.Call, seqid_));
        PayMethodDaySummary_args args = new PayMethodDaySummary_args();
        args.StoreCode = storeCode;
        args.TimeFilterUnit = timeFilterUnit;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public System.Collections.Generic.Dictionary<string, int> recv_PayMethodDaySummary()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        PayMethodDaySummary_result result = new PayMethodDaySummary_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "PayMethodDaySummary failed: unknown result");
      }

      public System.Collections.Generic.Dictionary<string, int> EmployeeAwardDaySummary(string storeCode, int timeFilterUnit)
      {
        send_EmployeeAwardDaySummary(storeCode, timeFilterUnit);
        return recv_EmployeeAwardDaySummary();

      }

      public void send_EmployeeAwardDaySummary(string storeCode, int timeFilterUnit)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("EmployeeAwardDaySummary", Thrift.Protocol.TMessageType.Call, seqid_));
        EmployeeAwardDaySummary_args args = new EmployeeAwardDaySummary_args();
        args.StoreCode = storeCode;
        args.TimeFilterUnit = timeFilterUnit;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public System.Collections.Generic.Dictionary<string, int> recv_EmployeeAwardDaySummary()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        EmployeeAwardDaySummary_result result = new EmployeeAwardDaySummary_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "EmployeeAwardDaySummary failed: unknown result");
      }

      public CCustomerTotalSummary CustomerTotalChart(string storeCode)
      {
        send_CustomerTotalChart(storeCode);
        return recv_CustomerTotalChart();

      }

      public void send_CustomerTotalChart(string storeCode)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("CustomerTotalChart", Thrift.Protocol.TMessageType.Call, seqid_));
        CustomerTotalChart_args args = new CustomerTotalChart_args();
        args.StoreCode = storeCode;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public CCustomerTotalSummary recv_CustomerTotalChart()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        CustomerTotalChart_result result = new CustomerTotalChart_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "CustomerTotalChart failed: unknown result");
      }

      public SPagingResult EmployeeAwardChart(string storeCode, SPagingParams @params)
      {
        send_EmployeeAwardChart(storeCode, @params);
        return recv_EmployeeAwardChart();

      }

      public void send_EmployeeAwardChart(string storeCode, SPagingParams @params)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("EmployeeAwardChart", Thrift.Protocol.TMessageType.Call, seqid_));
        EmployeeAwardChart_args args = new EmployeeAwardChart_args();
        args.StoreCode = storeCode;
        args.Params = @params;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public SPagingResult recv_EmployeeAwardChart()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        EmployeeAwardChart_result result = new EmployeeAwardChart_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "EmployeeAwardChart failed: unknown result");
      }

      public SPagingResult EmployeeAwardDetailsChart(string storeCode, SPagingParams @params)
      {
        send_EmployeeAwardDetailsChart(storeCode, @params);
        return recv_EmployeeAwardDetailsChart();

      }

      public void send_EmployeeAwardDetailsChart(string storeCode, SPagingParams @params)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("EmployeeAwardDetailsChart", Thrift.Protocol.TMessageType.Call, seqid_));
        EmployeeAwardDetailsChart_args args = new EmployeeAwardDetailsChart_args();
        args.StoreCode = storeCode;
        args.Params = @params;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public SPagingResult recv_EmployeeAwardDetailsChart()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        EmployeeAwardDetailsChart_result result = new EmployeeAwardDetailsChart_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "EmployeeAwardDetailsChart failed: unknown result");
      }

      public System.Collections.Generic.List<SCashIncomeModel> WalletIncomeChart(string storeCode, string begin_time, string over_time)
      {
        send_WalletIncomeChart(storeCode, begin_time, over_time);
        return recv_WalletIncomeChart();

      }

      public void send_WalletIncomeChart(string storeCode, string begin_time, string over_time)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("WalletIncomeChart", Thrift.Protocol.TMessageType.Call, seqid_));
        WalletIncomeChart_args args = new WalletIncomeChart_args();
        args.StoreCode = storeCode;
        args.Begin_time = begin_time;
        args.Over_time = over_time;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public System.Collections.Generic.List<SCashIncomeModel> recv_WalletIncomeChart()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        WalletIncomeChart_result result = new WalletIncomeChart_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "WalletIncomeChart failed: unknown result");
      }

      public SPagingResult findMembershipDetails(string storeCode, int cardKind, int payFlag, string begin_time, string over_time, SPagingParams @params)
      {
        send_findMembershipDetails(storeCode, cardKind, payFlag, begin_time, over_time, @params);
        return recv_findMembershipDetails();

      }

      public void send_findMembershipDetails(string storeCode, int cardKind, int payFlag, string begin_time, string over_time, SPagingParams @params)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("findMembershipDetails", Thrift.Protocol.TMessageType.Call, seqid_));
        findMembershipDetails_args args = new findMembershipDetails_args();
        args.StoreCode = storeCode;
        args.CardKind = cardKind;
        args.PayFlag = payFlag;
        args.Begin_time = begin_time;
        args.Over_time = over_time;
        args.Params = @params;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public SPagingResult recv_findMembershipDetails()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        findMembershipDetails_result result = new findMembershipDetails_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "findMembershipDetails failed: unknown result");
      }

      public SPagingResult findCommodityServiceDetails(string storeCode, int cardKind, int payFlag, string begin_time, string over_time, SPagingParams @params)
      {
        send_findCommodityServiceDetails(storeCode, cardKind, payFlag, begin_time, over_time, @params);
        return recv_findCommodityServiceDetails();

      }

      public void send_findCommodityServiceDetails(string storeCode, int cardKind, int payFlag, string begin_time, string over_time, SPagingParams @params)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("findCommodityServiceDetails", Thrift.Protocol.TMessageType.Call, seqid_));
        findCommodityServiceDetails_args args = new findCommodityServiceDetails_args();
        args.StoreCode = storeCode;
        args.CardKind = cardKind;
        args.PayFlag = payFlag;
        args.Begin_time = begin_time;
        args.Over_time = over_time;
        args.Params = @params;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public SPagingResult recv_findCommodityServiceDetails()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        findCommodityServiceDetails_result result = new findCommodityServiceDetails_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "findCommodityServiceDetails failed: unknown result");
      }

      public SPagingResult WalletIncomeStoreOrderChart(string storeCode, SPagingParams @params)
      {
        send_WalletIncomeStoreOrderChart(storeCode, @params);
        return recv_WalletIncomeStoreOrderChart();

      }

      public void send_WalletIncomeStoreOrderChart(string storeCode, SPagingParams @params)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("WalletIncomeStoreOrderChart", Thrift.Protocol.TMessageType.Call, seqid_));
        WalletIncomeStoreOrderChart_args args = new WalletIncomeStoreOrderChart_args();
        args.StoreCode = storeCode;
        args.Params = @params;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public SPagingResult recv_WalletIncomeStoreOrderChart()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        WalletIncomeStoreOrderChart_result result = new WalletIncomeStoreOrderChart_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "WalletIncomeStoreOrderChart failed: unknown result");
      }

      public SPagingResult findCardReportDetails(string storeCode, int cardType, string begin_time, string over_time, SPagingParams opt)
      {
        send_findCardReportDetails(storeCode, cardType, begin_time, over_time, opt);
        return recv_findCardReportDetails();

      }

      public void send_findCardReportDetails(string storeCode, int cardType, string begin_time, string over_time, SPagingParams opt)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("findCardReportDetails", Thrift.Protocol.TMessageType.Call, seqid_));
        findCardReportDetails_args args = new findCardReportDetails_args();
        args.StoreCode = storeCode;
        args.CardType = cardType;
        args.Begin_time = begin_time;
        args.Over_time = over_time;
        args.Opt = opt;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public SPagingResult recv_findCardReportDetails()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        findCardReportDetails_result result = new findCardReportDetails_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "findCardReportDetails failed: unknown result");
      }
    }
    public class Processor : Thrift.TProcessor {
      private ISync iface_;
      protected System.Collections.Generic.Dictionary<string, ProcessFunction> processMap_ = new System.Collections.Generic.Dictionary<string, ProcessFunction>();
      public Processor(ISync iface) {
        iface_ = iface;
        processMap_["PayMethodDaySummary"] = new ProcessFunction(PayMethodDaySummary_Process);
        processMap_["EmployeeAwardDaySummary"] = new ProcessFunction(EmployeeAwardDaySummary_Process);
        processMap_["CustomerTotalChart"] = new ProcessFunction(CustomerTotalChart_Process);
        processMap_["EmployeeAwardChart"] = new ProcessFunction(EmployeeAwardChart_Process);
        processMap_["EmployeeAwardDetailsChart"] = new ProcessFunction(EmployeeAwardDetailsChart_Process);
        processMap_["WalletIncomeChart"] = new ProcessFunction(WalletIncomeChart_Process);
        processMap_["findMembershipDetails"] = new ProcessFunction(findMembershipDetails_Process);
        processMap_["findCommodityServiceDetails"] = new ProcessFunction(findCommodityServiceDetails_Process);
        processMap_["WalletIncomeStoreOrderChart"] = new ProcessFunction(WalletIncomeStoreOrderChart_Process);
        processMap_["findCardReportDetails"] = new ProcessFunction(findCardReportDetails_Process);
      }

      protected delegate void ProcessFunction(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot);
      public bool Process(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        try {
          Thrift.Protocol.TMessage msg = iprot.ReadMessageBegin();
          ProcessFunction fn;
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, Thrift.Protocol.TType.Struct);
            iprot.ReadMessageEnd();
            Thrift.TApplicationException x = new Thrift.TApplicationException (Thrift.TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
            oprot.WriteMessageBegin(new Thrift.Protocol.TMessage(msg.Name, Thrift.Protocol.TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
            return true;
          }
          fn(msg.SeqID, iprot, oprot);
        }
        catch (System.IO.IOException) {
          return false;
        }
        return true;
      }

      public void PayMethodDaySummary_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        PayMethodDaySummary_args args = new PayMethodDaySummary_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        PayMethodDaySummary_result result = new PayMethodDaySummary_result();
        try {
          result.Success = iface_.PayMethodDaySummary(args.StoreCode, args.TimeFilterUnit);
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("PayMethodDaySummary", Thrift.Protocol.TMessageType.Reply, seqid)); 
          result.Write(oprot);
        } catch (Thrift.Transport.TTransportException) {
          throw;
        } catch (System.Exception ex) {
          System.Console.Error.WriteLine("Error occurred in processor:");
          System.Console.Error.WriteLine(ex.ToString());
          Thrift.TApplicationException x = new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.InternalError," Internal error.");
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("PayMethodDaySummary", Thrift.Protocol.TMessageType.Exception, seqid));
          x.Write(oprot);
        }
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void EmployeeAwardDaySummary_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        EmployeeAwardDaySummary_args args = new EmployeeAwardDaySummary_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        EmployeeAwardDaySummary_result result = new EmployeeAwardDaySummary_result();
        try {
          result.Success = iface_.EmployeeAwardDaySummary(args.StoreCode, args.TimeFilterUnit);
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("EmployeeAwardDaySummary", Thrift.Protocol.TMessageType.Reply, seqid)); 
          result.Write(oprot);
        } catch (Thrift.Transport.TTransportException) {
          throw;
        } catch (System.Exception ex) {
          System.Console.Error.WriteLine("Error occurred in processor:");
          System.Console.Error.WriteLine(ex.ToString());
          Thrift.TApplicationException x = new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.InternalError," Internal error.");
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("EmployeeAwardDaySummary", Thrift.Protocol.TMessageType.Exception, seqid));
          x.Write(oprot);
        }
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void CustomerTotalChart_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        CustomerTotalChart_args args = new CustomerTotalChart_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        CustomerTotalChart_result result = new CustomerTotalChart_result();
        try {
          result.Success = iface_.CustomerTotalChart(args.StoreCode);
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("CustomerTotalChart", Thrift.Protocol.TMessageType.Reply, seqid)); 
          result.Write(oprot);
        } catch (Thrift.Transport.TTransportException) {
          throw;
        } catch (System.Exception ex) {
          System.Console.Error.WriteLine("Error occurred in processor:");
          System.Console.Error.WriteLine(ex.ToString());
          Thrift.TApplicationException x = new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.InternalError," Internal error.");
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("CustomerTotalChart", Thrift.Protocol.TMessageType.Exception, seqid));
          x.Write(oprot);
        }
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void EmployeeAwardChart_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        EmployeeAwardChart_args args = new EmployeeAwardChart_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        EmployeeAwardChart_result result = new EmployeeAwardChart_result();
        try {
          result.Success = iface_.EmployeeAwardChart(args.StoreCode, args.Params);
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("EmployeeAwardChart", Thrift.Protocol.TMessageType.Reply, seqid)); 
          result.Write(oprot);
        } catch (Thrift.Transport.TTransportException) {
          throw;
        } catch (System.Exception ex) {
          System.Console.Error.WriteLine("Error occurred in processor:");
          System.Console.Error.WriteLine(ex.ToString());
          Thrift.TApplicationException x = new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.InternalError," Internal error.");
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("EmployeeAwardChart", Thrift.Protocol.TMessageType.Exception, seqid));
          x.Write(oprot);
        }
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void EmployeeAwardDetailsChart_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        EmployeeAwardDetailsChart_args args = new EmployeeAwardDetailsChart_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        EmployeeAwardDetailsChart_result result = new EmployeeAwardDetailsChart_result();
        try {
          result.Success = iface_.EmployeeAwardDetailsChart(args.StoreCode, args.Params);
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("EmployeeAwardDetailsChart", Thrift.Protocol.TMessageType.Reply, seqid)); 
          result.Write(oprot);
        } catch (Thrift.Transport.TTransportException) {
          throw;
        } catch (System.Exception ex) {
          System.Console.Error.WriteLine("Error occurred in processor:");
          System.Console.Error.WriteLine(ex.ToString());
          Thrift.TApplicationException x = new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.InternalError," Internal error.");
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("EmployeeAwardDetailsChart", Thrift.Protocol.TMessageType.Exception, seqid));
          x.Write(oprot);
        }
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void WalletIncomeChart_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        WalletIncomeChart_args args = new WalletIncomeChart_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        WalletIncomeChart_result result = new WalletIncomeChart_result();
        try {
          result.Success = iface_.WalletIncomeChart(args.StoreCode, args.Begin_time, args.Over_time);
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("WalletIncomeChart", Thrift.Protocol.TMessageType.Reply, seqid)); 
          result.Write(oprot);
        } catch (Thrift.Transport.TTransportException) {
          throw;
        } catch (System.Exception ex) {
          System.Console.Error.WriteLine("Error occurred in processor:");
          System.Console.Error.WriteLine(ex.ToString());
          Thrift.TApplicationException x = new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.InternalError," Internal error.");
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("WalletIncomeChart", Thrift.Protocol.TMessageType.Exception, seqid));
          x.Write(oprot);
        }
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void findMembershipDetails_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        findMembershipDetails_args args = new findMembershipDetails_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        findMembershipDetails_result result = new findMembershipDetails_result();
        try {
          result.Success = iface_.findMembershipDetails(args.StoreCode, args.CardKind, args.PayFlag, args.Begin_time, args.Over_time, args.Params);
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("findMembershipDetails", Thrift.Protocol.TMessageType.Reply, seqid)); 
          result.Write(oprot);
        } catch (Thrift.Transport.TTransportException) {
          throw;
        } catch (System.Exception ex) {
          System.Console.Error.WriteLine("Error occurred in processor:");
          System.Console.Error.WriteLine(ex.ToString());
          Thrift.TApplicationException x = new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.InternalError," Internal error.");
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("findMembershipDetails", Thrift.Protocol.TMessageType.Exception, seqid));
          x.Write(oprot);
        }
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void findCommodityServiceDetails_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        findCommodityServiceDetails_args args = new findCommodityServiceDetails_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        findCommodityServiceDetails_result result = new findCommodityServiceDetails_result();
        try {
          result.Success = iface_.findCommodityServiceDetails(args.StoreCode, args.CardKind, args.PayFlag, args.Begin_time, args.Over_time, args.Params);
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("findCommodityServiceDetails", Thrift.Protocol.TMessageType.Reply, seqid)); 
          result.Write(oprot);
        } catch (Thrift.Transport.TTransportException) {
          throw;
        } catch (System.Exception ex) {
          System.Console.Error.WriteLine("Error occurred in processor:");
          System.Console.Error.WriteLine(ex.ToString());
          Thrift.TApplicationException x = new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.InternalError," Internal error.");
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("findCommodityServiceDetails", Thrift.Protocol.TMessageType.Exception, seqid));
          x.Write(oprot);
        }
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void WalletIncomeStoreOrderChart_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        WalletIncomeStoreOrderChart_args args = new WalletIncomeStoreOrderChart_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        WalletIncomeStoreOrderChart_result result = new WalletIncomeStoreOrderChart_result();
        try {
          result.Success = iface_.WalletIncomeStoreOrderChart(args.StoreCode, args.Params);
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("WalletIncomeStoreOrderChart", Thrift.Protocol.TMessageType.Reply, seqid)); 
          result.Write(oprot);
        } catch (Thrift.Transport.TTransportException) {
          throw;
        } catch (System.Exception ex) {
          System.Console.Error.WriteLine("Error occurred in processor:");
          System.Console.Error.WriteLine(ex.ToString());
          Thrift.TApplicationException x = new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.InternalError," Internal error.");
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("WalletIncomeStoreOrderChart", Thrift.Protocol.TMessageType.Exception, seqid));
          x.Write(oprot);
        }
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void findCardReportDetails_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        findCardReportDetails_args args = new findCardReportDetails_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        findCardReportDetails_result result = new findCardReportDetails_result();
        try {
          result.Success = iface_.findCardReportDetails(args.StoreCode, args.CardType, args.Begin_time, args.Over_time, args.Opt);
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("findCardReportDetails", Thrift.Protocol.TMessageType.Reply, seqid)); 
          result.Write(oprot);
        } catch (Thrift.Transport.TTransportException) {
          throw;
        } catch (System.Exception ex) {
          System.Console.Error.WriteLine("Error occurred in processor:");
          System.Console.Error.WriteLine(ex.ToString());
          Thrift.TApplicationException x = new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.InternalError," Internal error.");
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("findCardReportDetails", Thrift.Protocol.TMessageType.Exception, seqid));
          x.Write(oprot);
        }
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }
    }


    #if !SILVERLIGHT
    [System.Serializable]
    #endif
    public partial class PayMethodDaySummary_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private string _storeCode;
      private int _timeFilterUnit;

      public int TimeFilterUnit
      {
        get { return _timeFilterUnit; }
        set
        {
          __isset.timeFilterUnit = true;
          this._timeFilterUnit = value;
        }
      }

      public string StoreCode
      {
        get { return _storeCode; }
        set
        {
          __isset.storeCode = true;
          this._storeCode = value;
        }
      }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TField field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 1:
                if (field.Type == Thrift.Protocol.TType.String) {
                  StoreCode = iprot.ReadString();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 2:
                if (field.Type == Thrift.Protocol.TType.I32) {
                  TimeFilterUnit = iprot.ReadI32();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              default: 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally
        {
          iprot.DecrementRecursionDepth();
        }
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PayMethodDaySummary_args");
          oprot.WriteStructBegin(struc);
          Thrift.Protocol.TField field = new Thrift.Protocol.TField();
          if (StoreCode != null && __isset.storeCode) {
            field.Name = "storeCode";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(StoreCode);
            oprot.WriteFieldEnd();
          }
          if (__isset.timeFilterUnit) {
            field.Name = "timeFilterUnit";
            field.Type = Thrift.Protocol.TType.I32;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(TimeFilterUnit);
            oprot.WriteFieldEnd();
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("PayMethodDaySummary_args(");
        bool __first = true;
        if (StoreCode != null && __isset.storeCode) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("StoreCode: ");
          __sb.Append(StoreCode);
        }
        if (__isset.timeFilterUnit) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("TimeFilterUnit: ");
          __sb.Append(TimeFilterUnit);
        }
        __sb.Append(")");
        return __sb.ToString();
      }

      public Isset __isset;
      #if !SILVERLIGHT
      [System.Serializable]
      #endif
      public struct Isset {
        public bool storeCode;
        public bool timeFilterUnit;
      }
    }


    #if !SILVERLIGHT
    [System.Serializable]
    #endif
    public partial class PayMethodDaySummary_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private System.Collections.Generic.Dictionary<string, int> _success;

      public System.Collections.Generic.Dictionary<string, int> Success
      {
        get { return _success; }
        set
        {
          __isset.success = true;
          this._success = value;
        }
      }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TField field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 0:
                if (field.Type == Thrift.Protocol.TType.Map) {
                  {
                    Success = new System.Collections.Generic.Dictionary<string, int>();
                    Thrift.Protocol.TMap _map0 = iprot.ReadMapBegin();
                    for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
                    {
                      string _key2;
                      int _val3;
                      _key2 = iprot.ReadString();
                      _val3 = iprot.ReadI32();
                      Success[_key2] = _val3;
                    }
                    iprot.ReadMapEnd();
                  }
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              default: 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally
        {
          iprot.DecrementRecursionDepth();
        }
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PayMethodDaySummary_result");
          oprot.WriteStructBegin(struc);
          Thrift.Protocol.TField field = new Thrift.Protocol.TField();

          if (this.__isset.success) {
            if (Success != null) {
              field.Name = "Success";
              field.Type = Thrift.Protocol.TType.Map;
              field.ID = 0;
              oprot.WriteFieldBegin(field);
              {
                oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.String, Thrift.Protocol.TType.I32, Success.Count));
                foreach (string _iter4 in Success.Keys)
                {
                  oprot.WriteString(_iter4);
                  oprot.WriteI32(Success[_iter4]);
                }
                oprot.WriteMapEnd();
              }
              oprot.WriteFieldEnd();
            }
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("PayMethodDaySummary_result(");
        bool __first = true;
        if (Success != null && __isset.success) {
          if(!__first) { __sb.Append(", ");}
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success);
        }
        __sb.Append(")");
        return __sb.ToString();
      }

      public Isset __isset;
      #if !SILVERLIGHT
      [System.Serializable]
      #endif
      public struct Isset {
        public bool success;
      }
    }


    #if !SILVERLIGHT
    [System.Serializable]
    #endif
    public partial class EmployeeAwardDaySummary_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private string _storeCode;
      private int _timeFilterUnit;

      public int TimeFilterUnit
      {
        get { return _timeFilterUnit; }
        set
        {
          __isset.timeFilterUnit = true;
          this._timeFilterUnit = value;
        }
      }

      public string StoreCode
      {
        get { return _storeCode; }
        set
        {
          __isset.storeCode = true;
          this._storeCode = value;
        }
      }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TField field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 1:
                if (field.Type == Thrift.Protocol.TType.String) {
                  StoreCode = iprot.ReadString();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 2:
                if (field.Type == Thrift.Protocol.TType.I32) {
                  TimeFilterUnit = iprot.ReadI32();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              default: 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally
        {
          iprot.DecrementRecursionDepth();
        }
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("EmployeeAwardDaySummary_args");
          oprot.WriteStructBegin(struc);
          Thrift.Protocol.TField field = new Thrift.Protocol.TField();
          if (StoreCode != null && __isset.storeCode) {
            field.Name = "storeCode";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(StoreCode);
            oprot.WriteFieldEnd();
          }
          if (__isset.timeFilterUnit) {
            field.Name = "timeFilterUnit";
            field.Type = Thrift.Protocol.TType.I32;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(TimeFilterUnit);
            oprot.WriteFieldEnd();
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("EmployeeAwardDaySummary_args(");
        bool __first = true;
        if (StoreCode != null && __isset.storeCode) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("StoreCode: ");
          __sb.Append(StoreCode);
        }
        if (__isset.timeFilterUnit) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("TimeFilterUnit: ");
          __sb.Append(TimeFilterUnit);
        }
        __sb.Append(")");
        return __sb.ToString();
      }

      public Isset __isset;
      #if !SILVERLIGHT
      [System.Serializable]
      #endif
      public struct Isset {
        public bool storeCode;
        public bool timeFilterUnit;
      }
    }


    #if !SILVERLIGHT
    [System.Serializable]
    #endif
    public partial class EmployeeAwardDaySummary_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private System.Collections.Generic.Dictionary<string, int> _success;

      public System.Collections.Generic.Dictionary<string, int> Success
      {
        get { return _success; }
        set
        {
          __isset.success = true;
          this._success = value;
        }
      }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TField field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 0:
                if (field.Type == Thrift.Protocol.TType.Map) {
                  {
                    Success = new System.Collections.Generic.Dictionary<string, int>();
                    Thrift.Protocol.TMap _map5 = iprot.ReadMapBegin();
                    for( int _i6 = 0; _i6 < _map5.Count; ++_i6)
                    {
                      string _key7;
                      int _val8;
                      _key7 = iprot.ReadString();
                      _val8 = iprot.ReadI32();
                      Success[_key7] = _val8;
                    }
                    iprot.ReadMapEnd();
                  }
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              default: 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally
        {
          iprot.DecrementRecursionDepth();
        }
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("EmployeeAwardDaySummary_result");
          oprot.WriteStructBegin(struc);
          Thrift.Protocol.TField field = new Thrift.Protocol.TField();

          if (this.__isset.success) {
            if (Success != null) {
              field.Name = "Success";
              field.Type = Thrift.Protocol.TType.Map;
              field.ID = 0;
              oprot.WriteFieldBegin(field);
              {
                oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.String, Thrift.Protocol.TType.I32, Success.Count));
                foreach (string _iter9 in Success.Keys)
                {
                  oprot.WriteString(_iter9);
                  oprot.WriteI32(Success[_iter9]);
                }
                oprot.WriteMapEnd();
              }
              oprot.WriteFieldEnd();
            }
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("EmployeeAwardDaySummary_result(");
        bool __first = true;
        if (Success != null && __isset.success) {
          if(!__first) { __sb.Append(", ");}
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success);
        }
        __sb.Append(")");
        return __sb.ToString();
      }

      public Isset __isset;
      #if !SILVERLIGHT
      [System.Serializable]
      #endif
      public struct Isset {
        public bool success;
      }
    }


    #if !SILVERLIGHT
    [System.Serializable]
    #endif
    public partial class CustomerTotalChart_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private string _storeCode;

      public string StoreCode
      {
        get { return _storeCode; }
        set
        {
          __isset.storeCode = true;
          this._storeCode = value;
        }
      }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TField field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 1:
                if (field.Type == Thrift.Protocol.TType.String) {
                  StoreCode = iprot.ReadString();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              default: 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally
        {
          iprot.DecrementRecursionDepth();
        }
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CustomerTotalChart_args");
          oprot.WriteStructBegin(struc);
          Thrift.Protocol.TField field = new Thrift.Protocol.TField();
          if (StoreCode != null && __isset.storeCode) {
            field.Name = "storeCode";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(StoreCode);
            oprot.WriteFieldEnd();
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("CustomerTotalChart_args(");
        bool __first = true;
        if (StoreCode != null && __isset.storeCode) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("StoreCode: ");
          __sb.Append(StoreCode);
        }
        __sb.Append(")");
        return __sb.ToString();
      }

      public Isset __isset;
      #if !SILVERLIGHT
      [System.Serializable]
      #endif
      public struct Isset {
        public bool storeCode;
      }
    }


    #if !SILVERLIGHT
    [System.Serializable]
    #endif
    public partial class CustomerTotalChart_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private CCustomerTotalSummary _success;

      public CCustomerTotalSummary Success
      {
        get { return _success; }
        set
        {
          __isset.success = true;
          this._success = value;
        }
      }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TField field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 0:
                if (field.Type == Thrift.Protocol.TType.Struct) {
                  Success = new CCustomerTotalSummary();
                  Success.Read(iprot);
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              default: 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally
        {
          iprot.DecrementRecursionDepth();
        }
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CustomerTotalChart_result");
          oprot.WriteStructBegin(struc);
          Thrift.Protocol.TField field = new Thrift.Protocol.TField();

          if (this.__isset.success) {
            if (Success != null) {
              field.Name = "Success";
              field.Type = Thrift.Protocol.TType.Struct;
              field.ID = 0;
              oprot.WriteFieldBegin(field);
              Success.Write(oprot);
              oprot.WriteFieldEnd();
            }
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("CustomerTotalChart_result(");
        bool __first = true;
        if (Success != null && __isset.success) {
          if(!__first) { __sb.Append(", ");}
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success== null ? "<null>" : Success.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

      public Isset __isset;
      #if !SILVERLIGHT
      [System.Serializable]
      #endif
      public struct Isset {
        public bool success;
      }
    }


    #if !SILVERLIGHT
    [System.Serializable]
    #endif
    public partial class EmployeeAwardChart_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private string _storeCode;
      private SPagingParams _params;

      public string StoreCode
      {
        get { return _storeCode; }
        set
        {
          __isset.storeCode = true;
          this._storeCode = value;
        }
      }

      public SPagingParams Params
      {
        get { return _params; }
        set
        {
          __isset.@params = true;
          this._params = value;
        }
      }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TField field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 1:
                if (field.Type == Thrift.Protocol.TType.String) {
                  StoreCode = iprot.ReadString();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 2:
                if (field.Type == Thrift.Protocol.TType.Struct) {
                  Params = new SPagingParams();
                  Params.Read(iprot);
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              default: 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally
        {
          iprot.DecrementRecursionDepth();
        }
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("EmployeeAwardChart_args");
          oprot.WriteStructBegin(struc);
          Thrift.Protocol.TField field = new Thrift.Protocol.TField();
          if (StoreCode != null && __isset.storeCode) {
            field.Name = "storeCode";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(StoreCode);
            oprot.WriteFieldEnd();
          }
          if (Params != null && __isset.@params) {
            field.Name = "params";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            Params.Write(oprot);
            oprot.WriteFieldEnd();
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("EmployeeAwardChart_args(");
        bool __first = true;
        if (StoreCode != null && __isset.storeCode) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("StoreCode: ");
          __sb.Append(StoreCode);
        }
        if (Params != null && __isset.@params) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Params: ");
          __sb.Append(Params== null ? "<null>" : Params.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

      public Isset __isset;
      #if !SILVERLIGHT
      [System.Serializable]
      #endif
      public struct Isset {
        public bool storeCode;
        public bool @params;
      }
    }


    #if !SILVERLIGHT
    [System.Serializable]
    #endif
    public partial class EmployeeAwardChart_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private SPagingResult _success;

      public SPagingResult Success
      {
        get { return _success; }
        set
        {
          __isset.success = true;
          this._success = value;
        }
      }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TField field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 0:
                if (field.Type == Thrift.Protocol.TType.Struct) {
                  Success = new SPagingResult();
                  Success.Read(iprot);
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              default: 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally
        {
          iprot.DecrementRecursionDepth();
        }
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("EmployeeAwardChart_result");
          oprot.WriteStructBegin(struc);
          Thrift.Protocol.TField field = new Thrift.Protocol.TField();

          if (this.__isset.success) {
            if (Success != null) {
              field.Name = "Success";
              field.Type = Thrift.Protocol.TType.Struct;
              field.ID = 0;
              oprot.WriteFieldBegin(field);
              Success.Write(oprot);
              oprot.WriteFieldEnd();
            }
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("EmployeeAwardChart_result(");
        bool __first = true;
        if (Success != null && __isset.success) {
          if(!__first) { __sb.Append(", ");}
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success== null ? "<null>" : Success.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

      public Isset __isset;
      #if !SILVERLIGHT
      [System.Serializable]
      #endif
      public struct Isset {
        public bool success;
      }
    }


    #if !SILVERLIGHT
    [System.Serializable]
    #endif
    public partial class EmployeeAwardDetailsChart_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private string _storeCode;
      private SPagingParams _params;

      public string StoreCode
      {
        get { return _storeCode; }
        set
        {
          __isset.storeCode = true;
          this._storeCode = value;
        }
      }

      public SPagingParams Params
      {
        get { return _params; }
        set
        {
          __isset.@params = true;
          this._params = value;
        }
      }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TField field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 1:
                if (field.Type == Thrift.Protocol.TType.String) {
                  StoreCode = iprot.ReadString();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 2:
                if (field.Type == Thrift.Protocol.TType.Struct) {
                  Params = new SPagingParams();
                  Params.Read(iprot);
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              default: 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally
        {
          iprot.DecrementRecursionDepth();
        }
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("EmployeeAwardDetailsChart_args");
          oprot.WriteStructBegin(struc);
          Thrift.Protocol.TField field = new Thrift.Protocol.TField();
          if (StoreCode != null && __isset.storeCode) {
            field.Name = "storeCode";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(StoreCode);
            oprot.WriteFieldEnd();
          }
          if (Params != null && __isset.@params) {
            field.Name = "params";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            Params.Write(oprot);
            oprot.WriteFieldEnd();
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("EmployeeAwardDetailsChart_args(");
        bool __first = true;
        if (StoreCode != null && __isset.storeCode) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("StoreCode: ");
          __sb.Append(StoreCode);
        }
        if (Params != null && __isset.@params) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Params: ");
          __sb.Append(Params== null ? "<null>" : Params.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

      public Isset __isset;
      #if !SILVERLIGHT
      [System.Serializable]
      #endif
      public struct Isset {
        public bool storeCode;
        public bool @params;
      }
    }


    #if !SILVERLIGHT
    [System.Serializable]
    #endif
    public partial class EmployeeAwardDetailsChart_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private SPagingResult _success;

      public SPagingResult Success
      {
        get { return _success; }
        set
        {
          __isset.success = true;
          this._success = value;
        }
      }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TField field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 0:
                if (field.Type == Thrift.Protocol.TType.Struct) {
                  Success = new SPagingResult();
                  Success.Read(iprot);
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              default: 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally
        {
          iprot.DecrementRecursionDepth();
        }
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("EmployeeAwardDetailsChart_result");
          oprot.WriteStructBegin(struc);
          Thrift.Protocol.TField field = new Thrift.Protocol.TField();

          if (this.__isset.success) {
            if (Success != null) {
              field.Name = "Success";
              field.Type = Thrift.Protocol.TType.Struct;
              field.ID = 0;
              oprot.WriteFieldBegin(field);
              Success.Write(oprot);
              oprot.WriteFieldEnd();
            }
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("EmployeeAwardDetailsChart_result(");
        bool __first = true;
        if (Success != null && __isset.success) {
          if(!__first) { __sb.Append(", ");}
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success== null ? "<null>" : Success.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

      public Isset __isset;
      #if !SILVERLIGHT
      [System.Serializable]
      #endif
      public struct Isset {
        public bool success;
      }
    }


    #if !SILVERLIGHT
    [System.Serializable]
    #endif
    public partial class WalletIncomeChart_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private string _storeCode;
      private string _begin_time;
      private string _over_time;

      public string StoreCode
      {
        get { return _storeCode; }
        set
        {
          __isset.storeCode = true;
          this._storeCode = value;
        }
      }

      public string Begin_time
      {
        get { return _begin_time; }
        set
        {
          __isset.begin_time = true;
          this._begin_time = value;
        }
      }

      public string Over_time
      {
        get { return _over_time; }
        set
        {
          __isset.over_time = true;
          this._over_time = value;
        }
      }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TField field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 1:
                if (field.Type == Thrift.Protocol.TType.String) {
                  StoreCode = iprot.ReadString();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 2:
                if (field.Type == Thrift.Protocol.TType.String) {
                  Begin_time = iprot.ReadString();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 3:
                if (field.Type == Thrift.Protocol.TType.String) {
                  Over_time = iprot.ReadString();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              default: 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally
        {
          iprot.DecrementRecursionDepth();
        }
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("WalletIncomeChart_args");
          oprot.WriteStructBegin(struc);
          Thrift.Protocol.TField field = new Thrift.Protocol.TField();
          if (StoreCode != null && __isset.storeCode) {
            field.Name = "storeCode";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(StoreCode);
            oprot.WriteFieldEnd();
          }
          if (Begin_time != null && __isset.begin_time) {
            field.Name = "begin_time";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(Begin_time);
            oprot.WriteFieldEnd();
          }
          if (Over_time != null && __isset.over_time) {
            field.Name = "over_time";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(Over_time);
            oprot.WriteFieldEnd();
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("WalletIncomeChart_args(");
        bool __first = true;
        if (StoreCode != null && __isset.storeCode) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("StoreCode: ");
          __sb.Append(StoreCode);
        }
        if (Begin_time != null && __isset.begin_time) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Begin_time: ");
          __sb.Append(Begin_time);
        }
        if (Over_time != null && __isset.over_time) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Over_time: ");
          __sb.Append(Over_time);
        }
        __sb.Append(")");
        return __sb.ToString();
      }

      public Isset __isset;
      #if !SILVERLIGHT
      [System.Serializable]
      #endif
      public struct Isset {
        public bool storeCode;
        public bool begin_time;
        public bool over_time;
      }
    }


    #if !SILVERLIGHT
    [System.Serializable]
    #endif
    public partial class WalletIncomeChart_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private System.Collections.Generic.List<SCashIncomeModel> _success;

      public System.Collections.Generic.List<SCashIncomeModel> Success
      {
        get { return _success; }
        set
        {
          __isset.success = true;
          this._success = value;
        }
      }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TField field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 0:
                if (field.Type == Thrift.Protocol.TType.List) {
                  {
                    Success = new System.Collections.Generic.List<SCashIncomeModel>();
                    Thrift.Protocol.TList _list10 = iprot.ReadListBegin();
                    for( int _i11 = 0; _i11 < _list10.Count; ++_i11)
                    {
                      SCashIncomeModel _elem12;
                      _elem12 = new SCashIncomeModel();
                      _elem12.Read(iprot);
                      Success.Add(_elem12);
                    }
                    iprot.ReadListEnd();
                  }
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              default: 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally
        {
          iprot.DecrementRecursionDepth();
        }
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("WalletIncomeChart_result");
          oprot.WriteStructBegin(struc);
          Thrift.Protocol.TField field = new Thrift.Protocol.TField();

          if (this.__isset.success) {
            if (Success != null) {
              field.Name = "Success";
              field.Type = Thrift.Protocol.TType.List;
              field.ID = 0;
              oprot.WriteFieldBegin(field);
              {
                oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Success.Count));
                foreach (SCashIncomeModel _iter13 in Success)
                {
                  _iter13.Write(oprot);
                }
                oprot.WriteListEnd();
              }
              oprot.WriteFieldEnd();
            }
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("WalletIncomeChart_result(");
        bool __first = true;
        if (Success != null && __isset.success) {
          if(!__first) { __sb.Append(", ");}
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success);
        }
        __sb.Append(")");
        return __sb.ToString();
      }

      public Isset __isset;
      #if !SILVERLIGHT
      [System.Serializable]
      #endif
      public struct Isset {
        public bool success;
      }
    }


    #if !SILVERLIGHT
    [System.Serializable]
    #endif
    public partial class findMembershipDetails_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private string _storeCode;
      private int _cardKind;
      private int _payFlag;
      private string _begin_time;
      private string _over_time;
      private SPagingParams _params;

      public string StoreCode
      {
        get { return _storeCode; }
        set
        {
          __isset.storeCode = true;
          this._storeCode = value;
        }
      }

      public int CardKind
      {
        get { return _cardKind; }
        set
        {
          __isset.cardKind = true;
          this._cardKind = value;
        }
      }

      public int PayFlag
      {
        get { return _payFlag; }
        set
        {
          __isset.payFlag = true;
          this._payFlag = value;
        }
      }

      public string Begin_time
      {
        get { return _begin_time; }
        set
        {
          __isset.begin_time = true;
          this._begin_time = value;
        }
      }

      public string Over_time
      {
        get { return _over_time; }
        set
        {
          __isset.over_time = true;
          this._over_time = value;
        }
      }

      public SPagingParams Params
      {
        get { return _params; }
        set
        {
          __isset.@params = true;
          this._params = value;
        }
      }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TField field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 1:
                if (field.Type == Thrift.Protocol.TType.String) {
                  StoreCode = iprot.ReadString();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 2:
                if (field.Type == Thrift.Protocol.TType.I32) {
                  CardKind = iprot.ReadI32();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 3:
                if (field.Type == Thrift.Protocol.TType.I32) {
                  PayFlag = iprot.ReadI32();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 4:
                if (field.Type == Thrift.Protocol.TType.String) {
                  Begin_time = iprot.ReadString();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 5:
                if (field.Type == Thrift.Protocol.TType.String) {
                  Over_time = iprot.ReadString();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 6:
                if (field.Type == Thrift.Protocol.TType.Struct) {
                  Params = new SPagingParams();
                  Params.Read(iprot);
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              default: 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally
        {
          iprot.DecrementRecursionDepth();
        }
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("findMembershipDetails_args");
          oprot.WriteStructBegin(struc);
          Thrift.Protocol.TField field = new Thrift.Protocol.TField();
          if (StoreCode != null && __isset.storeCode) {
            field.Name = "storeCode";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(StoreCode);
            oprot.WriteFieldEnd();
          }
          if (__isset.cardKind) {
            field.Name = "cardKind";
            field.Type = Thrift.Protocol.TType.I32;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(CardKind);
            oprot.WriteFieldEnd();
          }
          if (__isset.payFlag) {
            field.Name = "payFlag";
            field.Type = Thrift.Protocol.TType.I32;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(PayFlag);
            oprot.WriteFieldEnd();
          }
          if (Begin_time != null && __isset.begin_time) {
            field.Name = "begin_time";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(Begin_time);
            oprot.WriteFieldEnd();
          }
          if (Over_time != null && __isset.over_time) {
            field.Name = "over_time";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(Over_time);
            oprot.WriteFieldEnd();
          }
          if (Params != null && __isset.@params) {
            field.Name = "params";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 6;
            oprot.WriteFieldBegin(field);
            Params.Write(oprot);
            oprot.WriteFieldEnd();
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("findMembershipDetails_args(");
        bool __first = true;
        if (StoreCode != null && __isset.storeCode) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("StoreCode: ");
          __sb.Append(StoreCode);
        }
        if (__isset.cardKind) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("CardKind: ");
          __sb.Append(CardKind);
        }
        if (__isset.payFlag) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("PayFlag: ");
          __sb.Append(PayFlag);
        }
        if (Begin_time != null && __isset.begin_time) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Begin_time: ");
          __sb.Append(Begin_time);
        }
        if (Over_time != null && __isset.over_time) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Over_time: ");
          __sb.Append(Over_time);
        }
        if (Params != null && __isset.@params) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Params: ");
          __sb.Append(Params== null ? "<null>" : Params.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

      public Isset __isset;
      #if !SILVERLIGHT
      [System.Serializable]
      #endif
      public struct Isset {
        public bool storeCode;
        public bool cardKind;
        public bool payFlag;
        public bool begin_time;
        public bool over_time;
        public bool @params;
      }
    }


    #if !SILVERLIGHT
    [System.Serializable]
    #endif
    public partial class findMembershipDetails_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private SPagingResult _success;

      public SPagingResult Success
      {
        get { return _success; }
        set
        {
          __isset.success = true;
          this._success = value;
        }
      }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TField field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 0:
                if (field.Type == Thrift.Protocol.TType.Struct) {
                  Success = new SPagingResult();
                  Success.Read(iprot);
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              default: 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally
        {
          iprot.DecrementRecursionDepth();
        }
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("findMembershipDetails_result");
          oprot.WriteStructBegin(struc);
          Thrift.Protocol.TField field = new Thrift.Protocol.TField();

          if (this.__isset.success) {
            if (Success != null) {
              field.Name = "Success";
              field.Type = Thrift.Protocol.TType.Struct;
              field.ID = 0;
              oprot.WriteFieldBegin(field);
              Success.Write(oprot);
              oprot.WriteFieldEnd();
            }
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("findMembershipDetails_result(");
        bool __first = true;
        if (Success != null && __isset.success) {
          if(!__first) { __sb.Append(", ");}
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success== null ? "<null>" : Success.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

      public Isset __isset;
      #if !SILVERLIGHT
      [System.Serializable]
      #endif
      public struct Isset {
        public bool success;
      }
    }


    #if !SILVERLIGHT
    [System.Serializable]
    #endif
    public partial class findCommodityServiceDetails_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private string _storeCode;
      private int _cardKind;
      private int _payFlag;
      private string _begin_time;
      private string _over_time;
      private SPagingParams _params;

      public string StoreCode
      {
        get { return _storeCode; }
        set
        {
          __isset.storeCode = true;
          this._storeCode = value;
        }
      }

      public int CardKind
      {
        get { return _cardKind; }
        set
        {
          __isset.cardKind = true;
          this._cardKind = value;
        }
      }

      public int PayFlag
      {
        get { return _payFlag; }
        set
        {
          __isset.payFlag = true;
          this._payFlag = value;
        }
      }

      public string Begin_time
      {
        get { return _begin_time; }
        set
        {
          __isset.begin_time = true;
          this._begin_time = value;
        }
      }

      public string Over_time
      {
        get { return _over_time; }
        set
        {
          __isset.over_time = true;
          this._over_time = value;
        }
      }

      public SPagingParams Params
      {
        get { return _params; }
        set
        {
          __isset.@params = true;
          this._params = value;
        }
      }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TField field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 1:
                if (field.Type == Thrift.Protocol.TType.String) {
                  StoreCode = iprot.ReadString();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 2:
                if (field.Type == Thrift.Protocol.TType.I32) {
                  CardKind = iprot.ReadI32();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 3:
                if (field.Type == Thrift.Protocol.TType.I32) {
                  PayFlag = iprot.ReadI32();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 4:
                if (field.Type == Thrift.Protocol.TType.String) {
                  Begin_time = iprot.ReadString();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 5:
                if (field.Type == Thrift.Protocol.TType.String) {
                  Over_time = iprot.ReadString();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 6:
                if (field.Type == Thrift.Protocol.TType.Struct) {
                  Params = new SPagingParams();
                  Params.Read(iprot);
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              default: 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally
        {
          iprot.DecrementRecursionDepth();
        }
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("findCommodityServiceDetails_args");
          oprot.WriteStructBegin(struc);
          Thrift.Protocol.TField field = new Thrift.Protocol.TField();
          if (StoreCode != null && __isset.storeCode) {
            field.Name = "storeCode";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(StoreCode);
            oprot.WriteFieldEnd();
          }
          if (__isset.cardKind) {
            field.Name = "cardKind";
            field.Type = Thrift.Protocol.TType.I32;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(CardKind);
            oprot.WriteFieldEnd();
          }
          if (__isset.payFlag) {
            field.Name = "payFlag";
            field.Type = Thrift.Protocol.TType.I32;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(PayFlag);
            oprot.WriteFieldEnd();
          }
          if (Begin_time != null && __isset.begin_time) {
            field.Name = "begin_time";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(Begin_time);
            oprot.WriteFieldEnd();
          }
          if (Over_time != null && __isset.over_time) {
            field.Name = "over_time";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(Over_time);
            oprot.WriteFieldEnd();
          }
          if (Params != null && __isset.@params) {
            field.Name = "params";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 6;
            oprot.WriteFieldBegin(field);
            Params.Write(oprot);
            oprot.WriteFieldEnd();
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("findCommodityServiceDetails_args(");
        bool __first = true;
        if (StoreCode != null && __isset.storeCode) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("StoreCode: ");
          __sb.Append(StoreCode);
        }
        if (__isset.cardKind) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("CardKind: ");
          __sb.Append(CardKind);
        }
        if (__isset.payFlag) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("PayFlag: ");
          __sb.Append(PayFlag);
        }
        if (Begin_time != null && __isset.begin_time) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Begin_time: ");
          __sb.Append(Begin_time);
        }
        if (Over_time != null && __isset.over_time) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Over_time: ");
          __sb.Append(Over_time);
        }
        if (Params != null && __isset.@params) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Params: ");
          __sb.Append(Params== null ? "<null>" : Params.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

      public Isset __isset;
      #if !SILVERLIGHT
      [System.Serializable]
      #endif
      public struct Isset {
        public bool storeCode;
        public bool cardKind;
        public bool payFlag;
        public bool begin_time;
        public bool over_time;
        public bool @params;
      }
    }


    #if !SILVERLIGHT
    [System.Serializable]
    #endif
    public partial class findCommodityServiceDetails_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private SPagingResult _success;

      public SPagingResult Success
      {
        get { return _success; }
        set
        {
          __isset.success = true;
          this._success = value;
        }
      }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TField field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 0:
                if (field.Type == Thrift.Protocol.TType.Struct) {
                  Success = new SPagingResult();
                  Success.Read(iprot);
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              default: 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally
        {
          iprot.DecrementRecursionDepth();
        }
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("findCommodityServiceDetails_result");
          oprot.WriteStructBegin(struc);
          Thrift.Protocol.TField field = new Thrift.Protocol.TField();

          if (this.__isset.success) {
            if (Success != null) {
              field.Name = "Success";
              field.Type = Thrift.Protocol.TType.Struct;
              field.ID = 0;
              oprot.WriteFieldBegin(field);
              Success.Write(oprot);
              oprot.WriteFieldEnd();
            }
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("findCommodityServiceDetails_result(");
        bool __first = true;
        if (Success != null && __isset.success) {
          if(!__first) { __sb.Append(", ");}
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success== null ? "<null>" : Success.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

      public Isset __isset;
      #if !SILVERLIGHT
      [System.Serializable]
      #endif
      public struct Isset {
        public bool success;
      }
    }


    #if !SILVERLIGHT
    [System.Serializable]
    #endif
    public partial class WalletIncomeStoreOrderChart_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private string _storeCode;
      private SPagingParams _params;

      public string StoreCode
      {
        get { return _storeCode; }
        set
        {
          __isset.storeCode = true;
          this._storeCode = value;
        }
      }

      public SPagingParams Params
      {
        get { return _params; }
        set
        {
          __isset.@params = true;
          this._params = value;
        }
      }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TField field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 1:
                if (field.Type == Thrift.Protocol.TType.String) {
                  StoreCode = iprot.ReadString();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 2:
                if (field.Type == Thrift.Protocol.TType.Struct) {
                  Params = new SPagingParams();
                  Params.Read(iprot);
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              default: 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally
        {
          iprot.DecrementRecursionDepth();
        }
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("WalletIncomeStoreOrderChart_args");
          oprot.WriteStructBegin(struc);
          Thrift.Protocol.TField field = new Thrift.Protocol.TField();
          if (StoreCode != null && __isset.storeCode) {
            field.Name = "storeCode";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(StoreCode);
            oprot.WriteFieldEnd();
          }
          if (Params != null && __isset.@params) {
            field.Name = "params";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            Params.Write(oprot);
            oprot.WriteFieldEnd();
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("WalletIncomeStoreOrderChart_args(");
        bool __first = true;
        if (StoreCode != null && __isset.storeCode) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("StoreCode: ");
          __sb.Append(StoreCode);
        }
        if (Params != null && __isset.@params) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Params: ");
          __sb.Append(Params== null ? "<null>" : Params.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

      public Isset __isset;
      #if !SILVERLIGHT
      [System.Serializable]
      #endif
      public struct Isset {
        public bool storeCode;
        public bool @params;
      }
    }


    #if !SILVERLIGHT
    [System.Serializable]
    #endif
    public partial class WalletIncomeStoreOrderChart_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private SPagingResult _success;

      public SPagingResult Success
      {
        get { return _success; }
        set
        {
          __isset.success = true;
          this._success = value;
        }
      }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TField field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 0:
                if (field.Type == Thrift.Protocol.TType.Struct) {
                  Success = new SPagingResult();
                  Success.Read(iprot);
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              default: 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally
        {
          iprot.DecrementRecursionDepth();
        }
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("WalletIncomeStoreOrderChart_result");
          oprot.WriteStructBegin(struc);
          Thrift.Protocol.TField field = new Thrift.Protocol.TField();

          if (this.__isset.success) {
            if (Success != null) {
              field.Name = "Success";
              field.Type = Thrift.Protocol.TType.Struct;
              field.ID = 0;
              oprot.WriteFieldBegin(field);
              Success.Write(oprot);
              oprot.WriteFieldEnd();
            }
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("WalletIncomeStoreOrderChart_result(");
        bool __first = true;
        if (Success != null && __isset.success) {
          if(!__first) { __sb.Append(", ");}
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success== null ? "<null>" : Success.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

      public Isset __isset;
      #if !SILVERLIGHT
      [System.Serializable]
      #endif
      public struct Isset {
        public bool success;
      }
    }


    #if !SILVERLIGHT
    [System.Serializable]
    #endif
    public partial class findCardReportDetails_args : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private string _storeCode;
      private int _cardType;
      private string _begin_time;
      private string _over_time;
      private SPagingParams _opt;

      public string StoreCode
      {
        get { return _storeCode; }
        set
        {
          __isset.storeCode = true;
          this._storeCode = value;
        }
      }

      public int CardType
      {
        get { return _cardType; }
        set
        {
          __isset.cardType = true;
          this._cardType = value;
        }
      }

      public string Begin_time
      {
        get { return _begin_time; }
        set
        {
          __isset.begin_time = true;
          this._begin_time = value;
        }
      }

      public string Over_time
      {
        get { return _over_time; }
        set
        {
          __isset.over_time = true;
          this._over_time = value;
        }
      }

      public SPagingParams Opt
      {
        get { return _opt; }
        set
        {
          __isset.opt = true;
          this._opt = value;
        }
      }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TField field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 1:
                if (field.Type == Thrift.Protocol.TType.String) {
                  StoreCode = iprot.ReadString();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 2:
                if (field.Type == Thrift.Protocol.TType.I32) {
                  CardType = iprot.ReadI32();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 3:
                if (field.Type == Thrift.Protocol.TType.String) {
                  Begin_time = iprot.ReadString();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 4:
                if (field.Type == Thrift.Protocol.TType.String) {
                  Over_time = iprot.ReadString();
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              case 5:
                if (field.Type == Thrift.Protocol.TType.Struct) {
                  Opt = new SPagingParams();
                  Opt.Read(iprot);
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              default: 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally
        {
          iprot.DecrementRecursionDepth();
        }
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("findCardReportDetails_args");
          oprot.WriteStructBegin(struc);
          Thrift.Protocol.TField field = new Thrift.Protocol.TField();
          if (StoreCode != null && __isset.storeCode) {
            field.Name = "storeCode";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(StoreCode);
            oprot.WriteFieldEnd();
          }
          if (__isset.cardType) {
            field.Name = "cardType";
            field.Type = Thrift.Protocol.TType.I32;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(CardType);
            oprot.WriteFieldEnd();
          }
          if (Begin_time != null && __isset.begin_time) {
            field.Name = "begin_time";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(Begin_time);
            oprot.WriteFieldEnd();
          }
          if (Over_time != null && __isset.over_time) {
            field.Name = "over_time";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(Over_time);
            oprot.WriteFieldEnd();
          }
          if (Opt != null && __isset.opt) {
            field.Name = "opt";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            Opt.Write(oprot);
            oprot.WriteFieldEnd();
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("findCardReportDetails_args(");
        bool __first = true;
        if (StoreCode != null && __isset.storeCode) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("StoreCode: ");
          __sb.Append(StoreCode);
        }
        if (__isset.cardType) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("CardType: ");
          __sb.Append(CardType);
        }
        if (Begin_time != null && __isset.begin_time) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Begin_time: ");
          __sb.Append(Begin_time);
        }
        if (Over_time != null && __isset.over_time) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Over_time: ");
          __sb.Append(Over_time);
        }
        if (Opt != null && __isset.opt) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Opt: ");
          __sb.Append(Opt== null ? "<null>" : Opt.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

      public Isset __isset;
      #if !SILVERLIGHT
      [System.Serializable]
      #endif
      public struct Isset {
        public bool storeCode;
        public bool cardType;
        public bool begin_time;
        public bool over_time;
        public bool opt;
      }
    }


    #if !SILVERLIGHT
    [System.Serializable]
    #endif
    public partial class findCardReportDetails_result : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
      private SPagingResult _success;

      public SPagingResult Success
      {
        get { return _success; }
        set
        {
          __isset.success = true;
          this._success = value;
        }
      }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TField field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 0:
                if (field.Type == Thrift.Protocol.TType.Struct) {
                  Success = new SPagingResult();
                  Success.Read(iprot);
                } else { 
                  Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
              default: 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally
        {
          iprot.DecrementRecursionDepth();
        }
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("findCardReportDetails_result");
          oprot.WriteStructBegin(struc);
          Thrift.Protocol.TField field = new Thrift.Protocol.TField();

          if (this.__isset.success) {
            if (Success != null) {
              field.Name = "Success";
              field.Type = Thrift.Protocol.TType.Struct;
              field.ID = 0;
              oprot.WriteFieldBegin(field);
              Success.Write(oprot);
              oprot.WriteFieldEnd();
            }
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      public override string ToString() {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("findCardReportDetails_result(");
        bool __first = true;
        if (Success != null && __isset.success) {
          if(!__first) { __sb.Append(", ");}
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success== null ? "<null>" : Success.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

      public Isset __isset;
      #if !SILVERLIGHT
      [System.Serializable]
      #endif
      public struct Isset {
        public bool success;
      }
    }

  }
}
