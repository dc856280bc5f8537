/*
 * Holds an editable list of record requests. Each entry pairs a Type value, a request name and a
 * uint id, and defaults to the first Type value with an empty name.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using app;

namespace app
{ 
    /// <summary>
    /// 記録リクエストするリスト
    /// </summary>
    public class DebugRecordRequest : UserData
    {
        public enum Type
        {
            Attacker,
            Victim
        }

        public class RequestData
        {
            public Type     type = Type.Attacker;
            public string   RequestName = "";
            public uint     uniqueId;
        };

        public List<RequestData> DataList = new List<RequestData>();
	}
}
