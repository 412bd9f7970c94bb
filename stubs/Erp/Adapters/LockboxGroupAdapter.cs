// Stand-in for the client adapter of the ERP server's lockbox group business object, with the
// business object's own work done in process against the server store (LockboxServer): new
// groups and lockboxes, reading, checking and saving changes, deleting, the group search, the
// field-change checks, loading a bank file and previewing it with the group's layout.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Erp.BO;
using Erp.Server;
using Ice.Common;
using Ice.Lib.Searches;

namespace Erp.Adapters
{
    public class LockboxGroupAdapter : Ice.Lib.Framework.EpiBaseAdapter
    {
        // Columns that only the server sets: Update does not take them from the client's rows.
        private static readonly string[] serverColumns =
        {
            "Company", "PostingInProcess", "CreatedBy", "CreatedOn", "ChangedBy", "ChangedOn", "ProcessedDate",
            "ReadyToProcess", "TransmissionDate", "TransmissionTime", "ErrorMsg", "HasError", "SysRevID", "RowMod"
        };

        public LockboxGroupAdapter(object transaction) : base(transaction)
        {
            LockboxGroupData = new LockboxGroupDataSet();
            LockboxGroupList = new LockboxGroupListDataSet();
            PrimarySearchForm = "LockboxGroupSearch";
        }

        public LockboxGroupDataSet LockboxGroupData { get; private set; }

        public LockboxGroupListDataSet LockboxGroupList { get; private set; }

        /// <summary>The current group: the one LockboxGroup row of the data set.</summary>
        private DataRow GroupRow
        {
            get { return Live(LockboxGroupData.LockboxGroup).FirstOrDefault(); }
        }

        public bool GetNewLockboxGroup()
        {
            DateTime today = DateTime.Today;
            AddRow(LockboxGroupData.LockboxGroup, "Company", Session.CompanyID, "BaseCurrencyCode", LockboxServer.BaseCurrencyCode,
                "ActiveUserID", Session.UserID, "CreatedBy", Session.UserID, "LockboxDate", today,
                "FiscalYear", today.Year, "FiscalPeriod", today.Month, "RowMod", "A");
            return true;
        }

        public void GetNewLockbox(string groupID)
        {
            AddRow(LockboxGroupData.Lockbox, "Company", Session.CompanyID, "GroupID", groupID,
                "SysRowID", Guid.NewGuid(), "RowMod", "A");
        }

        public bool GetByID(string groupID)
        {
            return LoadGroups(LockboxServer.FindGroup(groupID)) == 1;
        }

        /// <summary>
        /// The options are ignored here, and every group of the company is loaded with morePages
        /// always false. The real adapter applies the options' filter and page size and reports
        /// whether more pages follow.
        /// </summary>
        public void GetRows(SearchOptions options, out bool morePages)
        {
            LoadGroups(LockboxServer.Find("LockboxGroup", "Company", Session.CompanyID));
            morePages = false;
        }

        /// <summary>
        /// The options are ignored here. The list always holds all the company's groups, and the
        /// choice is made in a SearchDialog. The real adapter applies the options to the search it
        /// runs.
        /// </summary>
        public DialogResult InvokeSearch(SearchOptions options)
        {
            DataTable list = LockboxGroupList.LockboxGroupList;
            ClearList();
            foreach (DataRow group in LockboxServer.Find("LockboxGroup", "Company", Session.CompanyID))
            {
                list.Rows.Add(list.Columns.Cast<DataColumn>().Select(column => group[column.ColumnName]).ToArray());
            }
            list.AcceptChanges();
            DataRow chosen = SearchDialog.Show(list, "Lockbox Group Search");
            if (chosen == null)
            {
                ClearList();
                return DialogResult.Cancel;
            }
            string chosenID = chosen["GroupID"].ToString();
            foreach (DataRow row in list.Rows.Cast<DataRow>().Where(row => !LockboxServer.Same(row["GroupID"], chosenID)).ToArray())
            {
                list.Rows.Remove(row);
            }
            return DialogResult.OK;
        }

        public void ClearData()
        {
            LockboxGroupData.Lockbox.Clear();
            LockboxGroupData.LockboxGroup.Clear();
        }

        public void ClearList()
        {
            LockboxGroupList.LockboxGroupList.Clear();
        }

        public bool OnLockboxLayoutChange(string layoutID)
        {
            return LockboxServer.Find("LockboxLayoutHead", "LayoutID", layoutID, "ReadyToUse", true).Length > 0;
        }

        public bool OnBankAcctChange(string bankAcctID)
        {
            DataRow group = GroupRow;
            if (group == null || LockboxServer.Find("BankAcct", "BankAcctID", bankAcctID, "CurrencyCode", group["BaseCurrencyCode"]).Length == 0)
            {
                return false;
            }
            group["PMUID"] = 0;
            return true;
        }

        public bool OnPayMethodChange(int pmuid)
        {
            DataRow group = GroupRow;
            return group != null && LockboxServer.Find("BankPayMethod", "PMUID", pmuid, "BankAcctID", group["BankAcctID"], "Inactive", false).Length > 0;
        }

        public bool OnLockboxDateChange(DateTime? date)
        {
            DataRow group = GroupRow;
            if (date == null || group == null)
            {
                return false;
            }
            // Fiscal periods are plain calendar months.
            group["FiscalYear"] = date.Value.Year;
            group["FiscalPeriod"] = date.Value.Month;
            group["FiscalYearSuffix"] = string.Empty;
            return true;
        }

        /// <summary>Refuses all the changes if one is wrong; else stores them and gives the data set the server's values.</summary>
        public bool Update()
        {
            LockboxGroupDataSet data = LockboxGroupData;
            if (!data.HasChanges())
            {
                return true;
            }
            foreach (DataRow group in Changed(data.LockboxGroup))
            {
                CheckGroup(group);
            }
            foreach (DataRow box in Changed(data.Lockbox))
            {
                CheckLockbox(box);
            }

            DateTime now = DateTime.Now;
            foreach (DataRow row in Rows(data.Lockbox, DataRowState.Deleted).Concat(Rows(data.LockboxGroup, DataRowState.Deleted)))
            {
                DeleteOnServer(row);
            }
            foreach (DataRow row in Changed(data.LockboxGroup).Concat(Changed(data.Lockbox)))
            {
                // A changed layout or bank file makes the loads done with the old one stale.
                DataRow stored = StoredRow(row);
                bool isGroup = row.Table.TableName == "LockboxGroup";
                string watched = isGroup ? "LayoutID" : "BankFilePath";
                if (stored != null && !LockboxServer.Same(stored[watched], row[watched]))
                {
                    foreach (DataRow box in isGroup ? LockboxServer.Find("Lockbox", "Company", Session.CompanyID, "GroupID", stored["GroupID"]) : new[] { stored })
                    {
                        ResetLoad(box);
                    }
                }
                Store(row, stored, now);
            }
            LockboxServer.Commit();
            foreach (DataRow row in Live(data.LockboxGroup).Concat(Live(data.Lockbox)))
            {
                CopyChangedValues(StoredRow(row), row);
            }
            data.AcceptChanges();
            return true;
        }

        /// <summary>Deletes a group with its lockboxes, or one lockbox, on the server and in the data set.</summary>
        public bool Delete(DataRow row)
        {
            bool saved = row.RowState != DataRowState.Added
                && (row.RowState == DataRowState.Deleted || !LockboxServer.Same(row["RowMod"], "A"));
            if (saved)
            {
                DeleteOnServer(row);
                LockboxServer.Commit();
            }
            bool isGroup = row.Table.TableName == "LockboxGroup" && row.RowState != DataRowState.Deleted;
            DataRow[] boxes = isGroup ? Live(LockboxGroupData.Lockbox).Where(box => LockboxServer.Same(box["GroupID"], row["GroupID"])).ToArray() : new DataRow[0];
            foreach (DataRow gone in boxes.Concat(new[] { row }))
            {
                if (gone.RowState != DataRowState.Deleted && gone.RowState != DataRowState.Detached)
                {
                    gone.Delete();
                }
                if (gone.RowState == DataRowState.Deleted)
                {
                    gone.AcceptChanges();
                }
            }
            return true;
        }

        /// <summary>Reads a bank file with the group's layout into the stored lockbox's load state.</summary>
        public void LoadFile(string groupID, string lockboxID, string serverFile, out string response)
        {
            DataRow group = LockboxServer.FindGroup(groupID);
            DataRow box = LockboxServer.FindLockbox(groupID, lockboxID);
            Require(group != null && box != null, string.Format("Lockbox {0} of group {1} does not exist.", lockboxID, groupID));
            string[] lines = ReadServerFile(serverFile);
            int decPointPos;
            DataRow[] fields = LayoutFields(group["LayoutID"].ToString(), out decPointPos);

            List<string> errors = new List<string>();
            int details = 0;
            decimal total = 0;
            object date = DBNull.Value;
            int time = 0;
            foreach (int i in Enumerable.Range(0, lines.Length).Where(n => lines[n].Trim().Length > 0))
            {
                string type = lines[i].Substring(0, 1);
                DataRow[] typeFields = fields.Where(field => LockboxServer.Same(field["RecordTypeID"], type)).ToArray();
                if (typeFields.Length == 0)
                {
                    errors.Add(string.Format("Line {0}: unknown record type '{1}'.", i + 1, type));
                    continue;
                }
                int errorsBefore = errors.Count;
                decimal amount = 0;
                foreach (DataRow field in typeFields)
                {
                    string problem;
                    object value = ReadField(lines[i], field, decPointPos, out problem);
                    if (problem != null)
                    {
                        errors.Add(string.Format("Line {0}: {1}", i + 1, problem));
                    }
                    else if (type == "6" && value is decimal)
                    {
                        amount += (decimal)value;
                    }
                    else if (type == "1" && Format(field) == "date")
                    {
                        date = ToDate((string)value);
                    }
                    else if (type == "1" && Format(field) == "time")
                    {
                        time = ToTime((string)value);
                    }
                }
                if (type == "6" && errors.Count == errorsBefore)
                {
                    details++;
                    total += amount;
                }
            }

            int lineErrors = errors.Count;
            if (details == 0)
            {
                errors.Add("No usable detail (type 6) record: the file was not loaded.");
            }
            box["ReadyToProcess"] = details > 0;
            box["ErrorMsg"] = string.Join(Environment.NewLine, errors);
            box["HasError"] = errors.Count > 0;
            box["TransmissionDate"] = date;
            box["TransmissionTime"] = time;
            box["ChangedBy"] = Session.UserID;
            box["ChangedOn"] = DateTime.Now;
            box["SysRevID"] = (long)box["SysRevID"] + 1;
            LockboxServer.Commit();
            response = details > 0
                ? string.Format(CultureInfo.InvariantCulture, "Lockbox {0}: {1} detail records loaded, total amount {2:0.00}, {3} errors",
                    lockboxID, details, total, lineErrors)
                : string.Format("Lockbox {0}: not loaded, no usable detail record, {1} errors", lockboxID, lineErrors);
        }

        /// <summary>The bank file as the preview shows it: a column per layout field, a row per record line.</summary>
        public DataSet GeneratePreviewDS(string layoutID, string serverFile)
        {
            string[] lines = ReadServerFile(serverFile);
            int decPointPos;
            DataRow[] fields = LayoutFields(layoutID, out decPointPos);

            DataTable table = new DataTable("Preview");
            table.Columns.Add("LineNbr", typeof(int)).Caption = "Line Number";
            foreach (DataRow field in fields)
            {
                Type type = Format(field) == "decimal" ? typeof(decimal) : typeof(string);
                table.Columns.Add(field["RecordTypeID"].ToString() + field["FieldID"], type).Caption = field["LayoutFldFieldName"].ToString();
            }
            table.Columns.Add("RecordType", typeof(string)).Caption = "Record Type";

            foreach (int i in Enumerable.Range(0, lines.Length).Where(n => lines[n].Length > 0 && "1456789".IndexOf(lines[n][0]) >= 0))
            {
                string type = lines[i].Substring(0, 1);
                DataRow row = table.NewRow();
                row["LineNbr"] = i + 1;
                row["RecordType"] = type;
                foreach (DataRow field in fields.Where(field => LockboxServer.Same(field["RecordTypeID"], type)))
                {
                    string problem;
                    row[type + field["FieldID"]] = ReadField(lines[i], field, decPointPos, out problem);
                }
                table.Rows.Add(row);
            }
            table.AcceptChanges();
            DataSet preview = new DataSet("PreviewDS");
            preview.Tables.Add(table);
            return preview;
        }

        /// <summary>
        /// Reads one field of a line as its layout row says: a decimal for "decimal" fields (0 where it cannot
        /// be read), otherwise the trimmed text ("" where the line is too short); problem says what is wrong.
        /// </summary>
        private static object ReadField(string line, DataRow field, int decPointPos, out string problem)
        {
            int offSet = (int)field["OffSet"];
            int length = (int)field["Length"];
            string format = Format(field);
            string name = string.Format("{0} ({1}{2})", field["LayoutFldFieldName"], field["RecordTypeID"], field["FieldID"]);
            problem = null;
            if (offSet < 1 || line.Length < offSet - 1 + length)
            {
                problem = string.Format("the line is too short for {0}, which ends at column {1}.", name, offSet - 1 + length);
                return format == "decimal" ? (object)0m : string.Empty;
            }
            string text = line.Substring(offSet - 1, length).Trim();
            if (format == "decimal")
            {
                // The decimal point goes decPointPos digits from the right; a trailing '-' is the sign.
                bool negative = text.EndsWith("-");
                string digits = negative ? text.Substring(0, text.Length - 1) : text;
                string padded = digits.PadLeft(decPointPos + 1, '0');
                decimal value;
                if (digits.Length == 0 || !digits.All(char.IsDigit) || !decimal.TryParse(padded.Insert(padded.Length - decPointPos, "."),
                    NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value))
                {
                    problem = string.Format("{0} '{1}' is not a number.", name, text);
                    return 0m;
                }
                return negative ? -value : value;
            }
            if ((format == "date" && ToDate(text) == null) || (format == "time" && ToTime(text) < 0))
            {
                problem = string.Format("{0} '{1}' is not a {2}.", name, text, format == "date" ? "date (YYMMDD or YYYYMMDD)" : "time (HHMM)");
            }
            return text;
        }

        private static DateTime? ToDate(string text)
        {
            DateTime date;
            string pattern = text.Length == 8 ? "yyyyMMdd" : "yyMMdd";
            return DateTime.TryParseExact(text, pattern, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : (DateTime?)null;
        }

        /// <summary>HHMM as an int (0930 is 930), or -1 where it is not a time.</summary>
        private static int ToTime(string text)
        {
            int time;
            return text.Length == 4 && int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out time)
                && time / 100 < 24 && time % 100 < 60 ? time : -1;
        }

        private static string Format(DataRow field)
        {
            return field["FieldFormat"].ToString().Trim().ToLowerInvariant();
        }

        private static DataRow[] LayoutFields(string layoutID, out int decPointPos)
        {
            DataRow head = LockboxServer.Find("LockboxLayoutHead", "LayoutID", layoutID).FirstOrDefault();
            decPointPos = head == null ? 0 : (int)head["DecPointPos"];
            return LockboxServer.Find("LockboxLayoutDtl", "LayoutID", layoutID);
        }

        private static string[] ReadServerFile(string serverFile)
        {
            string path = string.IsNullOrEmpty(serverFile) ? string.Empty : Path.Combine(LockboxServer.FileFolder, serverFile);
            Require(File.Exists(path), string.Format("The file '{0}' is not on the server.", serverFile));
            return File.ReadAllLines(path);
        }

        private void CheckGroup(DataRow group)
        {
            string groupID = group["GroupID"].ToString();
            string bankAcctID = group["BankAcctID"].ToString();
            int pmuid = (int)group["PMUID"];
            Require(groupID.Trim().Length > 0, "Enter a Group ID.");
            Require(group.RowState != DataRowState.Added || LockboxServer.FindGroup(groupID) == null,
                string.Format("Lockbox group {0} already exists.", groupID));
            Require(group.RowState != DataRowState.Modified || LockboxServer.Same(Original(group, "GroupID"), groupID),
                "The Group ID of a saved group cannot be changed.");
            Require(group["LayoutID"].ToString() == "" || LockboxServer.Find("LockboxLayoutHead", "LayoutID", group["LayoutID"]).Length > 0,
                string.Format("Layout {0} is not known.", group["LayoutID"]));
            Require(bankAcctID == "" || LockboxServer.Find("BankAcct", "BankAcctID", bankAcctID).Length > 0,
                string.Format("Bank account {0} is not known.", bankAcctID));
            Require(pmuid == 0 || LockboxServer.Find("BankPayMethod", "PMUID", pmuid, "BankAcctID", bankAcctID).Length > 0,
                string.Format("Payment method {0} is not known for bank account '{1}'.", pmuid, bankAcctID));
        }

        private void CheckLockbox(DataRow box)
        {
            string groupID = box["GroupID"].ToString();
            string lockboxID = box["LockboxID"].ToString();
            Require(lockboxID.Trim().Length > 0, "Enter a Lockbox ID.");
            Require(LockboxServer.FindGroup(groupID) != null || Rows(LockboxGroupData.LockboxGroup, DataRowState.Added)
                .Any(group => LockboxServer.Same(group["GroupID"], groupID)),
                string.Format("Lockbox group '{0}' of lockbox {1} is not known.", groupID, lockboxID));
            Require(box.RowState != DataRowState.Modified
                || (LockboxServer.Same(Original(box, "LockboxID"), lockboxID) && LockboxServer.Same(Original(box, "GroupID"), groupID)),
                "The Lockbox ID of a saved lockbox cannot be changed.");
            int sameInDataSet = Live(LockboxGroupData.Lockbox).Count(other =>
                LockboxServer.Same(other["GroupID"], groupID) && LockboxServer.Same(other["LockboxID"], lockboxID));
            Require(sameInDataSet == 1 && (box.RowState != DataRowState.Added || LockboxServer.FindLockbox(groupID, lockboxID) == null),
                string.Format("Lockbox {0} already exists in group {1}.", lockboxID, groupID));
        }

        /// <summary>Refuses the call, with the message given, where the condition does not hold.</summary>
        private static void Require(bool condition, string message)
        {
            if (!condition)
            {
                throw new BusinessObjectException(message);
            }
        }

        /// <summary>Copies a client row's values into its stored row (a new one where stored is null) and stamps it.</summary>
        private void Store(DataRow row, DataRow stored, DateTime now)
        {
            if (stored == null)
            {
                stored = LockboxServer.Table(row.Table.TableName).Rows.Add();
                stored["Company"] = Session.CompanyID;
                stored["CreatedBy"] = Session.UserID;
                stored["CreatedOn"] = now;
            }
            foreach (DataColumn column in row.Table.Columns)
            {
                if (Array.IndexOf(serverColumns, column.ColumnName) < 0)
                {
                    stored[column.ColumnName] = row[column];
                }
            }
            stored["ChangedBy"] = Session.UserID;
            stored["ChangedOn"] = now;
            if (stored.Table.Columns.Contains("SysRevID"))
            {
                stored["SysRevID"] = (long)stored["SysRevID"] + 1;
            }
        }

        /// <summary>Removes a client row's group (with its lockboxes) or lockbox from the store.</summary>
        private void DeleteOnServer(DataRow row)
        {
            object groupID = Original(row, "GroupID");
            IEnumerable<DataRow> stored = row.Table.TableName == "LockboxGroup"
                ? LockboxServer.Find("Lockbox", "Company", Session.CompanyID, "GroupID", groupID)
                    .Concat(LockboxServer.Find("LockboxGroup", "Company", Session.CompanyID, "GroupID", groupID))
                : LockboxServer.Find("Lockbox", "Company", Session.CompanyID, "GroupID", groupID, "LockboxID", Original(row, "LockboxID"));
            foreach (DataRow gone in stored.ToArray())
            {
                gone.Table.Rows.Remove(gone);
            }
        }

        /// <summary>The stored group or lockbox with the client row's key.</summary>
        private static DataRow StoredRow(DataRow row)
        {
            return row.Table.TableName == "LockboxGroup"
                ? LockboxServer.FindGroup(row["GroupID"].ToString())
                : LockboxServer.FindLockbox(row["GroupID"].ToString(), row["LockboxID"].ToString());
        }

        private static void ResetLoad(DataRow box)
        {
            box["ReadyToProcess"] = false;
            box["ErrorMsg"] = string.Empty;
            box["HasError"] = false;
            box["TransmissionDate"] = DBNull.Value;
            box["TransmissionTime"] = 0;
        }

        /// <summary>Replaces the data set's rows with the stored groups given (nulls skipped) and their lockboxes.</summary>
        private int LoadGroups(params DataRow[] groups)
        {
            ClearData();
            foreach (DataRow group in groups.Where(group => group != null))
            {
                LockboxGroupData.LockboxGroup.ImportRow(group);
                foreach (DataRow box in LockboxServer.Find("Lockbox", "Company", group["Company"], "GroupID", group["GroupID"]))
                {
                    LockboxGroupData.Lockbox.ImportRow(box);
                }
            }
            return LockboxGroupData.LockboxGroup.Count;
        }

        /// <summary>Sets only the columns that differ, so the module's column-change handlers see no other change.</summary>
        private static void CopyChangedValues(DataRow from, DataRow to)
        {
            if (from == null)
            {
                return;
            }
            foreach (DataColumn column in to.Table.Columns)
            {
                if (!Equals(to[column], from[column.ColumnName]))
                {
                    to[column] = from[column.ColumnName];
                }
            }
        }

        /// <summary>Adds a row built whole from its values, so no column-change events are raised.</summary>
        private static DataRow AddRow(DataTable table, params object[] columnValuePairs)
        {
            object[] values = table.Columns.Cast<DataColumn>().Select(column => column.DefaultValue).ToArray();
            for (int i = 0; i < columnValuePairs.Length; i += 2)
            {
                values[table.Columns.IndexOf((string)columnValuePairs[i])] = columnValuePairs[i + 1];
            }
            return table.Rows.Add(values);
        }

        private static object Original(DataRow row, string column)
        {
            return row.HasVersion(DataRowVersion.Original) ? row[column, DataRowVersion.Original] : row[column];
        }

        private static DataRow[] Live(DataTable table)
        {
            return Rows(table, DataRowState.Unchanged, DataRowState.Added, DataRowState.Modified);
        }

        private static DataRow[] Changed(DataTable table)
        {
            return Rows(table, DataRowState.Added, DataRowState.Modified);
        }

        private static DataRow[] Rows(DataTable table, params DataRowState[] states)
        {
            return table.Rows.Cast<DataRow>().Where(row => states.Contains(row.RowState)).ToArray();
        }
    }
}
