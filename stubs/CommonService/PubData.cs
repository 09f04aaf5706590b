// Stand-in for the maker's shared library CommonService (PubData), which can't be had here.
namespace CommonService.PubData
{
    public class MsgInfo
    {
        public string Code { get; set; }
        public string Message { get; set; }

        public override string ToString()
        {
            return Code + ":" + Message;
        }
    }

    public class ErrorMsg
    {
        public static MsgInfo E2001(string message)
        {
            return new MsgInfo { Code = "E2001", Message = message };
        }

        public static MsgInfo E2002(string message)
        {
            return new MsgInfo { Code = "E2002", Message = message };
        }
    }

    public enum MessageStatus
    {
        MS_ERROR = 0,
        MS_SUCCESS = 1,
        MS_WAIT = 2
    }

    /// <summary>收款方式类型</summary>
    public enum CommonSkfs
    {
        CS_POSSZT
    }

    /// <summary>The payment record's order side, as PosDBProc fills it.</summary>
    public class P_PosO2OPay
    {
        public string Orderno { get; set; }
        public string PayCode { get; set; }
        public string PayType { get; set; }
        public string PosId { get; set; }
        public string ReceiptNo { get; set; }
        public string AppType { get; set; }
        public string BuyerCode { get; set; }
        public string Guid { get; set; }
    }

    /// <summary>The payment record's result side; amounts in fen.</summary>
    public class R_PosO2OPay
    {
        public int actTotalFee { get; set; }
        public string transactionId { get; set; }
        public string outTradeNo { get; set; }
        public int couponFee { get; set; }
        public int couponFee_Shop { get; set; }
        public string outRefundNo { get; set; }
        public string param1 { get; set; }
    }
}
