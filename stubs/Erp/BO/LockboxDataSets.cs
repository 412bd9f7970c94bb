// Stand-in for the ERP server's typed data sets of the lockbox business objects: the lockbox
// group with its lockboxes, the group search list, and the lockbox file layout.
using System;
using System.Data;

namespace Erp.BO
{
    /// <summary>A table with the typed-table conveniences the module uses: Count and a row indexer.</summary>
    public class BOTable : DataTable
    {
        public BOTable(string tableName) : base(tableName)
        {
        }

        // For DataTable.Clone, which makes an empty instance and copies the columns into it.
        private BOTable()
        {
        }

        public int Count
        {
            get { return Rows.Count; }
        }

        public DataRow this[int index]
        {
            get { return Rows[index]; }
        }

        /// <summary>Adds columns from (name, type) pairs; strings default to "", numbers to 0, booleans to false.</summary>
        internal BOTable AddColumns(params object[] nameTypePairs)
        {
            for (int i = 0; i < nameTypePairs.Length; i += 2)
            {
                Type type = (Type)nameTypePairs[i + 1];
                Columns.Add((string)nameTypePairs[i], type).DefaultValue = type == typeof(string) ? string.Empty
                    : type == typeof(bool) ? false
                    : type == typeof(int) || type == typeof(long) ? Convert.ChangeType(0, type) : DBNull.Value;
            }
            return this;
        }
    }

    public class LockboxGroupDataSet : DataSet
    {
        public LockboxGroupDataSet()
        {
            DataSetName = "LockboxGroupDataSet";
            // The group and lockbox tables are plain BOTables whose rows are untyped DataRows, so
            // every value is reached by column name. The real typed data set has a row class for
            // each table, with a property for each column.
            Tables.Add(new BOTable("LockboxGroup").AddColumns("Company", typeof(string), "GroupID", typeof(string),
                "LayoutID", typeof(string), "BankAcctID", typeof(string), "PMUID", typeof(int), "LockboxDate", typeof(DateTime),
                "FiscalYear", typeof(int), "FiscalPeriod", typeof(int), "FiscalYearSuffix", typeof(string),
                "ActiveUserID", typeof(string), "BaseCurrencyCode", typeof(string), "PostingInProcess", typeof(bool),
                "CreatedBy", typeof(string), "CreatedOn", typeof(DateTime), "ChangedBy", typeof(string),
                "ChangedOn", typeof(DateTime), "RowMod", typeof(string)));
            Tables.Add(new BOTable("Lockbox").AddColumns("Company", typeof(string), "GroupID", typeof(string),
                "LockboxID", typeof(string), "Description", typeof(string), "BankFilePath", typeof(string),
                "ProcessedDate", typeof(DateTime), "ReadyToProcess", typeof(bool), "TransmissionDate", typeof(DateTime),
                "TransmissionTime", typeof(int), "ErrorMsg", typeof(string), "CreatedBy", typeof(string),
                "CreatedOn", typeof(DateTime), "ChangedBy", typeof(string), "ChangedOn", typeof(DateTime),
                "SysRevID", typeof(long), "SysRowID", typeof(Guid), "HasError", typeof(bool), "BitFlag", typeof(int),
                "RowMod", typeof(string)));
        }

        public BOTable LockboxGroup
        {
            get { return (BOTable)Tables["LockboxGroup"]; }
        }

        public BOTable Lockbox
        {
            get { return (BOTable)Tables["Lockbox"]; }
        }
    }

    public class LockboxGroupListDataSet : DataSet
    {
        public LockboxGroupListDataSet()
        {
            DataSetName = "LockboxGroupListDataSet";
            Tables.Add(new BOTable("LockboxGroupList").AddColumns("Company", typeof(string), "GroupID", typeof(string),
                "LayoutID", typeof(string), "BankAcctID", typeof(string), "PMUID", typeof(int), "LockboxDate", typeof(DateTime),
                "PostingInProcess", typeof(bool)));
        }

        public BOTable LockboxGroupList
        {
            get { return (BOTable)Tables["LockboxGroupList"]; }
        }
    }

    public class LockboxLayoutDataSet : DataSet
    {
        public LockboxLayoutDataSet()
        {
            DataSetName = "LockboxLayoutDataSet";
            Tables.Add(new LockboxLayoutHeadDataTable());
            Tables.Add(new BOTable("LockboxLayoutDtl").AddColumns("LayoutID", typeof(string), "RecordTypeID", typeof(string),
                "FieldID", typeof(string), "LayoutFldFieldName", typeof(string), "FieldFormat", typeof(string),
                "OffSet", typeof(int), "Length", typeof(int)));
        }

        public LockboxLayoutHeadDataTable LockboxLayoutHead
        {
            get { return (LockboxLayoutHeadDataTable)Tables["LockboxLayoutHead"]; }
        }

        public BOTable LockboxLayoutDtl
        {
            get { return (BOTable)Tables["LockboxLayoutDtl"]; }
        }

        public class LockboxLayoutHeadDataTable : BOTable
        {
            public LockboxLayoutHeadDataTable() : base("LockboxLayoutHead")
            {
                AddColumns("LayoutID", typeof(string), "LayoutDescription", typeof(string),
                    "DecPointPos", typeof(int), "ReadyToUse", typeof(bool));
            }

            public new LockboxLayoutHeadRow this[int index]
            {
                get { return (LockboxLayoutHeadRow)Rows[index]; }
            }

            protected override Type GetRowType()
            {
                return typeof(LockboxLayoutHeadRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new LockboxLayoutHeadRow(builder);
            }
        }

        public class LockboxLayoutHeadRow : DataRow
        {
            internal LockboxLayoutHeadRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// This row class exposes only DecPointPos, unlike the typed row of the real data set,
            /// which has a property for each column.
            /// </summary>
            public int DecPointPos
            {
                get { return (int)this["DecPointPos"]; }
            }
        }
    }
}
