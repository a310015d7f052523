// Stand-in for the framework library Obdalin.APCommon (not in the repo): only what the module calls.
using System;
using System.Text.RegularExpressions;
using Obdalin.DBAccess;

namespace Obdalin.APCommon
{
    public static class ValidateUtil
    {
        ///<summary>The int value of a number or numeric text; 0 for anything else.</summary>
        public static int ToInt32(object value)
        {
            return int.TryParse(Convert.ToString(value), out int n) ? n : 0;
        }
    }

    public static class Serverlib
    {
        ///<summary>Next document number: prefix + the date's digits + a 4-digit serial, one past the highest in table.field.</summary>
        public static string AutoNOA(DbAccess odb, string date, string prefix, string first, string table, string field, string where)
        {
            string head = prefix + Regex.Replace(date, "\\D", "");
            string sql = "select max(" + field + ") from " + table + " where " + field + " like ?";
            if (where != "")
                sql += " and (" + where + ")";
            object last = odb.ExecuteScalar(sql, head + "%");
            int serial = last is string s ? ValidateUtil.ToInt32(s.Substring(head.Length)) + 1 : ValidateUtil.ToInt32(first);
            return head + serial.ToString("0000");
        }
    }
}
