// Stand-in for the maker's shared library CommonService (Utils.Common.CommonUtils), which can't be
// had here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using CommonService.Utils.Db;

namespace CommonService.Utils.Common
{
    public class CommonUtils
    {
        /// <summary>Each public property's name, inherited ones included, to its value as text, in ordinal order.</summary>
        public static SortedDictionary<string, string> GetPropertyValue<T>(T obj)
        {
            SortedDictionary<string, string> result = new SortedDictionary<string, string>(StringComparer.Ordinal);
            foreach (PropertyInfo property in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                object value = property.GetValue(obj);
                result[property.Name] = value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            return result;
        }

        /// <summary>The number in the text as a decimal; 0 when the text is empty.</summary>
        public static decimal StringToMoney(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return 0;
            }
            return decimal.Parse(text.Trim(), CultureInfo.InvariantCulture);
        }

        /// <summary>Writes one row of the interface log (POS_INTERFACE_LOG).</summary>
        public static void SaveIntetfaceInfo(string storeId, string orderNo, string interfaceId, string name, string request,
            string response, string errCode, string errMsg, int status, string occurSeq)
        {
            DbHelper.Execute("insert into POS_INTERFACE_LOG (STOREID,ORDERNO,INTERFACEID,NAME,REQUEST,RESPONSE,ERRCODE,ERRMSG,STATUS,OCCURSEQ) " +
                "values (:STOREID,:ORDERNO,:INTERFACEID,:NAME,:REQUEST,:RESPONSE,:ERRCODE,:ERRMSG,:STATUS,:OCCURSEQ)",
                new { STOREID = storeId, ORDERNO = orderNo, INTERFACEID = interfaceId, NAME = name, REQUEST = request,
                    RESPONSE = response, ERRCODE = errCode, ERRMSG = errMsg, STATUS = status, OCCURSEQ = occurSeq });
        }
    }
}
