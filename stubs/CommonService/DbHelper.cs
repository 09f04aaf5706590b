// Stand-in for the maker's shared library CommonService (Utils.Db), which can't be had here. It runs
// the SQL on PostgreSQL through Npgsql; the environment variable POS_DB holds the connection string.
using System;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace CommonService.Utils.Db
{
    public class DbHelper
    {
        public static string ConnectionString
        {
            get { return Environment.GetEnvironmentVariable("POS_DB") ?? "Host=localhost;Username=postgres;Password=postgres;Database=pos"; }
        }

        /// <summary>Runs the SQL and returns its rows; each :NAME in the SQL is bound from paramObject's property NAME.</summary>
        public static DataTable SelectAll(string sql, object paramObject)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(ConnectionString))
            using (NpgsqlCommand cmd = MakeCommand(conn, sql, paramObject))
            {
                conn.Open();
                DataTable dt = new DataTable();
                using (NpgsqlDataReader reader = cmd.ExecuteReader())
                {
                    dt.Load(reader);
                }
                return dt;
            }
        }

        /// <summary>Runs a statement that returns no rows, bound as SelectAll binds; gives the rows affected.</summary>
        internal static int Execute(string sql, object paramObject)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(ConnectionString))
            using (NpgsqlCommand cmd = MakeCommand(conn, sql, paramObject))
            {
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        // The values go as text of unknown type, so that PostgreSQL converts "11" or -1 to the column's type.
        private static NpgsqlCommand MakeCommand(NpgsqlConnection conn, string sql, object paramObject)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, conn);
            foreach (Match match in Regex.Matches(sql, @"(?<!:):([A-Za-z_]\w*)"))
            {
                string name = match.Groups[1].Value;
                if (cmd.Parameters.Contains(name))
                {
                    continue;
                }
                PropertyInfo property = paramObject.GetType().GetProperty(name);
                if (property == null)
                {
                    throw new ArgumentException("no value for :" + name);
                }
                object value = property.GetValue(paramObject);
                cmd.Parameters.Add(new NpgsqlParameter(name, NpgsqlDbType.Unknown) { Value = value == null ? (object)DBNull.Value : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) });
            }
            return cmd;
        }
    }

    public class DbUtils
    {
        /// <summary>"" for null or DBNull, else the value's text.</summary>
        public static string GetString(object value)
        {
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }
    }
}
