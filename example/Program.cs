// Stands in for the application server. Arguments: mt_ym mt_whno mt_cardqty card_num
using System;
using Obdalin.Framework;

namespace Obdalin.Applib.APMT0B.Example
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			var et = new ExchTable { ["mt_ym"] = args[0], ["mt_whno"] = args[1], ["mt_cardqty"] = args[2], ["card_num"] = args[3] };
			Console.WriteLine(new AppProxy().CreateMtListBlank(new ExchData { ["MT0BA"] = et })["MT0BA"]);
		}
	}
}
