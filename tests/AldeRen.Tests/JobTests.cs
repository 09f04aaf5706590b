using AldeRen.InnerData;
using CommonService.PubData;
using Xunit;
using static AldeRen.Tests.PlatformFixture;

namespace AldeRen.Tests
{
    /// <summary>
    /// xUnit gives every class in the "platform" collection the one shared PlatformFixture and does
    /// not run them in parallel with each other.
    /// </summary>
    [Collection("platform")]
    public class JobTests
    {
        private readonly PlatformFixture platform;

        public JobTests(PlatformFixture platform)
        {
            this.platform = platform;
        }

        private static R_Innner_Resp Sale(string interfaceId, string orderNo, string outTradeNo, string fee, string buyerCode = "134567890123456789")
        {
            bool ok = Call(new { interfaceId, tradeType = "SALE", sktno = "001", storeId = "S01", jlbh = "1", orderNo, outTradeNo, totalFee = fee, buyerCode, skfs = "WX" },
                out R_Innner_Resp resp, out MsgInfo msg);
            // msg?.ToString() becomes the assertion's message, so a refused call shows its code
            // and text.
            Assert.True(ok, msg?.ToString());
            return resp;
        }

        /// <summary>
        /// Refunds part or all of an earlier sale, named by its outTradeNo in outTradeNo_Old, under
        /// a new outTradeNo; unlike Sale it also insists on ReturnCode 0.
        /// </summary>
        private static R_Innner_Resp Refund(string orderNo, string saleTradeNo, string refundTradeNo, string fee)
        {
            bool ok = Call(new { interfaceId = Interface, tradeType = "REFUND", orderNo, outTradeNo = refundTradeNo, outTradeNo_Old = saleTradeNo, totalFee = fee },
                out R_Innner_Resp resp, out MsgInfo msg);
            Assert.True(ok, msg?.ToString());
            Assert.Equal("0", resp.ReturnCode);
            return resp;
        }

        [Fact]
        public void SaleIsPaidMappedAndRecorded()
        {
            string orderNo = NewNo("O"), tradeNo = NewNo("S");
            R_Innner_Resp resp = Sale(Interface, orderNo, tradeNo, "200", "281234567890123456");

            Assert.Equal("0", resp.ReturnCode);
            Assert.Equal("1", resp.Status);
            Assert.Equal("200", resp.ActTotalFee);
            Assert.Equal("ALIPAY", resp.ChannelType);
            Assert.Equal(tradeNo, resp.OutTradeNo);
            Assert.Equal("M9", resp.MerchantId);
            // The payment row is found by the order and the platform's transaction id, and must
            // hold 200, the same amount that went in.
            Assert.Equal(200, Scalar("SELECT ACTTOTALFEE FROM POS_O2OPAY WHERE ORDERNO = @orderNo AND TRANSACTIONID = @id AND APPTYPE = 'SALE'",
                new { orderNo, id = resp.TransactionId }));
        }

        [Fact]
        public void SaleQueryFindsTheSale()
        {
            string tradeNo = NewNo("S");
            R_Innner_Resp sale = Sale(Interface, NewNo("O"), tradeNo, "150");

            Assert.True(Call(new { interfaceId = Interface, tradeType = "SALEQUERY", transactionId = sale.TransactionId },
                out R_Innner_Resp resp, out MsgInfo msg), msg?.ToString());
            Assert.Equal("1", resp.Status);
            Assert.Equal(tradeNo, resp.OutTradeNo);
            Assert.Equal("150", resp.ActTotalFee);
            Assert.Equal("WECHAT", resp.ChannelType);
        }

        [Fact]
        public void RefundOfPartGivesTheRefundId()
        {
            string orderNo = NewNo("O"), tradeNo = NewNo("S");
            R_Innner_Resp sale = Sale(Interface, orderNo, tradeNo, "300");

            // 120 of the 300 is within what is left to refund, so the platform accepts it and
            // gives the refund its own id, while the sale's id comes back as TransactionId_Old.
            R_Innner_Resp refund = Refund(orderNo, tradeNo, NewNo("R"), "120");
            Assert.Equal("1", refund.Status);
            Assert.Equal("120", refund.ActTotalFee);
            Assert.Equal(tradeNo, refund.OutTradeNo_Old);
            Assert.Equal(sale.TransactionId, refund.TransactionId_Old);
            Assert.NotEqual(sale.TransactionId, refund.TransactionId);
            Assert.False(string.IsNullOrEmpty(refund.TransactionId));
        }

        [Fact]
        public void RefundQueryByRefundId()
        {
            string orderNo = NewNo("O"), tradeNo = NewNo("S");
            R_Innner_Resp sale = Sale(Interface, orderNo, tradeNo, "300");
            R_Innner_Resp refund = Refund(orderNo, tradeNo, NewNo("R"), "100");

            // The refund's TransactionId alone must find it again and lead back to the sale and
            // its outTradeNo.
            Assert.True(Call(new { interfaceId = Interface, tradeType = "REFUNDQUERY", transactionId = refund.TransactionId },
                out R_Innner_Resp resp, out MsgInfo msg), msg?.ToString());
            Assert.Equal("0", resp.ReturnCode);
            Assert.Equal(refund.TransactionId, resp.TransactionId);
            Assert.Equal(sale.TransactionId, resp.TransactionId_Old);
            Assert.Equal(tradeNo, resp.OutTradeNo_Old);
        }

        [Fact]
        public void FenBecomeYuanWithAtMostTwoDecimals()
        {
            string orderNo = NewNo("O"), tradeNo = NewNo("S");
            // 57 has to come back as 57 through both the sale and its full refund, although the
            // platform takes request amounts in yuan and replies in fen.
            R_Innner_Resp sale = Sale(Interface, orderNo, tradeNo, "57");
            Assert.Equal("1", sale.Status);
            Assert.Equal("57", sale.ActTotalFee);

            Assert.Equal("57", Refund(orderNo, tradeNo, NewNo("R"), "57").ActTotalFee);
        }

        [Fact]
        public void UnionPayCodeMapsToYlewm()
        {
            // A code beginning with 62 gives dynamic_type 6, which the reply must name YLEWM.
            Assert.Equal("YLEWM", Sale(Interface, NewNo("O"), NewNo("S"), "100", "6212345678901234567").ChannelType);
        }

        [Fact]
        public void PlatformRefusalComesBackAsFailedReply()
        {
            // Interface 9102 signs with a key the platform does not use, so the platform answers
            // FAIL with "sign mismatch". The call itself still succeeds and carries that refusal
            // as ReturnCode -1 and Status 0, and no payment row may be written for the order.
            platform.AddInterface(9102, key: "wrong-key");
            string orderNo = NewNo("O");
            R_Innner_Resp resp = Sale("9102", orderNo, NewNo("S"), "100");

            Assert.Equal("-1", resp.ReturnCode);
            Assert.Equal("0", resp.Status);
            Assert.Equal("sign mismatch", resp.ReturnMsg);
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM POS_O2OPAY WHERE ORDERNO = @orderNo", new { orderNo }));
        }

        [Fact]
        public void UnreachablePlatformIsAnError()
        {
            // Nothing is expected to listen on the port FreePort gives, so the POST fails. That is
            // an error of the call (false, a null response, an E2002 message), unlike a refusal
            // the platform sends back; Sale is not used because it asserts success.
            platform.AddInterface(9103, url: "http://127.0.0.1:" + FreePort() + "/");
            Assert.False(Call(new { interfaceId = "9103", tradeType = "SALE", outTradeNo = NewNo("S"), totalFee = "100", buyerCode = "134567890123456789" },
                out R_Innner_Resp resp, out MsgInfo msg));
            Assert.Null(resp);
            Assert.Equal("E2002", msg.Code);
            Assert.StartsWith("调用失败:", msg.Message);
        }

        [Fact]
        public void Val4LogsEachCallBeforeAndAfter()
        {
            // With val4 set to 1 the interface log must get two rows for the order. One comes
            // before the call, with status -1 and an empty response, and one after, with status 1
            // and the platform's reply, which holds SUCCESS.
            platform.AddInterface(9104, val4: "1");
            string orderNo = NewNo("O");
            Sale("9104", orderNo, NewNo("S"), "100");

            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM POS_INTERFACE_LOG WHERE ORDERNO = @orderNo AND STATUS = -1 AND RESPONSE = ''", new { orderNo }));
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM POS_INTERFACE_LOG WHERE ORDERNO = @orderNo AND STATUS = 1 AND RESPONSE LIKE '%SUCCESS%'", new { orderNo }));
        }

        [Fact]
        public void RowsMatchTheirTerminalAndStoreOrAreShared()
        {
            // The row for 9105 is bound to terminal T1 at store S1: T2 at the same store finds no
            // row, while T1 does.
            platform.AddInterface(9105, sktno: "T1", storeId: "S1");
            Assert.False(Call(new { interfaceId = "9105", tradeType = "SALEQUERY", sktno = "T2", storeId = "S1", outTradeNo = "x" }, out _, out MsgInfo msg));
            Assert.Equal("此接口参数未定义", msg.Message);
            Assert.True(Call(new { interfaceId = "9105", tradeType = "SALEQUERY", sktno = "T1", storeId = "S1", outTradeNo = "x" }, out _, out _));

            // The shared Interface row must still serve terminal 001 of store S01.
            R_Innner_Resp shared = Sale(Interface, NewNo("O"), NewNo("S"), "100");
            Assert.Equal("1", shared.Status);
        }
    }
}
