using System;

namespace app.Em3100.Message
{
    /// <summary>
    /// Wraps one GUID, which can be set only through the constructor; it defaults to Guid.Empty.
    /// </summary>
    public class MessageInfo
    {
        private Guid MyGUID = Guid.Empty;
        public Guid GUID
        {
            get { return MyGUID; }
            private set { MyGUID = value; }
        }

        public MessageInfo(Guid guid)
        {
            GUID = guid;
        }

    } // end of class MessageInfo

} // end of namespace app.Em3100.Message
