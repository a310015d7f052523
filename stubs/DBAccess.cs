// Stand-in for the framework library Obdalin.DBAccess (not in the repo): runs the SQL on MariaDB
// in Oracle mode through MySqlConnector; the connection string comes from APMT0B_DB.
using System;
using MySqlConnector;
using Obdalin.Framework;

namespace Obdalin.DBAccess
{
    public enum TagDBType
    {
        Oracle,
        SqlServer
    }

    ///<summary>One open database connection and the request and reply it serves.</summary>
    public class DbAccess
    {
        private readonly MySqlConnection conn;
        private MySqlTransaction tran;

        public ExchData GetParam { get; set; }
        public ExchData SendParam { get; } = new ExchData();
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

        ///<summary>Runs sql; each ? takes the next of args.</summary>
        public object ExecuteScalar(string sql, params object[] args)
        {
            var cmd = new MySqlCommand(sql, conn, tran);
            foreach (object arg in args)
                cmd.Parameters.Add(new MySqlParameter { Value = arg });
            return cmd.ExecuteScalar();
        }

        public int ExecuteNonQuery(string sql)
        {
            return new MySqlCommand(sql, conn, tran).ExecuteNonQuery();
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
