using System;
using System.Data;
using System.Windows.Forms;
using Ice.Lib;
using Ice.Lib.Framework;
using Ice.Lib.Searches;
using Infragistics.Win.UltraWinToolbars;
using Erp.UI.Lib;

namespace Erp.UI.App.LockboxGroupEntry
{
	/// <Summary>
	///  Title: Lockbox Group UI Transaction
	///  Description: Will work with the UI transaction elements for 
	///  the Lockbox Group Entry program. 
    /// 
    /// No real business logic here.
	/// </Summary>
	public class Transaction : Ice.Lib.Framework.EpiMultiViewTransaction, IEpiTransactionImport, IEpiTranBehavior
	{
		// store the local adapter reference for easy access
		private Erp.Adapters.LockboxGroupAdapter adapter;
        private Erp.Adapters.LockboxLayoutAdapter layoutAdapter;
		private RootToolsCollection tc;
        private ImportFileHelper importFileHelper;
        private string serverFile;
        private bool updateReset;

        // public fields
        public EpiDataView LockboxGroupView;
        public EpiDataView LockboxView;
        public DataSet PreviewDS;

        #region Enums/delegate

        public delegate void BankAccountHandler();

        public enum GroupStatuses
        {
            AllFilesLoaded,
			FilesLoadedWithErrors,
			Processing,
			None

        }

        public enum LockboxStatuses
        {
            Loaded,
            LoadedWithErrors,
            FailedLoad,
            None
        }

        public enum LoadProcess
        {
            Load,
            Preview
        }

        #endregion enums

        #region properties

        public LoadProcess currentLoad { get; set; }

        public GroupStatuses GroupStatus
        {
            get
            {
                if (LockboxGroupView.HasRow)
                {
                    //LockboxGroup is being processed
                    if (Convert.ToBoolean(LockboxGroupView.dataView[LockboxGroupView.Row]["PostingInProcess"].ToString()))
                    {
                        return GroupStatuses.Processing;
                    }

                    //has files for processing
                    if (adapter.LockboxGroupData.Lockbox.DataSet.Tables.Contains("Lockbox"))
                    {
                        int nCount = adapter.LockboxGroupData.Lockbox.DataSet.Tables["Lockbox"].Rows.Count;
                        // All files count as loaded only when every Lockbox row is ready and has
                        // an empty ErrorMsg. A group with no rows falls through to None.
                        if (nCount > 0 &&
                            adapter.LockboxGroupData.Lockbox.DataSet.Tables["Lockbox"].Select("ReadyToProcess = 1 AND ErrorMsg = ''").Length == nCount)
                        {
                            return GroupStatuses.AllFilesLoaded;
                        }
                        else if (nCount > 0 &&
                            adapter.LockboxGroupData.Lockbox.DataSet.Tables["Lockbox"].Select("ReadyToProcess = 1 AND ErrorMsg <> ''").Length > 0)
                        {
                            return GroupStatuses.FilesLoadedWithErrors;
                        }
                    }
                }

                return GroupStatuses.None;
            }
        }

        public LockboxStatuses CurrentLockboxStatus
        {
            get
            {
                if (LockboxView.HasRow)
                {
                    //Not loaded yet
                if (LockboxView.dataView[LockboxView.Row]["RowMod"].ToString().Equals("A", StringComparison.OrdinalIgnoreCase))
                {
                    return LockboxStatuses.None;
                }

                bool bReadyForProcessing = Convert.ToBoolean(LockboxView.dataView[LockboxView.Row]["ReadyToProcess"].ToString());
                bool bHasError = !string.IsNullOrEmpty(LockboxView.dataView[LockboxView.Row]["ErrorMsg"].ToString());

                //Loaded
                if (bReadyForProcessing && !bHasError)
                {
                    return LockboxStatuses.Loaded;
                }

                //Loaded with errors
                if (bReadyForProcessing && bHasError)
                {
                    return LockboxStatuses.LoadedWithErrors;
                }

                //Load failed!
                if (!bReadyForProcessing && bHasError)
                {
                    return LockboxStatuses.FailedLoad;
                }

                return LockboxStatuses.None;
                }

                return LockboxStatuses.None;
            }
        }

        public string currentServerFile
        {
            get { return serverFile; }
            set { serverFile = value; }
        }

        public RootToolsCollection TC
        {
            get { return tc; }
            set { tc = value; }
        }

        public bool GroupAnyFileLoaded
        {
            get
            {
                if (LockboxGroupView.HasRow && adapter.LockboxGroupData.Lockbox.DataSet.Tables.Contains("Lockbox") )
                {
                    int nCount = adapter.LockboxGroupData.Lockbox.DataSet.Tables["Lockbox"].Rows.Count;
                    if( nCount > 0 &&
                        adapter.LockboxGroupData.Lockbox.DataSet.Tables["Lockbox"].Select("ReadyToProcess = 1" ).Length > 0 )
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool FileAlreadyLoaded
        {
            get
            {
                // Row -1 means no current row, so the indexer is never reached without a row.
                if (LockboxView.dataView.Count <= 0 || LockboxView.Row <= -1)
                {
                    return false;
                }

                return Convert.ToBoolean(LockboxView.dataView[LockboxView.Row]["ReadyToProcess"].ToString());
            }
        }

        public string CurrentGroupID
        {
            get
            {
                if (LockboxGroupView.dataView.Count <= 0 || LockboxGroupView.Row <= -1)
                {
                    return string.Empty;
                }

                return LockboxGroupView.dataView[LockboxGroupView.Row]["GroupID"].ToString();
            }
        }

        public string CurrentBoxID
        {
            get
            {
                if (LockboxView.dataView.Count <= 0 || LockboxView.Row <= -1)
                {
                    return string.Empty;
                }

                return LockboxView.dataView[LockboxView.Row]["LockboxID"].ToString();
            }
        }

        public string CurrentBoxLayout
        {
            get
            {
                if (LockboxGroupView.dataView.Count <= 0 || LockboxGroupView.Row <= -1)
                {
                    return string.Empty;
                }

                return LockboxGroupView.dataView[LockboxGroupView.Row]["LayoutID"].ToString();
            }
        }

        public string CurrentBoxBankFile
        {
            get
            {
                if (LockboxView.dataView.Count <= 0 || LockboxView.Row <= -1)
                {
                    return string.Empty;
                }

                return LockboxView.dataView[LockboxView.Row]["BankFilePath"].ToString();
            }
        }
        
        public bool IsGroupBeingProcessed
        {
            get
            {
                if (LockboxGroupView.dataView.Count <= 0 || LockboxGroupView.Row <= -1)
                {
                    return false;
                }

                return Convert.ToBoolean(LockboxGroupView.dataView[LockboxGroupView.Row]["PostingInProcess"].ToString());
            }
        }
        #endregion properties

        #region events

        public event BankAccountHandler BankAccountChange;

        #endregion events

        #region constructor

		public Transaction(object Sender) : base (Sender)
		{
		}

		#endregion
		
		#region virtual methods
		
		/// <Summary>
		///  Calls Super().Load. then does initial initialization
		///  of program. Creates adapter object, and defines the
		///  EpiDataView objects based on the underlying adapter 
		///  datasets, also define parent/child view relationship.
        /// 
        /// No real business logic here.
		/// </Summary>
		public override void TransactionLoad()
		{
			adapter = new Erp.Adapters.LockboxGroupAdapter(this);
			adapter.BOConnect();

            layoutAdapter = new Erp.Adapters.LockboxLayoutAdapter(this);
            layoutAdapter.BOConnect();

            LockboxGroupView = new EpiDataView(true, "NEWGROUP", "New");
            LockboxView = new EpiDataView(true, "NEWLB", "New");
			
			// Set the name for the main data adapter - key field
            KeyFieldName = "GroupID";

            // set Main Data View
            MainDataView = LockboxGroupView;

            // bind the views
            loadEpiDataView(LockboxGroupView, "LockboxGroup", adapter.LockboxGroupData.LockboxGroup, true);
            loadEpiDataView(LockboxView, "Lockbox", adapter.LockboxGroupData.Lockbox, true);
			
            // add events
            adapter.LockboxGroupData.Lockbox.ColumnChanging += new DataColumnChangeEventHandler(Lockbox_ColumnChanging);
            adapter.LockboxGroupData.Lockbox.ColumnChanged += new DataColumnChangeEventHandler(Lockbox_ColumnChanged);

            adapter.LockboxGroupData.LockboxGroup.ColumnChanging += new DataColumnChangeEventHandler(LockboxGroup_ColumnChanging);
            adapter.LockboxGroupData.LockboxGroup.ColumnChanged += new DataColumnChangeEventHandler(LockboxGroup_ColumnChanged);

            // setup view relations
            string[] parentFields = new string[2] { "Company", "GroupID" };
            string[] childFields = new string[2] { "Company", "GroupID" };

            LockboxView.SetParentView(LockboxGroupView, parentFields, childFields);

            ViewChangeAsRowChange = false;
			
            // add the EpiViewChanging event
            EpiViewChanging += new EpiViewChanging(this.Transaction_EpiViewChanging);
			

            #region rules

            setupRowRules();

            // Set the ReadOnly fields
            adapter.LockboxGroupData.LockboxGroup.Columns["FiscalYear"].ExtendedProperties["ReadOnly"] = "True";
            adapter.LockboxGroupData.LockboxGroup.Columns["FiscalPeriod"].ExtendedProperties["ReadOnly"] = "True";
            adapter.LockboxGroupData.LockboxGroup.Columns["ActiveUserID"].ExtendedProperties["ReadOnly"] = "True";
            adapter.LockboxGroupData.LockboxGroup.Columns["BaseCurrencyCode"].ExtendedProperties["ReadOnly"] = "True";
            adapter.LockboxGroupData.LockboxGroup.Columns["FiscalYearSuffix"].ExtendedProperties["ReadOnly"] = "True";
            adapter.LockboxGroupData.LockboxGroup.Columns["PostingInProcess"].ExtendedProperties["ReadOnly"] = "True";

            adapter.LockboxGroupData.Lockbox.Columns["HasError"].ExtendedProperties["ReadOnly"] = "True";
            adapter.LockboxGroupData.Lockbox.Columns["TransmissionTime"].ExtendedProperties["ReadOnly"] = "True";
            adapter.LockboxGroupData.Lockbox.Columns["TransmissionDate"].ExtendedProperties["ReadOnly"] = "True";
            adapter.LockboxGroupData.Lockbox.Columns["ProcessedDate"].ExtendedProperties["ReadOnly"] = "True";
            adapter.LockboxGroupData.Lockbox.Columns["ReadyToProcess"].ExtendedProperties["ReadOnly"] = "True";
            adapter.LockboxGroupData.Lockbox.Columns["ErrorMsg"].ExtendedProperties["ReadOnly"] = "True";
            
            adapter.LockboxGroupData.LockboxGroup.Columns["CreatedOn"].ExtendedProperties["ReadOnly"] = "True";
            adapter.LockboxGroupData.LockboxGroup.Columns["CreatedBy"].ExtendedProperties["ReadOnly"] = "True";
            adapter.LockboxGroupData.LockboxGroup.Columns["ChangedBy"].ExtendedProperties["ReadOnly"] = "True";
            adapter.LockboxGroupData.LockboxGroup.Columns["ChangedOn"].ExtendedProperties["ReadOnly"] = "True";

            adapter.LockboxGroupData.Lockbox.Columns["CreatedOn"].ExtendedProperties["ReadOnly"] = "True";
            adapter.LockboxGroupData.Lockbox.Columns["CreatedBy"].ExtendedProperties["ReadOnly"] = "True";
            adapter.LockboxGroupData.Lockbox.Columns["ChangedBy"].ExtendedProperties["ReadOnly"] = "True";
            adapter.LockboxGroupData.Lockbox.Columns["ChangedOn"].ExtendedProperties["ReadOnly"] = "True";
            #endregion rules
        }

        private void setRowMod(DataRow dr)
        {

            // RowMod is changed to "U" only when it is neither "A" nor "U". This keeps a new row
            // from being downgraded to an update.
            if (!dr["RowMod"].ToString().Equals("A", StringComparison.OrdinalIgnoreCase) 
                    && !dr["RowMod"].ToString().Equals("U", StringComparison.OrdinalIgnoreCase) )
            {
                dr.BeginEdit();
                dr["RowMod"] = "U";
                dr.EndEdit();
            }
        }

        /// <summary>
        /// Lockbox view ColumnChanged event.
        /// No real business logic here.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void Lockbox_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // EndEdit is called before the switch, so the edit is committed before Update can run
            // below.
            e.Row.EndEdit();

            string colName = e.Column.ColumnName;

            switch (colName)
            {
                case "BankFilePath":
                // updateReset is set by the ColumnChanging handler only after the user confirms
                // replacing a loaded file. Saving right away resets the loaded state on the
                // server.
                if (updateReset)
                {
                    //reset file if we don't update state
                    updateReset = false;
                    Update();
                }
                break;
            }
        }

        private void Lockbox_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            string colName = e.Column.ColumnName;

            switch (colName)
            {
                case "BankFilePath":
                string fileValue = e.ProposedValue.ToString();

                //Make sure file actually exists
                if (!fileValue.Equals(CurrentBoxBankFile, StringComparison.OrdinalIgnoreCase))
                {
                    try
                    {

                        if (!string.IsNullOrEmpty(fileValue) 
                                && !System.IO.File.Exists(fileValue) )
                        {
                            EpiMessageBox.Show(EpiString.GetString("invalidFile"));
                            // UIException is only a signal to cancel. The catch below stays quiet
                            // for it and puts back the old path.
                            throw new UIException();
                        }
                        
                        if (FileAlreadyLoaded)
                        {
                                if (EpiMessageBox.Show(EpiString.GetString("changeFileWarning"),
                                    string.Empty,
                                    MessageBoxButtons.YesNo) == DialogResult.No)
                            {
                                throw new UIException();
                            }
                            updateReset = true;
                        }
                        else if(!string.IsNullOrEmpty(LockboxView.dataView[LockboxView.Row]["ErrorMsg"].ToString()))
                        {
                            LockboxView.dataView[LockboxView.Row]["ErrorMsg"] = string.Empty;
                            LockboxView.dataView[LockboxView.Row]["TransmissionDate"] = DBNull.Value;
                            LockboxView.dataView[LockboxView.Row]["TransmissionTime"] = 0;
                        }
                    }
                    catch (Exception exc)
                    {
                        // Only unexpected exception types are shown. UIException and
                        // BusinessObjectException are treated as already reported.
                        if (exc.GetType() != typeof(Ice.Lib.Framework.UIException) &&
                                exc.GetType() != typeof(Ice.Common.BusinessObjectException))
                        {
                            ExceptionBox.Show(exc, ExceptionBox.ExceptionBoxIcon.Critical);
                        }

                        // Setting ProposedValue back to the current path cancels the change
                        // without throwing to the binding.
                        e.ProposedValue = CurrentBoxBankFile;
                    }
                }
                break;
            }
        }

        /// <summary>
        /// LockboxGroup view ColumnChanged event.
        /// No real business logic here.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void LockboxGroup_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            e.Row.EndEdit();

            string colName = e.Column.ColumnName;

            switch (colName)
            {
                case "LayoutID":
                if (updateReset)
                {
                    //reset file if we don't update state
                    updateReset = false;
                    Update();
                }
                break;
                //throw bankaccount change for currency management
                case "BankAcctID":
                // This raises the event without a null check, so a subscriber must be attached
                // before BankAcctID can change.
                BankAccountChange();
                break;
            }

        }

        private void LockboxGroup_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            string colName = e.Column.ColumnName;
            switch (colName)
            {
                case "LayoutID":
                string layoutChange = e.ProposedValue.ToString();

                //Make sure we are actually changing ids
                if (!string.IsNullOrEmpty(layoutChange) 
                        && !layoutChange.Equals(CurrentBoxLayout, StringComparison.OrdinalIgnoreCase))
                {
                    //JIC its not active, we only set if we are sure we know
                    setRowMod( e.Row );

                    //Update some stuff for new layout
                    if( !adapter.OnLockboxLayoutChange(layoutChange) )
                    {   
                        throw new UIException();
                    }

                    //if we have any file loaded ask them if they want to continue
                    if( GroupAnyFileLoaded )
                    {
                        if (EpiMessageBox.Show(EpiString.GetString("changeLayoutWarning"),
                                    string.Empty,
                                    MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            throw new UIException();
                        }
                        updateReset = true;
                    }
                }
                break;
                case "BankAcctID":
                string bankAccountChange = e.ProposedValue.ToString();

                //Make sure we are actually changing ids
                if (!string.IsNullOrEmpty(bankAccountChange) 
                        && !bankAccountChange.Equals(LockboxGroupView.dataView[LockboxGroupView.Row]["BankAcctID"].ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    //JIC its not active, we only set if we are sure we know
                    setRowMod( e.Row );

                    //Update some stuff for new bank account
                    if( !adapter.OnBankAcctChange(bankAccountChange) )
                    {   
                        throw new UIException();
                    }
                }
                break;
                case "PMUID":

                // Zero means no payment method, so a cleared value is accepted without a server
                // call.
                int payMethodChange = Convert.ToInt32(e.ProposedValue.ToString());

                //Make sure we want to change payment methods
                if (payMethodChange != 0 && payMethodChange != Convert.ToInt32(LockboxGroupView.dataView[LockboxGroupView.Row]["PMUID"].ToString()))
                {
                    //JIC its not active, we only set if we are sure we know
                    setRowMod(e.Row);

                    //Update some stuff for new payment method
                    if (!adapter.OnPayMethodChange(payMethodChange))
                    {
                        throw new UIException();
                    }
                }
                break;
                case "LockboxDate":
                // A null or empty proposed value makes Convert.ToDateTime throw, and the error
                // goes back to the binding.
                DateTime? DateChange = new DateTime?( Convert.ToDateTime(e.ProposedValue.ToString()));

                //Make sure we are actually changing dates
                if (DateChange != Convert.ToDateTime(LockboxGroupView.dataView[LockboxGroupView.Row]["LockboxDate"].ToString()))
                {
                    //JIC its not active, we only set if we are sure we know
                    setRowMod(e.Row);

                    //Update some stuff for new lockbox date
                    if( !adapter.OnLockboxDateChange(DateChange) )
                    {
                        throw new UIException();
                    }
                }
                break;
            }
        }
				
		/// <Summary>
		///  This method will get called right before an epiview is
		///  switched.  From here you can use the Cancel property 
		///  on the EpiViewChangingArgs object to cancel the view 
		///  switch.
        /// No real business logic here.
		/// </Summary>
		private void Transaction_EpiViewChanging(EpiViewChangingArgs args)
		{
			// set the current event -- THIS IS IMPORTANT
			SetCurrentEvent(TransactionEvent.StatusEvent);

            //always update before changing views
            if (!Update())
            {
                throw new UIException();
            }
		}

        /// <summary>
        /// Setup the Row rules in a more or less programmatic way
        /// No real business logic here.
        /// </summary>
        private void setupRowRules()
        {
            #region Lockbox View rules
            
            //disable lockboxID field on load 
            RowRule lockboxIDRowRule = new RowRule("RowMod", RuleCondition.NotEquals, "A");
            lockboxIDRowRule.AddAction(RuleAction.AddControlSettings(this, "Lockbox.LockboxID", SettingStyle.Disable));
            LockboxView.AddRowRule(lockboxIDRowRule);
             
            //disable preview file button if they have not selected bankfile
            RowRule previewBtnRowRule = new RowRule("BankFilePath", RuleCondition.Equals, "");
            previewBtnRowRule.AddAction(RuleAction.AddControlSettings(this, "Lockbox.PreviewFile", SettingStyle.Disable));
            LockboxView.AddRowRule(previewBtnRowRule);

            #endregion lockbox view

            #region LockboxGroup view rules
            //disable lockbox date and bankaccountID fields on load 
            RowRule groupHasLockboxesRowRule = new RowRule(null, 
                new RowRuleConditionDelegate2(GroupHasLockboxes), null);
            groupHasLockboxesRowRule.AddAction(RuleAction.AddControlSettings(this, 
                "LockboxGroup.LockboxDate", SettingStyle.Disable));
            groupHasLockboxesRowRule.AddAction(RuleAction.AddControlSettings(this, 
                "LockboxGroup.BankAcctID", SettingStyle.Disable));
            groupHasLockboxesRowRule.AddAction(RuleAction.AddControlSettings(this, 
                "LockboxGroup.PMUID", SettingStyle.Disable));
            LockboxGroupView.AddRowRule(groupHasLockboxesRowRule);

            // While posting runs the whole group row is disabled except GroupID, so another group
            // can still be looked up.
            RowRule groupInposting = new RowRule("PostingInProcess", RuleCondition.Equals, "True");
            groupInposting.AddAction(RuleAction.DisableRow(this, "LockboxGroup", new string[] {"GroupID"}));
            LockboxGroupView.AddRowRule(groupInposting);

            //disable lockboxes if we're posting in process
            RowRule lockboxPosting = new RowRule("LockboxGroup.PostingInProcess", RuleCondition.Equals, "True");            
            lockboxPosting.AddAction(RuleAction.DisableRow(this, "Lockbox"));
            LockboxView.AddRowRule(lockboxPosting);
            #endregion lockboxgroup view
        }

        private bool GroupHasLockboxes(RowRuleDelegateArgs args)
        {
            // The Lockbox count covers the whole table, which holds only the loaded group's rows
            // because the datasets are cleared before each fetch.
            if (adapter.LockboxGroupData.Lockbox.Count > 0 &&
            !LockboxGroupView.dataView[LockboxGroupView.Row]["RowMod"].ToString().Equals("A", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }
        #endregion virtual methods
        
		#region override adapter methods
		
		/// <Summary>
		///  Calls the BO Update and returns the result to the base-
		///  class update method.
		/// </Summary>
		protected override bool adapterUpdate()
		{
            return (adapter.Update());
		}
		
		/// <Summary>
		///  Gets a row from the database using the passed in 
		///  reference.
		/// </Summary>
		protected override bool adapterGetByID(string id)
		{
			// clear the dataset
            adapterClearDataSets();

            bool success = adapter.GetByID(id);

            ResetMenus();

            return success;
		}
		
		/// <Summary>
		///  Calls the BO GetNew method to get a blank new row.
		/// </Summary>
        protected override bool adapterGetNew()
		{
			// clear the dataset
            adapterClearDataSets();

            bool success = adapter.GetNewLockboxGroup();

            ResetMenus();

            return success;
		}
		
		/// <Summary>
		///  Calls the BO to get the Rows for the active dataview, 
		///  based on the passed in SearchOptions object.
		/// </Summary>
		/// <param name="o">SearchOptions object used to constrain the search statement.</param>
		protected override void adapterGetRows(SearchOptions o, ref bool morePages)
		{
			adapter.GetRows(o, out morePages);
		}
		
		/// <Summary>
		///  Calls the BO to Delete the passed in row.
		/// </Summary>
		/// <param name="dr">The DataRow to delete from the BO.</param>
		protected override bool adapterDelete(DataRow dr)
		{
			bool success = false;
			
			try
			{
				success = adapter.Delete(dr);
			}
			catch (Exception ex)
			{
				ExceptionBox.Show(ex, "Delete Error");
			}

			return success;
		}
		
		/// <Summary>
		///  invokes the search for the current Transaction view.
		/// </Summary>
		protected override void adapterInvokeSearch(SearchOptions o)
		{
            SearchResult = adapter.InvokeSearch(o);
		}

		/// <Summary>
		///  Calls the BO to ClearData()
		/// </Summary>
		protected override void adapterClearDataSets()
		{
            adapter.ClearData();
            adapter.ClearList();

            ResetMenus();

		}
		#endregion override adapter methods
		
		#region public interface methods
		
		/// <summary>
		/// Overide Original to handle getnew on multiple levels of the view
		/// steps down from master and starts over on each child view switch
		/// No real business logic here.
		/// </summary>
		/// <returns>True if NewRow processed correctly</returns>
		public bool GetNewLockbox()
		{
            // If the current lockbox row is already new, no second blank row is added.
            if (isNewRow(LockboxView))
            {
                return true;
            }

            //ok to add when we have an epiview that isn't new
			if(!LockboxGroupView.HasRow || LockboxGroupView.Row < 0)
			{
				return false;
			}
			
			// save the currentdataset;
			if (!Update())
            {
                return false;
            }
			
			// confirm getnew
            if (!ConfirmAddNew(false))
            {
                return false;
            }

            using (PushDisposableStatusText(Ice.Lib.Framework.EpiString.GetString("getNew"), true))
            {
                // invoke getnew
                try
                {
                    // when calling the new row method, pass in the method the ID value for the parent record,
                    // since the child will be inherited
                    adapter.GetNewLockbox(LockboxGroupView.dataView[LockboxGroupView.Row][KeyFieldName].ToString());
                    OnDataChanged();
                }
                catch (Exception ex)
                {
                    ExceptionBox.Show(ex, Ice.Lib.Framework.EpiString.GetString("getNewError"));
                }

                // The new row is taken to be last in the view, so the notify moves the focus to
                // it.
                LockboxView.Notify(new EpiNotifyArgs(this,
                    LockboxView.dataView.Count - 1,
                    EpiTransaction.NotifyType.Initialize));
            }

            ResetMenus();
            
            return true;
		}
		
		/// <summary>
		/// When they click the drop down list and it selects "New" invoke
		/// a query for more current data. otherwise implement base behavior
		/// No business logic handled here.
		/// </summary>
		/// <param name="EpiBinding"></param>
		protected override void OnButtonClick(string EpiBinding)
		{
			switch(EpiBinding)
            {
                case "LockboxGroup.Search":
					SearchOptions opts = new SearchOptions(SearchMode.ShowDialog);

					opts.SelectMode = SelectMode.SingleSelect;
					
					opts.DataSetMode = DataSetMode.RowsDataSet;
					
					InvokeSearch(opts);
                break;
                case "Lockbox.BankFile":
                getBankFile();
                break;
                case "Lockbox.PreviewFile":
                // currentLoad must be set before the transfer starts, because FileTransferComplete
                // uses it to choose preview or load.
                currentLoad = LoadProcess.Preview;
                // In the web client the file is read and parsed here. The desktop client sends the
                // file to the server and the server builds the preview.
                if (FormFunctions.IsEWA())
                {
                    previewFileEWA();
                }
                else
                {
                    previewFile();
                }
                break;
			}
		}

        private void previewFileEWA()
        {
            if (!LockboxGroupView.HasRow)
            {
                return;
            }

            if (!LockboxView.HasRow)
            {
                return;
            }

            string fullFileToUpload = CurrentBoxBankFile;
            if(string.IsNullOrEmpty(fullFileToUpload) || !System.IO.File.Exists(fullFileToUpload))
            {
                return;
            }
			
			try
			{
                string[] linesPreview = System.IO.File.ReadAllLines(fullFileToUpload);
                // An empty file gives no preview dialog.
                if(linesPreview.Length == 0)
                {
                    return;
                }

                PreviewDS = GetPreviewDataSet(linesPreview);

				PreviewForm frmPreview = new PreviewForm(this);
				frmPreview.ShowDialog();
			}
			catch (Exception ex)
			{
                EpiMessageBox.Show(ex.Message);
			}

        }


        /// <summary>
        /// Create DataSet From BankFile. Each Positional file needs to be transformed
        /// into a simpler ds to search through
        /// No real business logic here.
        /// </summary>
        /// <param name="linesPreview">Actual bank file lines</param>
        /// <returns>New DS</returns>
        private DataSet GetPreviewDataSet(string[] linesPreview)
        {
            string recordTypesValid = "1456789";
            string recordType = string.Empty;
            // Single quotes are doubled so a layout ID that contains a quote does not break the
            // DataTable filter expression.
            string whereClause = string.Format("LayoutID = '{0}'", CurrentBoxLayout.Replace("'", "''"));

            layoutAdapter.ClearData();

            layoutAdapter.GetByID(CurrentBoxLayout);
  
            // An unknown layout gives an empty DataSet rather than an exception.
            if(layoutAdapter.LockboxLayoutData.LockboxLayoutHead.Count == 0)
            {
                return new DataSet();
            }


            DataTable dtReports = new DataTable();
            DataColumn dataCol;

            DataRow dRow;

            #region add columns to ds/ds table
            //Add some static columns
            dataCol = new DataColumn("LineNbr");
            dataCol.Caption = "Line Number";
            dtReports.Columns.Add(dataCol);

            //dynamic columns based on layout
            foreach (DataRow drCol in layoutAdapter.LockboxLayoutData.LockboxLayoutDtl.Select(whereClause))
            {
                // The column name is the record type plus the field ID, so the same field ID under
                // different record types gets separate columns. The row loop below builds the same
                // key.
                string fieldName = drCol["RecordTypeID"].ToString() + drCol["FieldID"].ToString();
                string fieldLabel = drCol["LayoutFldFieldName"].ToString();
                string fieldFormat = drCol["FieldFormat"].ToString();

                dataCol = new DataColumn(fieldName);
                dataCol.Caption = fieldLabel;

                //Set data types based on the field format
                if (fieldFormat.Equals("decimal", StringComparison.OrdinalIgnoreCase))
                {
                    dataCol.DataType = typeof(decimal);
                }

                dtReports.Columns.Add(dataCol);
            }

            //Add recordtype
            dataCol = new DataColumn("RecordType");   
            dataCol.Caption = "RecordType";
            dtReports.Columns.Add(dataCol);

            #endregion add columns

            int RecordIDEnd = 1;
            // Layout head row 0 is the only place the decimal position is read; every decimal
            // field in the file uses it.
            int decPointPos = layoutAdapter.LockboxLayoutData.LockboxLayoutHead[0].DecPointPos;

            int lineNbr = 0;

            foreach (string sRec in linesPreview)
            {
                // The line number is counted before blank and skipped lines are filtered out, so
                // LineNbr always matches the physical line in the bank file.
                lineNbr++;

                if (string.IsNullOrEmpty(sRec))
                {
                    continue;
                }

                //this is the record type, Bank Header(1)...
                recordType = sRec.Substring(0, RecordIDEnd);

                //pre parse to not include non used lines
                if (!recordTypesValid.Contains(recordType))
                {
                    continue;
                }

                dRow = dtReports.NewRow();

                string sContents = string.Empty;

                //read all layout details and populate data source
                foreach (DataRow drLayout in layoutAdapter.LockboxLayoutData.LockboxLayoutDtl.Select(whereClause))
                {
                    //only the current type
                    if (!recordType.Equals(drLayout["RecordTypeID"].ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }


                    //Find field record
                    string colName = recordType + drLayout["FieldID"].ToString();
                    string formatField = drLayout["FieldFormat"].ToString();
                    

                    try
                    {
                        //Get value of current field in file layout
                        int posIni = Convert.ToInt32(drLayout["OffSet"].ToString());
                        int lengthField = Convert.ToInt32(drLayout["Length"].ToString());

                        // Offsets in the layout are 1-based, so offset 1 with length 8 takes
                        // characters 0 to 7. A line shorter than offset plus length throws here,
                        // and the catch below falls back to zero or empty for that field.
                        sContents = sRec.Substring(posIni - 1, lengthField);

                        if (formatField.Equals("decimal", StringComparison.OrdinalIgnoreCase))
                        {
                            //where does the decimal go
                            int requiredLength = 0;
                            // A trailing minus sign is kept in place and the separator goes before
                            // it. For example, with DecPointPos 2, "0001250-" becomes "00012.50-".
                            if (sContents[sContents.Length - 1].Equals('-'))
                            {
                                requiredLength = 1;
                            }
                            //credit can be in negative
                            sContents = sContents.Insert(sContents.Length - decPointPos - requiredLength, System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                            
                            decimal plainNumber;
                            // If the text will not parse it is stored as zero, so assigning it to
                            // a decimal column cannot throw.
                            if(!decimal.TryParse(sContents, out plainNumber))
                            {
                                sContents = decimal.Zero.ToString();
                            }
                        }
                    }
                    catch
                    {
                        //parsing failed for some reason, lets keep going with default values
                        sContents = formatField.Equals("decimal", StringComparison.OrdinalIgnoreCase) ? decimal.Zero.ToString() : string.Empty;
                    }

                    dRow[colName] = sContents;
                }


                dRow["RecordType"] = recordType;
                dRow["LineNbr"] = lineNbr;
                dtReports.Rows.Add(dRow);

            }

            DataSet previewDataSet = new DataSet();
            previewDataSet.Tables.Add(dtReports);

            return previewDataSet;
        }

        /// <summary>
        /// Match current group against bank file for preview
        /// No business logic handled here.
        /// </summary>
        private void previewFile()
        {
            if (string.IsNullOrEmpty(CurrentBoxBankFile) || !System.IO.File.Exists(CurrentBoxBankFile))
            {
                EpiMessageBox.Show(Ice.Lib.Framework.EpiString.GetString("invalidFile"));
                return;
            }

            ensureImportFileHelper();
            importFileHelper.ImportFileList.Clear();
            importFileHelper.ImportFileList.Add(CurrentBoxBankFile);
            importFileHelper.StartImport();
        }
		
		/// <summary>
		/// Called to invoke the search dialog from the UI side.
		/// No real business logic here.
		/// </summary>
		/// <param name="o">SearchOptions object passed for the
		/// current query for the specified view.</param>
		public override void InvokeSearch(SearchOptions opts)
		{
			// if update fails then return now
			if(!Update())
			{
				return;
			}

			PushStatusText(EpiString.GetString("retrievingData"), true);

			//if we have a Search Result, get the first row and go to it
			if( adapter.InvokeSearch(opts) == DialogResult.OK && adapter.LockboxGroupList.LockboxGroupList.Count > 0 )
			{
                string sGroupID = adapter.LockboxGroupList.LockboxGroupList[0]["GroupID"].ToString();

                GetByID(sGroupID);

				NotifyAll();
				
				ResetMenus();
			}

			PopStatus();
		}

		/// <summary>
		/// Calls Update in base class after doing 
		/// any client-side processing needed before saving to the DB
		/// </summary>
		/// <returns>True - continue normal processing in base-class Update
		/// false - quit Update now</returns>
		public override bool Update()
		{
			bool success = false;

			//No changes so do nothing
			if (!adapter.LockboxGroupData.HasChanges())
			{
				return true;
			}

			if(!ConfirmUpdate(false))
			{
				return false;
			}

			//abort the current event
			if(DialogReject)
			{
				undoChanges();
				return true;
			}

			PushStatusText(EpiString.GetString("savingData"), true);
			try
			{
				// call the adapter update
                success = adapterUpdate();

                LockboxGroupView.Notify(new EpiNotifyArgs(this,
                    LockboxGroupView.Row, LockboxGroupView.Column));
                OnDataChanged();
			}
			catch (Exception e)
			{
                ExceptionBox.Show(e, "Update Error");
                success = false;
			}
			finally
			{
				PopStatus();
				ResetMenus();
			}

			// return so that the base-class can perform end-of-transaction duties.
			return success;
		}
		
		#endregion public interface methods
		
		#region Disposeable implementation

		/// <Summary>
		/// Cleanup all resources and intefaces. Dereference events handlers
		/// </Summary>
        /// <param name="disposing"></param>
		public override void Dispose(bool disposing)
		{
            if (disposing)
            {
                // dereference all the events!
                try
                {
					
                    EpiViewChanging -= new EpiViewChanging(this.Transaction_EpiViewChanging);
					
                    adapter.LockboxGroupData.Lockbox.ColumnChanging -= new DataColumnChangeEventHandler(Lockbox_ColumnChanging);
                    adapter.LockboxGroupData.Lockbox.ColumnChanged -= new DataColumnChangeEventHandler(Lockbox_ColumnChanged);

                    adapter.LockboxGroupData.LockboxGroup.ColumnChanging -= new DataColumnChangeEventHandler(LockboxGroup_ColumnChanging);
                    adapter.LockboxGroupData.LockboxGroup.ColumnChanged -= new DataColumnChangeEventHandler(LockboxGroup_ColumnChanged);

                    if (importFileHelper != null)
                    {
                        importFileHelper.FileTransferComplete -= new FileTransferCompleteHandler(this.ImportFileHelper_FileTransferComplete);
                    }
                }
                catch
                {
                    EpiMessageBox.Show(Ice.Lib.Framework.EpiString.GetString("EventDeregError") + Name);
                }

                // dispose the data views, sets flag in base class
                if (LockboxGroupView != null)
                {
                    LockboxGroupView.Dispose();
                }

                if (LockboxView != null)
                {
                    LockboxView.Dispose();
                }

                if (adapter != null)
                {
                    adapter.Dispose();
                }

                if (layoutAdapter != null)
                {
                    layoutAdapter.Dispose();
                }

            }

            // call the base class
			base.Dispose(disposing);
		}
		#endregion Disposeable implementation
        
		#region Toolbar and Menu functions
		public void ResetMenus()
		{
            bool hasLockbox = LockboxView.dataView.Count > 0;
            // ProcessGroup is enabled only when the view has lockboxes and none are still waiting
            // to load.
            bool needsProcessing = hasLockbox && LockboxView.dataView.Table.Select("ReadyToProcess = 0").Length == 0;
            bool hasGroup = LockboxGroupView.dataView.Count > 0;

			EnableMenu("LoadFile", !IsGroupBeingProcessed && hasLockbox);
			
			EnableMenu("ProcessGroup", !IsGroupBeingProcessed && needsProcessing );
			
			EnableMenu("EpiAddNewNEWLB", hasGroup);
		}
		
		private void EnableMenu(string toolKey, bool enable)
		{
			// The tools collection has to be assigned through TC before any method that calls
			// ResetMenus runs, or the indexer fails.
			tc[toolKey].SharedProps.Enabled = enable;
        }

        public void LoadFile()
        {
            if(!Update())
            {
                return;
            }
			
			try
			{
                // Reloading a file that is already loaded needs the user to confirm.
                if (FileAlreadyLoaded)
                {
                    if (EpiMessageBox.Show(EpiString.GetString("fileAlreadyLoaded"),
                                string.Empty,
                                MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return;
                    }
                }

                if (string.IsNullOrEmpty(CurrentBoxBankFile) || !System.IO.File.Exists(CurrentBoxBankFile))
                {
                    EpiMessageBox.Show(Ice.Lib.Framework.EpiString.GetString("invalidFile"));
                    return;
                }

                // The mode is set before StartImport, because the transfer-complete handler runs
                // the server load from it.
                currentLoad = LoadProcess.Load;

                ensureImportFileHelper();
                importFileHelper.ImportFileList.Clear();
                importFileHelper.ImportFileList.Add(CurrentBoxBankFile);
                importFileHelper.StartImport();
            }
			catch (Exception ex)
			{
                ExceptionBox.Show(ex);
            }
        }
        
        public void ProcessGroup()
        {
            if(!Update())
            {
                return;
            }

            using (PushDisposableStatusText(EpiString.GetString("ProcessingGroup"), true))
            {
                try
                {
                    LaunchFormOptions args = new LaunchFormOptions();
                    args.ValueIn = LockboxGroupView.dataView[LockboxGroupView.Row]["GroupID"].ToString();
                    args.IsModal = true;
                    ProcessCaller.LaunchForm(this, "Erp.UIProc.LockBoxProcess", args);
                    // The datasets are cleared after the posting form closes, because the posting
                    // run changes the group's state.
                    ClearDataSets();
                    return;
                }
                catch (Exception ex)
                {
                    ExceptionBox.Show(ex);
                    return;
                }
            }
            
        }
        #endregion Toolbar and Menu functions

         #region Providex calls for importing
         
        private void getBankFile()
        {
            try
            {
                ensureImportFileHelper();
                importFileHelper.ImportFileList.Clear();
                // ImportFileResult runs after the dialog closes and copies the first chosen file
                // into BankFilePath. That fires the ColumnChanging checks.
                importFileHelper.BrowseForImportFile(ImportFileResult);
            }
            catch (UIException e)
            {
                ExceptionBox.Show(e);
            }
        }

        // The helper is made where it is first needed: browsing, preview or load.
        private void ensureImportFileHelper()
        {
            if (importFileHelper == null)
            {
                importFileHelper = new ImportFileHelper(this);
                importFileHelper.DisplayMessage = false;
                importFileHelper.MultiSelect = false;
                importFileHelper.FileFilter = "Text (*.txt)|*.txt|All files (*.*)|*.*";
                importFileHelper.FileTransferComplete += new FileTransferCompleteHandler(this.ImportFileHelper_FileTransferComplete);
            }
        }

        private void ImportFileResult(DialogResult dr)
        {
            var importFiles = importFileHelper.ImportFileList;
            if (dr == DialogResult.OK && importFiles.Count > 0 && System.IO.File.Exists(importFiles[0]))
            {
                try
                {
                    // The first selected path is written through BeginEdit and EndEdit, so the
                    // ColumnChanging and ColumnChanged handlers run on a committed edit.
                    LockboxView.dataView[LockboxView.Row].BeginEdit();
                    LockboxView.dataView[LockboxView.Row]["BankFilePath"] = importFileHelper.ImportFileList[0];
                    LockboxView.dataView[LockboxView.Row].EndEdit();

                    EpiNotifyArgs args = new EpiNotifyArgs(this, LockboxView.Row, true, LockboxView.Column);
                    // Only the current grid row is refreshed.
                    args.ChangeGridPropsCurrentRowOnly = true;
                    LockboxView.Notify(args);
                }
                catch (Exception ex)
                {
                    ExceptionBox.Show(ex);
                }
            }
        }
        #endregion Providex calls for importing

        #region IEpiTransactionImport implementation
        public void ImportFile(string FileToImport)
        {
            //Save server file path
            currentServerFile = FileToImport;
        }

        /// <summary>
        /// called when file has been transferd to server
        /// No real business logic here.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImportFileHelper_FileTransferComplete(object sender, EventArgs e)
        {
            if (currentLoad == LoadProcess.Load)
            {
                using (PushDisposableStatusText(EpiString.GetString("LoadingFile"), true))
                {
                    try
                    {
                        string sResponse;

                        // The group and lockbox IDs are read when the transfer ends, so the
                        // current rows must still be the ones chosen when the load started.
                        adapter.LoadFile(CurrentGroupID, CurrentBoxID, currentServerFile, out sResponse);
                    
                        //Display info if we have it
                        if (!string.IsNullOrEmpty(sResponse))
                        {
                            MessageBox.Show(sResponse, EpiString.GetString("messageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionBox.Show(ex);
                    }
                    finally
                    {
                        EpiBaseForm.IsEpiReadOnly = false;
                        // Refresh runs in finally, so the load status from the server is reread
                        // even when the load throws.
                        Refresh();
                    }
                }
            }
            else if (currentLoad == LoadProcess.Preview)
            {
                using (PushDisposableStatusText(EpiString.GetString("LoadingPreview"), true))
                {
                    try
                    {
                        PreviewDS = adapter.GeneratePreviewDS(CurrentBoxLayout, currentServerFile);

                        // A null preview returns before the dialog, but the finally block still
                        // clears read-only and resets the menus.
                        if (PreviewDS == null)
                        {
                            return;
                        }

                        PreviewForm frmPreview = new PreviewForm(this);
                        frmPreview.ShowDialog();
                    }
                    catch (Exception ex)
                    {
                        ExceptionBox.Show(ex);
                    }
                    finally
                    {
                        EpiBaseForm.IsEpiReadOnly = false;
                        NotifyAll();
                        ResetMenus();
                    }
                }
            }
        }
        #endregion IEpiTransactionImport implementation


        #region IEpiTranBehavior Members
        Ice.Lib.Framework.EpiBaseForm IEpiTranBehavior.EpiBaseForm
        {
            get
            {
                return base.EpiBaseForm;
            }
            set
            {
                base.EpiBaseForm = value;
            }
        }

        void IEpiTranBehavior.PushStatusText(string text, bool hourGlass)
        {
            base.PushStatusText(text, hourGlass);
        }

        void IEpiTranBehavior.PopStatus()
        {
            base.PopStatus();
        }

        Ice.Core.Session IEpiTranBehavior.CoreSession
        {
            get
            {
                return base.CoreSession;
            }
        }
        #endregion
    }
}
