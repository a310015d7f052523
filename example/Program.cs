// Stands in for the application server: hands a client's request to AppProxy and prints the reply.
// Arguments: mt_ym mt_whno mt_cardqty card_num
using System;
using Obdalin.Applib.APMT0B;
using Obdalin.Framework;

namespace Obdalin.Applib.APMT0B.Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var et = new ExchTable { ["mt_ym"] = args[0], ["mt_whno"] = args[1], ["mt_cardqty"] = args[2], ["card_num"] = args[3] };
            var exData = new ExchData { ["MT0BA"] = et };
            Console.WriteLine(new AppProxy().CreateMtListBlank(exData)["MT0BA"]);
        }
    }
}
