// Opens the screen the way the example host does (Launch → transaction and form, form shown under
// Xvfb) on freshly seeded server data, and answers the stand-in dialogs from the test.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Erp.Server;
using Erp.UI.App.LockboxGroupEntry;
using Erp.UI.Lib;
using Ice.Lib.Framework;
using Ice.Lib.Searches;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LockboxGroupEntry.Tests
{
    public abstract class ScreenTest : IDisposable
    {
        protected readonly LockboxGroupForm Form;
        protected readonly Transaction Trans;
        protected readonly List<string> Messages = new List<string>();
        protected readonly List<Exception> Errors = new List<Exception>();
        protected readonly Queue<DialogResult> Answers = new Queue<DialogResult>();

        protected ScreenTest()
        {
            LockboxServer.Reset();
            ProcessCaller.Launched.Clear();
            EpiMessageBox.Answer = (text, buttons) =>
            {
                Messages.Add(text);
                if (Answers.Count > 0)
                {
                    return Answers.Dequeue();
                }
                Assert.True(buttons == MessageBoxButtons.OK, "unanswered question: " + text);
                return DialogResult.OK;
            };
            ExceptionBox.Answer = e => Errors.Add(e);
            SearchDialog.Answer = null;
            ImportFileHelper.BrowseAnswer = null;
            EpiBaseForm.ShowDialogAnswer = null;
            Form = (LockboxGroupForm)new Ice.Lib.App.Launch().Initialize();
            Trans = (Transaction)Form.Trans;
            Form.Show();
        }

        /// <summary>A bank file in the STD layout: header, lockbox header, two checks, batch and
        /// lockbox totals, trailer.</summary>
        protected static readonly string[] GoodFile =
        {
            "1MAINBANK  MAINCO    2405150930",
            "5001LB10001240515",
            "60010010000125000CHK0000101CUST001   ",
            "60010020000030050CHK0000102CUST002   ",
            "7001002000000155050",
            "8LB100010002000000155050",
            "9000007"
        };

        protected static string BankFile(params string[] lines)
        {
            string path = Path.Combine(Path.GetTempPath(), "lockbox-test-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>Types into a field and leaves it, as a user tabbing out does.</summary>
        protected void Type(string name, string text)
        {
            TextBox box = Find<TextBox>(name);
            box.Text = text;
            CancelEventArgs leaving = new CancelEventArgs();
            Raise(box, "OnValidating", leaving);
            if (!leaving.Cancel)
            {
                Raise(box, "OnValidated", EventArgs.Empty);
            }
        }

        private static void Raise(Control control, string method, EventArgs args)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args });
        }

        protected void Choose(string comboName, object value)
        {
            Find<EpiCombo>(comboName).Value = value;
        }

        /// <summary>A saved group on layout STD, bank account CHK1, pay method 1.</summary>
        protected void NewGroup(string groupID)
        {
            Click("EpiAddNewNEWGROUP");
            Type("txtKeyField", groupID);
            Choose("cmbLayoutID", "STD");
            Choose("cmbBankAcct", "CHK1");
            Choose("cmbPayMethod", 1);
            Click("SaveTool");
        }

        /// <summary>A saved lockbox of the current group, pointed at a bank file where one is given.</summary>
        protected void AddLockbox(string lockboxID, string bankFile)
        {
            Click("EpiAddNewNEWLB");
            Type("txtLockBoxID", lockboxID);
            if (bankFile != null)
            {
                Type("txtBankFileName", bankFile);
            }
            Click("SaveTool");
        }

        /// <summary>What the server holds for a group, read through a fresh adapter.</summary>
        protected static Erp.BO.LockboxGroupDataSet OnServer(string groupID)
        {
            Erp.Adapters.LockboxGroupAdapter adapter = new Erp.Adapters.LockboxGroupAdapter(null);
            adapter.GetByID(groupID);
            return adapter.LockboxGroupData;
        }

        /// <summary>Whether the server holds a lockbox of group G1 as loaded, ready to process.</summary>
        protected static bool ServerReady(string lockboxID)
        {
            return OnServer("G1").Lockbox.Select("LockboxID = '" + lockboxID + "'").Single()["ReadyToProcess"].Equals(true);
        }

        /// <summary>Actions ▸ Load File; gives back the texts of the messages the load showed.</summary>
        protected List<string> LoadFile()
        {
            return WithWindowMessages(() => Click("LoadFile"));
        }

        /// <summary>Runs an action that shows plain WinForms message boxes, closing each and
        /// keeping its text.</summary>
        protected List<string> WithWindowMessages(Action action)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.GetType().FullName.EndsWith("MessageBoxForm")).ToList())
                {
                    FieldInfo field = open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    texts.Add(field != null ? (string)field.GetValue(open) : open.Text);
                    open.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return texts;
        }

        /// <summary>The module's message for a key, from its string resource.</summary>
        protected static string ModuleString(string key)
        {
            return new System.Resources.ResourceManager("Erp.UI.App.LockboxGroupEntry.Strings", typeof(Transaction).Assembly).GetString(key);
        }

        protected void Click(string toolKey)
        {
            Form.ToolbarsManager.PerformToolClick(toolKey);
        }

        protected bool ToolEnabled(string toolKey)
        {
            return Form.ToolbarsManager.Tools[toolKey].SharedProps.Enabled;
        }

        protected T Find<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true).Single();
        }

        public void Dispose()
        {
            Form.Dispose();
            EpiMessageBox.Answer = null;
            ExceptionBox.Answer = null;
        }
    }
}
