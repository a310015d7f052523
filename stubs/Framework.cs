// Stand-in for the framework library Obdalin.Framework (not in the repo): only what the module calls.
using System;
using System.Collections.Generic;
using Obdalin.DBAccess;

namespace Obdalin.Framework
{
    ///<summary>The request and the reply: values by key.</summary>
    [Serializable]
    public class ExchData : Dictionary<string, object>
    {
    }

    ///<summary>One row's field values by name.</summary>
    [Serializable]
    public class ExchTable : Dictionary<string, object>
    {
    }

    ///<summary>Base of the application classes: holds the database access.</summary>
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
