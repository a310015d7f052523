/*
 * Exposes a remotable entry point that wraps incoming exchange data in an Appmt20 and returns its
 * blank-list result.
 */
using System;
using Obdalin;
using Obdalin.Framework;
using Obdalin.DBAccess;


namespace Obdalin.Applib.APMT0B
{
    /// <summary>
    /// 远程处理服务类
    /// </summary>
    public class AppProxy : System.MarshalByRefObject
    {
        public ExchData CreateMtListBlank(ExchData exData)
        {
            Appmt20 app = new Appmt20(exData);
            return app.CreateMtListBlank();
        }
    }
}
