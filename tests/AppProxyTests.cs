// The job through AppProxy, as the server calls it, on the MariaDB that APMT0B_DB names.
using System;
using Obdalin.DBAccess;
using Obdalin.Framework;
using Xunit;

namespace Obdalin.Applib.APMT0B.Tests
{
	/// <summary>
	/// Runs the job end to end against a live database and then checks the stored rows with SQL.
	/// </summary>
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
			// A fresh tick-based month value per run keeps rows from earlier runs out of every
			// count.
			string ym = "T" + DateTime.Now.Ticks;
			Assert.Equal("已产生盘点单：3 张; 盘点卡: 15 张", Call(ym, "5", "12"));
			Assert.Equal("已产生盘点单：1 张; 盘点卡: 4 张", Call(ym, "4", "4"));
			// Expects 12 cards at 5 per list to fill 3 lists of 5, then 4 more cards to add one
			// list of 4, giving counts 5,5,5,4 in list order, a top card serial of 000019, and
			// four consecutive list numbers sharing today's MT prefix.
			Assert.Equal("5,5,5,4/000019/3/MT" + DateTime.Now.ToString("yyyyMMdd"), Query("select group_concat(n order by l) || '/' || max(c)"
				+ " || '/' || (substr(max(l), 3) - substr(min(l), 3)) || '/' || substr(min(l), 1, 10) from (select h.mt_list l,"
				+ " count(*) n, max(mt_card) c from mesmt20h h join mesmt20d1 d on d.mt_list = h.mt_list where h.mt_ym=? group by l) t", ym));
			Assert.Equal("0", Query("select count(*) from mesmt20d1 where mt_ym=? and length(bin_no)>0", ym));
		}

		[Fact]
		public void EmptyCardQtyFailsAndLeavesNothing()
		{
			string ym = "E" + DateTime.Now.Ticks;
			// An empty quantity reads as 0, so the expected cause is a division by zero inside the
			// wrapped error.
			var error = Assert.ThrowsAny<Exception>(() => Call(ym, "", "12"));
			Assert.IsType<DivideByZeroException>(error.InnerException);
			// Both tables must hold no rows for this month afterwards.
			Assert.Equal("0", Query("select (select count(*) from mesmt20h where mt_ym=?) + (select count(*) from mesmt20d1 where mt_ym=?)", ym, ym));
		}
	}
}
