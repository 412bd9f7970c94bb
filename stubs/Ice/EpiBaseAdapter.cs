// Stand-in for the host client framework's adapter base: the client side of a business object.
using System;

namespace Ice.Lib.Framework
{
    public abstract class EpiBaseAdapter : IDisposable
    {
        protected EpiBaseAdapter(object transaction)
        {
            Transaction = transaction;
            Session = new Ice.Core.Session();
            EpiTransaction trans = transaction as EpiTransaction;
            if (trans != null && trans.PrimaryAdapter == null)
            {
                trans.PrimaryAdapter = this;
            }
        }

        /// <summary>The transaction (or other owner) that created the adapter.</summary>
        public object Transaction { get; private set; }

        public Ice.Core.Session Session { get; private set; }

        /// <summary>Name of the search form the host opens for this business object.</summary>
        public string PrimarySearchForm { get; protected set; }

        public virtual bool BOConnect() { return true; }

        public virtual void Dispose() { }
    }
}
