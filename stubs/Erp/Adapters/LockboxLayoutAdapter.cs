// Stand-in for the client adapter of the ERP server's lockbox layout business object: reads a
// bank file layout (head and field rows) from the in-process server store.
using System.Data;
using Erp.BO;
using Erp.Server;

namespace Erp.Adapters
{
    public class LockboxLayoutAdapter : Ice.Lib.Framework.EpiBaseAdapter
    {
        public LockboxLayoutAdapter(object transaction) : base(transaction)
        {
            LockboxLayoutData = new LockboxLayoutDataSet();
            PrimarySearchForm = "LockboxLayoutSearch";
        }

        public LockboxLayoutDataSet LockboxLayoutData { get; private set; }

        public void ClearData()
        {
            LockboxLayoutData.LockboxLayoutDtl.Clear();
            LockboxLayoutData.LockboxLayoutHead.Clear();
        }

        /// <summary>Loads the layout's head and field rows; an unknown ID leaves the data empty.</summary>
        public bool GetByID(string layoutID)
        {
            ClearData();
            DataRow[] heads = LockboxServer.Find("LockboxLayoutHead", "LayoutID", layoutID);
            if (heads.Length == 0)
            {
                return false;
            }
            LockboxLayoutData.LockboxLayoutHead.ImportRow(heads[0]);
            foreach (DataRow field in LockboxServer.Find("LockboxLayoutDtl", "LayoutID", layoutID))
            {
                LockboxLayoutData.LockboxLayoutDtl.ImportRow(field);
            }
            return true;
        }
    }
}
