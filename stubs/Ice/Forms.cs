// Stand-in for the host client framework's forms (Ice.Lib.Framework): the launch that builds a
// screen, the base form with the host's toolbar part and tool dispatch, the panels and sheets, and
// the host's services the module calls (client kind, launching another program).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ice.Lib.Searches;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;

namespace Ice.Lib.Framework
{
    /// <summary>The host's entry to a screen: builds its transaction and form.</summary>
    public abstract class EpiBaseLaunch
    {
        protected EpiTransaction lTrans;
        protected EpiBaseForm lForm;

        protected abstract void InitializeLaunch();

        /// <summary>Builds the screen and gives back its form, not yet shown.</summary>
        public EpiBaseForm Initialize()
        {
            InitializeLaunch();
            return lForm;
        }

        /// <summary>Builds the screen and runs it until its form closes.</summary>
        public void Run()
        {
            Application.Run(Initialize());
        }
    }

    public class Win2WebArgs { }

    public class EpiStyleSettings
    {
        public bool ApplyToChildren { get; set; }
        public string StyleSetCategory { get; set; }
    }

    public class EpiBaseForm : Form
    {
        /// <summary>Set while the host transfers a file; the screen clears it when done.</summary>
        public static bool IsEpiReadOnly { get; set; }

        /// <summary>Answers a modal form in place of the user; unset, the form is shown.</summary>
        public static Func<EpiBaseForm, DialogResult> ShowDialogAnswer;

        private UltraToolbarsManager toolbars;
        private EpiBinder binder;

        public EpiBaseForm() { }

        public EpiBaseForm(EpiTransaction trans)
        {
            Trans = trans;
            if (trans.EpiBaseForm == null)
            {
                trans.EpiBaseForm = this;
            }
        }

        public EpiTransaction Trans { get; private set; }
        public string EpiGuid { get; set; }
        public string SearchName { get; set; }
        public UltraToolbarsManager ToolbarsManager { get { return toolbars; } }

        /// <summary>The host's part of the toolbars: tool clicks reach the form's handlers, the Edit
        /// menu gets Refresh and Clear, and the New menu a tool for each view made with an add-new key.</summary>
        protected void SetupToolbarImages(UltraToolbarsManager manager)
        {
            toolbars = manager;
            manager.ToolClick += (sender, e) => ClickTool(e.Tool.Key);
            PopupMenuTool editMenu = (PopupMenuTool)manager.Tools["EditMenu"];
            foreach (string key in new[] { "RefreshTool", "ClearTool" })
            {
                ButtonTool tool = new ButtonTool(key);
                tool.SharedProps.Caption = key.Replace("Tool", string.Empty);
                manager.Tools.Add(tool);
                editMenu.Tools.Add(new ButtonTool(key));
            }
            PopupMenuTool newMenu = (PopupMenuTool)manager.Tools["NewMenuTool"];
            foreach (EpiDataView view in Trans.EpiDataViews.Values.Where(v => !string.IsNullOrEmpty(v.AddNewKey)))
            {
                ButtonTool tool = new ButtonTool("EpiAddNew" + view.AddNewKey);
                tool.SharedProps.Caption = view.AddNewText + " " + view.ViewName;
                manager.Tools.Add(tool);
                newMenu.Tools.Add(new ButtonTool(tool.Key));
            }
            // The designer hides the Actions menu; the host shows it once it holds tools.
            PopupMenuTool actions = (PopupMenuTool)manager.Tools["ActionsMenu"];
            actions.SharedProps.Visible = actions.Tools.Count > 0;
            manager.RebuildToolbars();
        }

        /// <summary>The host's dispatch of a tool click to the form's handlers.</summary>
        public void ClickTool(string key)
        {
            if (Trans != null)
            {
                Trans.SetCurrentEvent(TransactionEvent.None);
            }
            switch (key)
            {
                case "NewTool": OnClickNew(); break;
                case "SaveTool": OnClickSave(); break;
                case "DeleteTool": OnClickDelete(); break;
                case "UndoTool": OnClickUndo(); break;
                case "RefreshTool": OnClickRefresh(); break;
                case "ClearTool": OnClickClear(); break;
                case "PrimarySearchTool": OnClickSearch(new SearchOptions(SearchMode.ShowDialog)); break;
                case "ExitTool": Close(); break;
                default:
                    if (key.StartsWith("EpiAddNew", StringComparison.Ordinal))
                    {
                        OnClickNew(key.Substring("EpiAddNew".Length));
                    }
                    else
                    {
                        OnClickMiscTool(key);
                    }
                    break;
            }
        }

        protected virtual void OnClickNew() { }
        protected virtual void OnClickNew(string newButtonText) { }
        protected virtual void OnClickSave() { }
        protected virtual void OnClickDelete() { }
        protected virtual void OnClickUndo() { }
        protected virtual void OnClickRefresh() { }
        protected virtual void OnClickClear() { }
        protected virtual void OnClickMiscTool(string ToolKey) { }

        protected virtual void OnClickSearch(SearchOptions options)
        {
            Trans.InvokeSearch(options);
        }

        protected virtual void SetDisplay() { }

        /// <summary>Binds every Epi control of the form to the transaction's views.</summary>
        protected virtual void OnFormLoad()
        {
            if (Trans != null && binder == null)
            {
                binder = new EpiBinder(this, Trans);
            }
            SetDisplay();
        }

        protected virtual void OnFormLoaded() { }

        protected override void OnLoad(EventArgs e)
        {
            OnFormLoad();
            base.OnLoad(e);
            OnFormLoaded();
        }

        public new DialogResult ShowDialog()
        {
            return ShowDialogAnswer != null ? ShowDialogAnswer(this) : base.ShowDialog();
        }
    }

    public class EpiBasePanel : UserControl
    {
        public string EpiGuid { get; set; }
        public UltraDockManager TabDockManager { get; set; }
    }

    /// <summary>A panel whose sheets are the panes of its own dock manager.</summary>
    public class EpiDockManagerPanel : EpiBasePanel
    {
        protected UltraDockManager baseDockManager;

        public EpiDockManagerPanel()
        {
            baseDockManager = new UltraDockManager();
            baseDockManager.HostControl = this;
        }

        public string EpiSelectedSheet { get; set; }
        internal UltraDockManager DockManager { get { return baseDockManager; } }

        /// <summary>Shows the sheet with that key; its view becomes the one in use.</summary>
        public void ActivateSheet(string key)
        {
            DockableControlPane pane = baseDockManager.ControlPanes[key];
            pane.Activate();
            EpiBaseForm form = FindForm() as EpiBaseForm;
            if (form != null && form.Trans != null)
            {
                EpiBinder.SetViewInUse(form.Trans, pane.Control);
            }
        }
    }

    public static class FormFunctions
    {
        /// <summary>The setting that says the web client runs (1 or true); the desktop client by default.</summary>
        public const string WebClientSetting = "LOCKBOX_WEB_CLIENT";

        public static bool IsEWA()
        {
            string value = Environment.GetEnvironmentVariable(WebClientSetting);
            return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The key of the innermost active sheet of a panel.</summary>
        public static string GetActiveSheetKey(EpiDockManagerPanel panel)
        {
            DockableControlPane pane = panel.DockManager.ActivePane;
            if (pane == null)
            {
                return string.Empty;
            }
            EpiDockManagerPanel inner = pane.Control as EpiDockManagerPanel;
            return inner != null ? GetActiveSheetKey(inner) : pane.Key;
        }
    }

    public class LaunchFormOptions
    {
        public object ValueIn { get; set; }
        public bool IsModal { get; set; }
    }

    /// <summary>The host launching another program. The programs are not part of this project: the
    /// stand-in records each request, and for a modal one shows a message that names it.</summary>
    public static class ProcessCaller
    {
        public class Request
        {
            public string MenuId { get; set; }
            public object ValueIn { get; set; }
            public bool IsModal { get; set; }
        }

        public static readonly List<Request> Launched = new List<Request>();

        public static void LaunchForm(object sender, string menuId, LaunchFormOptions options)
        {
            Launched.Add(new Request { MenuId = menuId, ValueIn = options.ValueIn, IsModal = options.IsModal });
            if (options.IsModal)
            {
                // The requested program is not here: its modal window is a message that says so.
                EpiMessageBox.Show(string.Format("{0} is not part of this project. It was requested for {1}.", menuId, options.ValueIn));
            }
        }
    }
}
