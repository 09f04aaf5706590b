// Stand-in for the payment platform, which can't be had here: an HttpListener that answers the
// form POSTs of unipay.acquire.createandpay, .query, .refund and .queryrefund with JSON in the field
// names of src/Data/*Res.cs. Trades live in memory only.
// Its own rules: request amounts are yuan with at most two decimals, reply amounts are fen; the
// sign is checked as the adapter makes it (non-empty fields but sign, sorted by name, k=v joined
// with &, then key=<key>; MD5, upper-case hex); dynamic_type comes from the payment code's first
// digits: 10-15 give "1" (WeChat), 25-30 give "2" (Alipay), 62 gives "6" (UnionPay QR), any other
// code "9".
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Web;

namespace PayPlatform
{
    public class Platform
    {
        private class Trade
        {
            public string MerchantNum, ExternalNum, TraceNum, TradeNo, DynamicType, TransTime;
            public long TotalFee, Refunded;
        }

        private class Refund
        {
            public string RefundId, RefundExternalNum;
            public long Amount;
            public Trade Trade;
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly string key;
        private readonly Dictionary<string, Trade> trades = new Dictionary<string, Trade>();
        private readonly Dictionary<string, Refund> refunds = new Dictionary<string, Refund>();
        private long sequence;

        public Platform(string prefix, string key)
        {
            this.key = key;
            listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            listener.Start();
            new System.Threading.Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                Dictionary<string, string> reply = Answer(HttpUtility.ParseQueryString(body, Encoding.UTF8));
                byte[] bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(reply));
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private Dictionary<string, string> Answer(NameValueCollection form)
        {
            string expected = Sign(form);
            if (!string.Equals(form["sign"], expected, StringComparison.Ordinal))
            {
                return Fail("sign mismatch");
            }
            switch (form["service"])
            {
                case "unipay.acquire.createandpay":
                    return Pay(form);
                case "unipay.acquire.query":
                    Trade trade = Find(form["external_num"], form["trace_num"]);
                    return trade == null ? Fail("trade not found") : Describe(trade);
                case "unipay.acquire.refund":
                    return DoRefund(form);
                case "unipay.acquire.queryrefund":
                    return QueryRefund(form);
                default:
                    return Fail("unknown service " + form["service"]);
            }
        }

        private string Sign(NameValueCollection form)
        {
            StringBuilder text = new StringBuilder();
            foreach (string name in form.AllKeys.Where(k => k != null && k != "sign").OrderBy(k => k, StringComparer.Ordinal))
            {
                if (!string.IsNullOrEmpty(form[name]))
                {
                    text.Append(name + "=" + form[name] + "&");
                }
            }
            text.Append("key=" + key);
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text.ToString())));
        }

        private Dictionary<string, string> Pay(NameValueCollection form)
        {
            long fee;
            if (string.IsNullOrEmpty(form["dynamic_id"]))
            {
                return Fail("dynamic_id missing");
            }
            if (!TryFen(form["total_fee"], out fee))
            {
                return Fail("total_fee is not an amount in yuan: " + form["total_fee"]);
            }
            long n = ++sequence;
            Trade trade = new Trade
            {
                MerchantNum = form["merchant_num"],
                ExternalNum = form["external_num"] ?? "",
                TraceNum = "TR" + n.ToString("D10"),
                TradeNo = "TN" + DateTime.Now.ToString("yyyyMMdd") + n.ToString("D8"),
                DynamicType = DynamicType(form["dynamic_id"]),
                TransTime = DateTime.Now.ToString("yyyyMMddHHmmss"),
                TotalFee = fee
            };
            trades[trade.ExternalNum] = trade;
            trades[trade.TraceNum] = trade;
            return Describe(trade);
        }

        private Dictionary<string, string> DoRefund(NameValueCollection form)
        {
            Trade trade = Find(form["external_num"], form["trace_num"]);
            long amount;
            if (trade == null)
            {
                return Fail("trade not found");
            }
            if (!TryFen(form["refund_amount"], out amount))
            {
                return Fail("refund_amount is not an amount in yuan: " + form["refund_amount"]);
            }
            if (amount > trade.TotalFee - trade.Refunded)
            {
                return Fail("refund_amount exceeds what is left to refund");
            }
            trade.Refunded += amount;
            Refund refund = new Refund { RefundId = "RF" + (++sequence).ToString("D10"), RefundExternalNum = form["refund_external_num"], Amount = amount, Trade = trade };
            refunds[refund.RefundId] = refund;
            if (!string.IsNullOrEmpty(refund.RefundExternalNum))
            {
                refunds[refund.RefundExternalNum] = refund;
            }
            Dictionary<string, string> reply = Describe(trade);
            reply["refund_id"] = refund.RefundId;
            reply["refund_amount"] = amount.ToString();
            return reply;
        }

        private Dictionary<string, string> QueryRefund(NameValueCollection form)
        {
            Refund refund = null;
            foreach (string id in new[] { form["refund_id"], form["refund_external_num"] })
            {
                if (refund == null && !string.IsNullOrEmpty(id))
                {
                    refunds.TryGetValue(id, out refund);
                }
            }
            if (refund == null)
            {
                return Fail("refund not found");
            }
            Dictionary<string, string> reply = Describe(refund.Trade);
            reply["refund_id"] = refund.RefundId;
            reply["refund_amount"] = refund.Amount.ToString();
            return reply;
        }

        private Trade Find(string externalNum, string traceNum)
        {
            Trade trade = null;
            foreach (string id in new[] { externalNum, traceNum })
            {
                if (trade == null && !string.IsNullOrEmpty(id))
                {
                    trades.TryGetValue(id, out trade);
                }
            }
            return trade;
        }

        private static Dictionary<string, string> Describe(Trade trade)
        {
            return new Dictionary<string, string>
            {
                ["result_code"] = "SUCCESS",
                ["result_msg"] = "OK",
                ["merchant_num"] = trade.MerchantNum,
                ["merchant_name"] = "Merchant " + trade.MerchantNum,
                ["trans_time"] = trade.TransTime,
                ["external_num"] = trade.ExternalNum,
                ["trace_num"] = trade.TraceNum,
                ["trade_no"] = trade.TradeNo,
                ["total_fee"] = trade.TotalFee.ToString(),
                ["coupon_fee"] = "0",
                ["dynamic_type"] = trade.DynamicType
            };
        }

        private static Dictionary<string, string> Fail(string message)
        {
            return new Dictionary<string, string> { ["result_code"] = "FAIL", ["result_msg"] = message };
        }

        // Yuan with at most two decimals, as fen.
        private static bool TryFen(string yuan, out long fen)
        {
            fen = 0;
            if (yuan == null || !Regex.IsMatch(yuan, @"^\d+(\.\d{1,2})?$"))
            {
                return false;
            }
            fen = (long)(decimal.Parse(yuan, CultureInfo.InvariantCulture) * 100);
            return true;
        }

        private static string DynamicType(string code)
        {
            int head = code.Length >= 2 && char.IsDigit(code[0]) && char.IsDigit(code[1]) ? int.Parse(code.Substring(0, 2)) : -1;
            if (head >= 10 && head <= 15) return "1";
            if (head >= 25 && head <= 30) return "2";
            if (head == 62) return "6";
            return "9";
        }
    }
}
