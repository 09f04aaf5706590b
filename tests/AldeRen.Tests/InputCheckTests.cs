/*
 * Checks that PosProc.General turns down malformed requests before any trade is made. Each case
 * must return false with a null response, and the MsgInfo's code and text show which check refused
 * it.
 */
using AldeRen.Proc;
using CommonService.PubData;
using Xunit;

namespace AldeRen.Tests
{
    public class InputCheckTests
    {
        /// <summary>
        /// Asserts the refusal shape that every case shares and hands back the MsgInfo for the
        /// caller's own checks.
        /// </summary>
        private static MsgInfo Fails(object request)
        {
            bool ok = PosProc.General(request, out object response, out MsgInfo msgInfo);
            Assert.False(ok);
            Assert.Null(response);
            return msgInfo;
        }

        [Fact]
        public void InterfaceWithoutRowIsRefused()
        {
            MsgInfo msg = Fails(new { interfaceId = "9901", tradeType = "SALEQUERY", outTradeNo = "T-none" });
            Assert.Equal("E2002", msg.Code);
            Assert.Equal("此接口参数未定义", msg.Message);
        }

        [Fact]
        public void TradeTypeMustBeGivenAndKnown()
        {
            MsgInfo empty = Fails(new { interfaceId = "9901", tradeType = "" });
            Assert.Equal("E2001", empty.Code);
            Assert.Equal("交易类型错误", empty.Message);

            // A lower-case "sale" is refused as unsupported rather than as empty, so the known
            // trade types are matched exactly as spelled.
            MsgInfo lower = Fails(new { interfaceId = "9901", tradeType = "sale" });
            Assert.Equal("E2001", lower.Code);
            Assert.Equal("不支持此交易类型", lower.Message);
        }

        [Fact]
        public void NonNumericInterfaceIdIsRefused()
        {
            MsgInfo msg = Fails(new { interfaceId = "abc", tradeType = "SALEQUERY", outTradeNo = "T-none" });
            Assert.Equal("E2002", msg.Code);
            Assert.StartsWith("查询接口参数异常:", msg.Message);
        }

        [Fact]
        public void InputThatIsNoRequestIsRefused()
        {
            // A plain string is not a request at all, so it fails at conversion with E2001.
            MsgInfo msg = Fails("not a request");
            Assert.Equal("E2001", msg.Code);
            Assert.Equal("入参转化失败", msg.Message);
        }
    }
}
