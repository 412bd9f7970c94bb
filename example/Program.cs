// The host's part, and no more: creates the screen's launch, which builds the transaction and the
// form, and runs the form.
using System;

namespace LockboxExample
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            new Ice.Lib.App.Launch().Run();
        }
    }
}
