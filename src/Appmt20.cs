/*
 * Creates blank lists and their cards in one transaction from the MT0BA parameter row. The card
 * count is rounded up to a whole number of lists, and card numbers continue from the month's
 * highest stored card. A header row is inserted at the start of each list and a detail row for
 * every card. On success it commits and puts a summary message in SendParam; any exception rolls
 * back, and the connection is closed either way.
 */
using System;

using Obdalin.DBAccess;
using Obdalin.Framework;
using Obdalin.APCommon;
namespace Obdalin.Applib.APMT0B
{
	/// <summary>
	///应用程序:OBRETIX
	///模 块 I D:OBRETIX.APMT0B
	///程 序 I D:Appmt20
	///功能摘要:Appmt20应用程序类
	/// </summary>
	
    public class Appmt20:AppBase
    {
         public Appmt20(ExchData exData) : base(exData){}
        public Appmt20(DbAccess odb) :base(odb) {}
        public ExchData CreateMtListBlank()
        {
            // Closes one quoted value and opens the next when the insert statements are built by
            // concatenation.
            string sign = "','";
            try
            {
                Odb.BeginTran();
                ExchTable et = (ExchTable)Odb.GetParam["MT0BA"];
                string mtym = et["mt_ym"].ToString().Replace("'", "''");
                int mtcardqty = ValidateUtil.ToInt32(et["mt_cardqty"]); 
                int cardnum = ValidateUtil.ToInt32(et["card_num"]);
                // Lists needed, rounded up: 25 cards at 10 per list gives 3, and the next line
                // raises cardnum to 30 so every list is full. A zero mt_cardqty throws here and
                // rolls back.
                int mtqty = (cardnum % mtcardqty)>=1?(cardnum / mtcardqty)+1:(cardnum/mtcardqty);
                cardnum = (cardnum % mtcardqty) >= 1 ? ((cardnum / mtcardqty) + 1) * mtcardqty  : cardnum;
                string mtlist = "";
                string sql = "select max(mt_card) from mesmt20d1 where mt_ym='"+mtym+"'";
                // Numbering continues after the highest card already stored for this month.
                int mtcard = ValidateUtil.ToInt32 (Odb.ExecuteScalar(sql).ToString());
                string scard = "000000";
                string sdate = "";
                // Both branches fetch the database server's current date as yyyy/mm/dd.
                if (Odb.DbType == TagDBType.Oracle)
                sql = "select to_char(sysdate,'yyyy/mm/dd') from dual";
                else
                sql = "select CONVERT(varchar(12) , getdate(), 111 )";
                
                sdate = Odb.ExecuteScalar(sql).ToString();
                for (int i=1;i<=cardnum;i++)
                {
                    mtcard=mtcard+1;
                    string whno = et["mt_whno"].ToString().Replace("'", "''");
                    string binno = "";
                    string lotno = "";
                    string area = "";
                    string elno="";
                    int qty=0;
                    string scardnum = mtcard.ToString(scard);
                    // True for the first card of each list (i = 1, 11, 21 at 10 per list), where a
                    // new list number and header are created for the cards that follow.
                    if (((i - 1) % mtcardqty) == 0)
                    {
                        string guid = System.Guid.NewGuid().ToString();
                        mtlist=Serverlib.AutoNOA(Odb,sdate,"MT","1","mesmt20h","mt_list","");
                        sql="insert into mesmt20h (guid,mt_date,mt_id,mt_list,mt_ym,mt_whno)  values( '" + guid + sign +
                                 sdate + sign + "" + sign + mtlist + sign + mtym + sign + whno +  "')";
                        Odb.ExecuteNonQuery(sql);
                    }
                    string cnldate = sdate;
                    string cnluser = "";
                    string guid1 = System.Guid.NewGuid().ToString();
                    sql="insert into mesmt20d1  (bin_no,cnl_date,cnl_user,el_no,guid, lot_no,mt_area,mt_card,mt_list,mt_qty,mt_ym	) values  ('" 
                    + binno + sign + cnldate + sign + cnluser + sign + elno + sign + guid1 + sign + lotno + sign  
                    +area + sign + scardnum + sign + mtlist + sign + qty + sign + mtym +  "')";
                    Odb.ExecuteNonQuery(sql);
                }
                Odb.Commit();
                Odb.SendParam["MT0BA"]= "已产生盘点单："+mtqty+" 张; 盘点卡: "+ cardnum+ " 张";
            }
            catch (System.Exception error)
            {
                Odb.Rollback();
                OnAppBaseError(error,"");
            }
            finally
            {
                Odb.Close();
            }
            return Odb.SendParam;
        }


    }
}
