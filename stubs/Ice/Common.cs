// Stand-in for the host client framework's common types (Ice.Common, Ice.Core): the business
// object exception that the server raises and the signed-in session.
using System;

namespace Ice.Common
{
    /// <summary>The server's refusal of a call; its message says why.</summary>
    public class BusinessObjectException : Exception
    {
        public BusinessObjectException(string message) : base(message) { }
    }
}

namespace Ice.Core
{
    /// <summary>The signed-in session: the company and user that the server replacement is seeded with.</summary>
    public class Session
    {
        public string CompanyID { get { return Erp.Server.LockboxServer.CompanyID; } }
        public string UserID { get { return Erp.Server.LockboxServer.UserID; } }
    }
}
