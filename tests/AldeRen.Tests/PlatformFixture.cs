/*
 * Starts a Platform on a loopback port picked at runtime, inserts interface row 9101 pointing at
 * it, and on dispose stops it and clears the test rows again. Static helpers run parameterized SQL
 * through Npgsql, taking parameters from an anonymous object's properties, and wrap
 * PosProc.General with a typed response. The collection definition makes xunit build one instance
 * for every test class marked "platform", so those tests share the running platform and the
 * database rows.
 */
using System;
using System.Net;
using System.Net.Sockets;
using AldeRen.InnerData;
using AldeRen.Proc;
using CommonService.PubData;
using CommonService.Utils.Db;
using Npgsql;
using PayPlatform;
using Xunit;

namespace AldeRen.Tests
{
    /// <summary>
    /// The payment platform's stand-in on a free loopback port, and the POS_INTERFACE rows 9100-9199
    /// that the tests add (removed before and after).
    /// </summary>
    public class PlatformFixture : IDisposable
    {
        public const string Key = "test-key";
        /// <summary>A shared row (VAL1 and FDBH '-1') with the platform's key.</summary>
        public const string Interface = "9101";
        /// <summary>
        /// Set once in the constructor, with a trailing slash; AddInterface uses it as the default
        /// URL.
        /// </summary>
        public readonly string Url;
        private readonly Platform platform;

        public PlatformFixture()
        {
            Url = "http://127.0.0.1:" + FreePort() + "/";
            platform = new Platform(Url, Key);
            platform.Start();
            // Clearing first removes rows left by a run that ended without Dispose before row 9101
            // is inserted.
            Exec("DELETE FROM POS_INTERFACE WHERE ID BETWEEN 9100 AND 9199", null);
            AddInterface(int.Parse(Interface));
        }

        public void Dispose()
        {
            // The platform is stopped before the rows that point at it are deleted.
            platform.Stop();
            Exec("DELETE FROM POS_INTERFACE WHERE ID BETWEEN 9100 AND 9199", null);
        }

        public static int FreePort()
        {
            // Port 0 makes the OS assign a free port, which is read back and released so Platform
            // can bind it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// sktno goes to VAL1, storeId to FDBH and key to APPSECRET; a null url falls back to Url,
        /// so AddInterface(9102) gives a row like 9101.
        /// </summary>
        public void AddInterface(int id, string url = null, string key = Key, string val4 = "0", string sktno = "-1", string storeId = "-1")
        {
            Exec("INSERT INTO POS_INTERFACE (ID, NAME, APPKEY, APPSECRET, URL, VAL1, VAL2, VAL3, VAL4, FDBH) " +
                "VALUES (@id, 'test', 'app', @key, @url, @sktno, 'M9', 'T9', @val4, @store)",
                new { id, key, url = url ?? Url, sktno, val4, store = storeId });
        }

        public static object Scalar(string sql, object values)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(DbHelper.ConnectionString))
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
            {
                // Each public property becomes a parameter of the same name, so property id fills
                // @id; null values adds no parameters.
                foreach (var property in values == null ? new System.Reflection.PropertyInfo[0] : values.GetType().GetProperties())
                {
                    cmd.Parameters.AddWithValue(property.Name, property.GetValue(values));
                }
                conn.Open();
                // Gives the first column of the first row, or null for statements such as DELETE
                // and INSERT.
                return cmd.ExecuteScalar();
            }
        }

        public static void Exec(string sql, object values)
        {
            Scalar(sql, values);
        }

        /// <summary>PosProc.General as a host calls it; the response comes back typed.</summary>
        public static bool Call(object request, out R_Innner_Resp response, out MsgInfo msgInfo)
        {
            bool ok = PosProc.General(request, out object res, out msgInfo);
            // A null res stays null; a result of any other type throws here.
            response = (R_Innner_Resp)res;
            return ok;
        }

        public static string NewNo(string prefix)
        {
            // The prefix plus 12 hex digits, so NewNo("O") is 13 characters.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 12);
        }
    }

    /// <summary>
    /// The name must match the [Collection("platform")] attribute on test classes.
    /// </summary>
    [CollectionDefinition("platform")]
    public class PlatformCollection : ICollectionFixture<PlatformFixture>
    {
    }
}
