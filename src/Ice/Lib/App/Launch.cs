/*
 * Creates a transaction tied to this launcher, then a lockbox group form built on it.
 */
using Ice.Lib.Framework;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

using Erp.UI.App.LockboxGroupEntry;

namespace Ice.Lib.App
{
    public class Launch : Ice.Lib.Framework.EpiBaseLaunch
    {
        protected override void InitializeLaunch()
        {
            lTrans = new Transaction(this);
            // The transaction is assigned first because the form's constructor receives it.
            lForm = new LockboxGroupForm(lTrans);
        }
    }
}
