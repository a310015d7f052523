// Stand-in for the framework libraries Framework, DBAccess and APCommon: only what the module calls.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using MySqlConnector;
using Obdalin.DBAccess;

namespace Obdalin.Framework
{
	[Serializable]
	public class ExchData : Dictionary<string, object>
	{
	}

	[Serializable]
	public class ExchTable : Dictionary<string, object>
	{
	}

	public class AppBase
	{
		protected DbAccess Odb { get; }

		public AppBase(ExchData exData)
		{
			Odb = new DbAccess();
			Odb.GetParam = exData;
		}

		public AppBase(DbAccess odb)
		{
			Odb = odb;
		}

		///<summary>Reports the failure to the caller.</summary>
		protected void OnAppBaseError(Exception error, string msg)
		{
			throw new Exception((msg + " " + error.Message).Trim(), error);
		}
	}
}

namespace Obdalin.DBAccess
{
	public enum TagDBType
	{
		Oracle,
		SqlServer
	}

	///<summary>One MariaDB connection in Oracle mode, from the connection string in APMT0B_DB.</summary>
	public class DbAccess
	{
		private readonly MySqlConnection conn;
		private MySqlTransaction tran;

		public Framework.ExchData GetParam { get; set; }
		public Framework.ExchData SendParam { get; } = new Framework.ExchData();
		public TagDBType DbType => TagDBType.Oracle;

		public DbAccess()
		{
			conn = new MySqlConnection(Environment.GetEnvironmentVariable("APMT0B_DB"));
			conn.Open();
			ExecuteNonQuery("set sql_mode=ORACLE");
		}

		public void BeginTran() => tran = conn.BeginTransaction();
		public void Commit() => tran.Commit();
		public void Rollback() => tran?.Rollback();
		public void Close() => conn.Close();
		public int ExecuteNonQuery(string sql) => new MySqlCommand(sql, conn, tran).ExecuteNonQuery();

		///<summary>Runs sql; each ? takes the next of args.</summary>
		public object ExecuteScalar(string sql, params object[] args)
		{
			var cmd = new MySqlCommand(sql, conn, tran);
			foreach (object arg in args)
				cmd.Parameters.Add(new MySqlParameter { Value = arg });
			return cmd.ExecuteScalar();
		}
	}

	public class TableBase
	{
		public string TableName { get; set; }
		public string TableKeys { get; set; }

		public TableBase(DbAccess odb)
		{
		}
	}
}

namespace Obdalin.APCommon
{
	public static class ValidateUtil
	{
		///<summary>0 for null, DBNull and non-numeric text.</summary>
		public static int ToInt32(object value)
		{
			return int.TryParse(Convert.ToString(value), out int n) ? n : 0;
		}
	}

	public static class Serverlib
	{
		///<summary>prefix + date digits + serial, one past the highest in table.field.</summary>
		public static string AutoNOA(DbAccess odb, string date, string prefix, string first, string table, string field, string where)
		{
			string head = prefix + Regex.Replace(date, "\\D", "");
			object last = odb.ExecuteScalar("select max(" + field + ") from " + table + " where " + field + " like ?"
				+ (where == "" ? "" : " and (" + where + ")"), head + "%");
			return head + (last is string s ? ValidateUtil.ToInt32(s.Substring(head.Length)) + 1 : ValidateUtil.ToInt32(first)).ToString("0000");
		}
	}
}
