// Opens the screen the way the example host does (Launch → transaction and form, form shown under
// Xvfb) on freshly seeded server data, and answers the stand-in dialogs from the test.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
