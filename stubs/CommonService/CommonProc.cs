// Stand-in for the maker's shared library CommonService (CommonProc), which can't be had here.
using System;
using CommonService.PubData;
using CommonService.Utils.Db;

namespace CommonService.CommonProc
{
    public class CommonProc
    {
        /// <summary>Inserts the payment record (POS_O2OPAY); false, with msgInfo set, when the insert fails.</summary>
        public static bool SavePayment_o2o(P_PosO2OPay pay, R_PosO2OPay payResult, ref MsgInfo msgInfo)
        {
            try
            {
                DbHelper.Execute("insert into POS_O2OPAY (GUID,ORDERNO,PAYCODE,PAYTYPE,POSID,RECEIPTNO,APPTYPE,BUYERCODE," +
                    "ACTTOTALFEE,TRANSACTIONID,OUTTRADENO,COUPONFEE,COUPONFEE_SHOP,OUTREFUNDNO,PARAM1) values (:Guid,:Orderno,:PayCode," +
                    ":PayType,:PosId,:ReceiptNo,:AppType,:BuyerCode,:actTotalFee,:transactionId,:outTradeNo,:couponFee,:couponFee_Shop," +
                    ":outRefundNo,:param1)",
                    new { pay.Guid, pay.Orderno, pay.PayCode, pay.PayType, pay.PosId, pay.ReceiptNo, pay.AppType, pay.BuyerCode,
                        payResult.actTotalFee, payResult.transactionId, payResult.outTradeNo, payResult.couponFee,
                        payResult.couponFee_Shop, payResult.outRefundNo, payResult.param1 });
                return true;
            }
            catch (Exception ex)
            {
                msgInfo = ErrorMsg.E2002("保存付款记录失败:" + ex.Message);
                return false;
            }
        }
    }
}
