// Stand-in for the ERP server's database and file folder as the lockbox business objects see
// them: an in-memory store seeded from SeedData.xml, the server's file folder, and the lists
// that the client's combos ask for.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Erp.BO;

namespace Erp.Server
{
    public static class LockboxServer
    {
        private static DataSet store;
        private static string fileFolder;

        public static string CompanyID
        {
            get { return (string)Session["CompanyID"]; }
        }

        public static string UserID
        {
            get { return (string)Session["UserID"]; }
        }

        public static string BaseCurrencyCode
        {
            get { return (string)Session["BaseCurrencyCode"]; }
        }

        /// <summary>The folder that stands for the server's file folder, created on first use.</summary>
        public static string FileFolder
        {
            get
            {
                if (fileFolder == null)
                {
                    fileFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "MainServerFiles-" + Guid.NewGuid().ToString("N"))).FullName;
                }
                return fileFolder;
            }
        }

        /// <summary>Reloads the store from the seed data, dropping every change made since.</summary>
        public static void Reset()
        {
            DataSet data = new DataSet("SeedData");
            data.Tables.Add(new BOTable("Session").AddColumns("CompanyID", typeof(string), "CompanyName", typeof(string),
                "BaseCurrencyCode", typeof(string), "UserID", typeof(string)));
            data.Tables.Add(new BOTable("BankAcct").AddColumns("BankAcctID", typeof(string), "Description", typeof(string),
                "CurrencyCode", typeof(string)));
            data.Tables.Add(new BOTable("BankPayMethod").AddColumns("PMUID", typeof(int), "Name", typeof(string),
                "BankAcctID", typeof(string), "Inactive", typeof(bool), "PMSource", typeof(int)));
            data.Tables.Add(new BOTable("LockboxRecordType").AddColumns("RecordTypeID", typeof(string), "Description", typeof(string)));
            data.Merge(new LockboxLayoutDataSet());
            data.Merge(new LockboxGroupDataSet());
            using (Stream seed = Assembly.GetExecutingAssembly().GetManifestResourceStream("SeedData.xml"))
            {
                data.ReadXml(seed, XmlReadMode.IgnoreSchema);
            }
            data.AcceptChanges();
            store = data;
        }

        /// <summary>A fresh copy of the list that a combo shows for the business object named.</summary>
        public static DataTable GetList(string boName, IDictionary<string, string> parameters)
        {
            switch (boName)
            {
                case "Erp:BO:LockboxLayout":
                    return CopyList("LockboxLayoutHead", null, "LayoutID", "LayoutDescription", "DecPointPos", "ReadyToUse");
                case "Erp:BO:BankAcct":
                    return CopyList("BankAcct", null, "BankAcctID", "Description", "CurrencyCode");
                case "Erp:BO:BankPayMethod":
                    string bankAcctID = Parameter(parameters, "BankAcctIDCol");
                    string source = Parameter(parameters, "PMSource");
                    return CopyList("BankPayMethod",
                        row => (bankAcctID == "" || Same(row["BankAcctID"], bankAcctID)) && (source == "" || Same(row["PMSource"], source)),
                        "PMUID", "Name", "BankAcctID", "Inactive", "PMSource");
                case "Erp:BO:LockboxRecordType":
                    return CopyList("LockboxRecordType", null, "RecordTypeID", "Description");
                default:
                    throw new ArgumentException("The server has no list for " + boName + ".", "boName");
            }
        }

        internal static DataTable Table(string name)
        {
            if (store == null)
            {
                Reset();
            }
            return store.Tables[name];
        }

        /// <summary>The rows of a store table whose columns equal the values given, as (column, value) pairs.</summary>
        internal static DataRow[] Find(string table, params object[] columnValuePairs)
        {
            return Table(table).Rows.Cast<DataRow>().Where(row => Enumerable.Range(0, columnValuePairs.Length / 2)
                .All(i => Same(row[(string)columnValuePairs[2 * i]], columnValuePairs[2 * i + 1]))).ToArray();
        }

        internal static DataRow FindGroup(string groupID)
        {
            return Find("LockboxGroup", "Company", CompanyID, "GroupID", groupID).FirstOrDefault();
        }

        internal static DataRow FindLockbox(string groupID, string lockboxID)
        {
            return Find("Lockbox", "Company", CompanyID, "GroupID", groupID, "LockboxID", lockboxID).FirstOrDefault();
        }

        /// <summary>Makes the store's changes its current state, so that rows copied from it are unchanged.</summary>
        internal static void Commit()
        {
            store.AcceptChanges();
        }

        /// <summary>IDs compare as the server compares them: as text, ignoring case.</summary>
        internal static bool Same(object a, object b)
        {
            return string.Equals(Convert.ToString(a), Convert.ToString(b), StringComparison.OrdinalIgnoreCase);
        }

        private static DataRow Session
        {
            get { return Table("Session").Rows[0]; }
        }

        private static string Parameter(IDictionary<string, string> parameters, string name)
        {
            string value;
            return parameters != null && parameters.TryGetValue(name, out value) && value != null ? value.Trim() : "";
        }

        private static DataTable CopyList(string tableName, Func<DataRow, bool> keep, params string[] columns)
        {
            DataTable source = Table(tableName);
            DataTable list = new DataTable(tableName);
            foreach (string column in columns)
            {
                list.Columns.Add(column, source.Columns[column].DataType);
            }
            foreach (DataRow row in source.Rows)
            {
                if (keep == null || keep(row))
                {
                    list.Rows.Add(columns.Select(column => row[column]).ToArray());
                }
            }
            list.AcceptChanges();
            return list;
        }
    }
}
