// The stock-count job through AppProxy, as the server calls it, on the MariaDB that APMT0B_DB names.
using System;
using Obdalin.DBAccess;
using Obdalin.Framework;
using Xunit;

namespace Obdalin.Applib.APMT0B.Tests
{
    public class AppProxyTests
    {
        private static object Call(string ym, string cardqty, string num)
        {
            var et = new ExchTable { ["mt_ym"] = ym, ["mt_whno"] = "W01", ["mt_cardqty"] = cardqty, ["card_num"] = num };
            return new AppProxy().CreateMtListBlank(new ExchData { ["MT0BA"] = et })["MT0BA"];
        }

        private static string Query(string sql, params object[] args)
        {
            var db = new DbAccess();
            string value = Convert.ToString(db.ExecuteScalar(sql, args));
            db.Close();
            return value;
        }

        [Fact]
        public void CreatesListsAndCardsNumberedOnFromMonthAndDay()
        {
            string ym = "T" + DateTime.Now.Ticks;
            Assert.Equal("已产生盘点单：3 张; 盘点卡: 15 张", Call(ym, "5", "12"));
            Assert.Equal("已产生盘点单：1 张; 盘点卡: 4 张", Call(ym, "4", "4"));
            Assert.Equal("5,5,5,4", Query("select group_concat(n order by l) from (select h.mt_list l, count(*) n from mesmt20h h"
                + " join mesmt20d1 d on d.mt_list = h.mt_list and d.mt_ym = h.mt_ym where h.mt_ym=? group by h.mt_list) t", ym));
            Assert.Equal("000001-000019", Query("select min(mt_card) || '-' || max(mt_card) from mesmt20d1 where mt_ym=?", ym));
            string[] lists = Query("select group_concat(mt_list order by mt_list) from mesmt20h where mt_ym=?", ym).Split(',');
            Assert.StartsWith("MT" + DateTime.Now.ToString("yyyyMMdd"), lists[0]);
            for (int i = 1; i < lists.Length; i++)
                Assert.Equal("MT" + (long.Parse(lists[0].Substring(2)) + i), lists[i]);
        }

        [Fact]
        public void EmptyCardQtyFailsAndLeavesNothing()
        {
            string ym = "E" + DateTime.Now.Ticks;
            var error = Assert.ThrowsAny<Exception>(() => Call(ym, "", "12"));
            Assert.IsType<DivideByZeroException>(error.InnerException);
            Assert.Equal("0", Query("select (select count(*) from mesmt20h where mt_ym=?) + (select count(*) from mesmt20d1 where mt_ym=?) from dual", ym, ym));
        }
    }
}
