// Stand-in for the ERP client's business-object combos (Erp.UI.Controls.Combos): each lists its
// business object from the server replacement through the host's combo.
using Ice.Lib.Framework;

namespace Erp.UI.Controls.Combos
{
    public class BankAcctCombo : EpiCombo
    {
        public BankAcctCombo()
        {
            EpiBOName = "Erp:BO:BankAcct";
            ValueMember = "BankAcctID";
            DisplayMember = "Description";
        }
    }

    public class BankPayMethodCombo : EpiCombo
    {
        public BankPayMethodCombo()
        {
            EpiBOName = "Erp:BO:BankPayMethod";
            ValueMember = "PMUID";
            DisplayMember = "Name";
        }
    }

    public class LockboxLayoutRecordTypeCombo : EpiCombo
    {
        public LockboxLayoutRecordTypeCombo()
        {
            EpiBOName = "Erp:BO:LockboxRecordType";
            ValueMember = "RecordTypeID";
            DisplayMember = "Description";
        }
    }
}
