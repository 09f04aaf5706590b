/*
 * Both tests share the "platform" collection fixture: one checks that PosDBProc.SavePaymentDetail
 * files a platform reply under a different order, and one checks WebUtils.CreateLinkString.
 */
using System.Collections.Generic;
using AldeRen.DBProc;
using AldeRen.InnerData;
using AldeRen.Utils;
using CommonService.PubData;
using Xunit;
using static AldeRen.Tests.PlatformFixture;

namespace AldeRen.Tests
{
    [Collection("platform")]
    public class PublicCallTests
    {
        [Fact]
        public void SavePaymentDetailRecordsAReplyUnderAnotherOrder()
        {
            // The totalFee "250" sent here is what the later query reads back from ACTTOTALFEE.
            Assert.True(Call(new { interfaceId = Interface, tradeType = "SALE", orderNo = NewNo("O"), outTradeNo = NewNo("S"), totalFee = "250", buyerCode = "134567890123456789" },
                out R_Innner_Resp sale, out MsgInfo msg), msg?.ToString());
            string otherOrder = NewNo("N");

            Assert.True(PosDBProc.SavePaymentDetail("SALE", "WECHAT", "WX", "002", "77", otherOrder, sale, out MsgInfo saveMsg), saveMsg?.ToString());
            // Matching otherOrder together with the sale's TransactionId proves the reply was
            // stored under the new order.
            Assert.Equal(250, Scalar("SELECT ACTTOTALFEE FROM POS_O2OPAY WHERE ORDERNO = @otherOrder AND TRANSACTIONID = @id AND POSID = '002'",
                new { otherOrder, id = sale.TransactionId }));
        }

        [Fact]
        public void CreateLinkStringJoinsSortedPairs()
        {
            // The dictionary sorts keys, so inserting b before a still yields a=1&b=2.
            Assert.Equal("a=1&b=2", WebUtils.CreateLinkString(new SortedDictionary<string, string> { ["b"] = "2", ["a"] = "1" }));
            Assert.Equal("", WebUtils.CreateLinkString(new SortedDictionary<string, string>()));
        }
    }
}
