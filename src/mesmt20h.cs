using System;
namespace Obdalin.Applib.APMT0B
{
	///<summary>
	///程 序 I D:mesmt20h
	///功能摘要:mesmt20h 表
	///</summary>
	
    [Serializable]
	internal class mesmt20h: Obdalin.DBAccess.TableBase
	{
		/// <summary>
		/// Maps table mesmt20h, with mt_list as its key column.
		/// </summary>
		public mesmt20h(Obdalin.DBAccess.DbAccess odb):base(odb)
		{
			base.TableName = "mesmt20h";
			TableKeys = "mt_list";
		}
	}
}
