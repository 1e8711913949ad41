/*
 * Holds the game catalogue in one static DataTable, with a DataView over it that SetSystem filters
 * by system name. The constructor must run before any static method, and each construction
 * replaces both the table and the view. GetFieldString indexes the unfiltered table, while GetView
 * returns only the filtered rows.
 */
using System;
using System.Data;

namespace Arcade
{
    public class Games
    {
        static DataTable dataTable;
        static DataView dataView;

        public Games()
        {
            dataTable = new DataTable("Games");
            dataTable.Columns.Add("GameName", System.Type.GetType("System.String"));
            dataTable.Columns.Add("RomName");
            dataTable.Columns.Add("Executable");
            dataTable.Columns.Add("Screenshot");
            dataTable.Columns.Add("Arguments");
            dataTable.Columns.Add("SystemName");
            dataTable.Columns.Add("NeedsExitHook");
            dataTable.Columns.Add("ProcessName");
            dataTable.Columns.Add("ClipExtension");
            dataView = new DataView(dataTable);
        }

        public static void SetSystem(string systemName)
        {
            // Quotes are doubled for the filter syntax, so O'Neil becomes 'O''Neil'; a null name
            // becomes ''.
            dataView.RowFilter = "SystemName = '" + (systemName ?? "").Replace("'", "''") + "'";
        }

        public static DataView GetView()
        {
            return dataView;
        }

        public static DataTable GetTable()
        {
            return dataTable;
        }

        public static string GetFieldString(int i, string field)
        {
            return Convert.ToString(dataTable.Rows[i][field]);
        }
    }
}
