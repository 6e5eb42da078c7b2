/*
 * Copies whole tables between three database kinds from a small window. The click handler
 * validates the inputs and calls ConvertTable once per listed table. ConvertTable reads the source
 * table through Query, builds a create statement from the column types via ColumnType, and inserts
 * each row with Execute and NewParameter. Every helper switches on the kind index, so the
 * constants below must keep the combo boxes' item order.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Dm;
using FirebirdSql.Data.FirebirdClient;
using Kdbndp;

namespace DatabaseConvert
{
    public partial class frmConvert : Form
    {
        // 数据库类型的下标，与两个下拉框的选项顺序一致
        internal const int Dameng = 0, Kingbase = 1, FireBird = 2;

        public frmConvert()
        {
            // The combo boxes are created in InitializeComponent, so their defaults can only be
            // set after it.
            InitializeComponent();
            cboSource.SelectedIndex = FireBird;
            cboTarget.SelectedIndex = Dameng;
        }

        private void btnConvert_Click(object sender, EventArgs e)
        {
            // Names may be separated by line breaks or spaces, and empty pieces are dropped, so
            // "a\r\n\r\nb c" yields a, b and c.
            string[] tables = txtTables.Text.Split(new[] { '\r', '\n', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // The checks run in order (source, target, table list), and only the first missing
            // input is reported.
            string missing = txtSource.Text.Trim() == "" ? "源数据库连接字符串" : txtTarget.Text.Trim() == "" ? "目标数据库连接字符串" : tables.Length == 0 ? "要转换的表名" : null;
            if (missing != null)
            {
                MessageBox.Show("请输入" + missing, "提示");
                return;
            }
            // Each table has its own try, so one failure is logged and the next table still runs.
            // Only successes also go to Common.WriteInfo.
            foreach (string table in tables)
            {
                try
                {
                    int rows = ConvertTable(cboSource.SelectedIndex, txtSource.Text, cboTarget.SelectedIndex, txtTarget.Text, table);
                    string info = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + table + "：转换完成，共 " + rows + " 行";
                    Common.WriteInfo(info);
                    txtLog.AppendText(info + "\r\n");
                }
                catch (Exception ex)
                {
                    txtLog.AppendText(table + "：转换失败，" + ex.Message + "\r\n");
                }
            }
        }

        /// <summary>
        /// 读出源表，在目标库建表并逐行插入，返回插入的行数
        /// </summary>
        internal static int ConvertTable(int sourceKind, string source, int targetKind, string target, string table)
        {
            // A failed query comes back as a DataSet with no tables rather than an exception,
            // which is why the count is checked.
            DataSet ds = Query(sourceKind, source, "select * from " + table);
            if (ds.Tables.Count == 0)
                throw new Exception("读取源表失败");
            DataTable dt = ds.Tables[0];
            string columns = "", values = "", definitions = "";
            // For columns id (Int32) and name (String) this builds "id, name", "@p0, @p1" and "id
            // integer, name varchar(4000)".
            foreach (DataColumn column in dt.Columns)
            {
                string separator = column.Ordinal == 0 ? "" : ", ";
                columns += separator + column.ColumnName;
                values += separator + "@p" + column.Ordinal;
                definitions += separator + column.ColumnName + " " + ColumnType(column.DataType);
            }
            // The table is created before any insert. If the create throws, no rows are written
            // and the caller logs the failure.
            Execute(targetKind, target, "create table " + table + " (" + definitions + ")", null);
            string sql = "insert into " + table + " (" + columns + ") values (" + values + ")";
            foreach (DataRow row in dt.Rows)
            {
                // Fresh parameters are built for every row, named by ordinal to match the
                // placeholders in sql.
                ArrayList paraList = new ArrayList();
                foreach (DataColumn column in dt.Columns)
                    paraList.Add(NewParameter(targetKind, "@p" + column.Ordinal, row[column]));
                Execute(targetKind, target, sql, paraList);
            }
            // Any failed insert throws out of the loop, so reaching here means every row read was
            // inserted.
            return dt.Rows.Count;
        }

        /// <summary>
        /// 三种数据库都认得的列类型，其余类型一律存为文本
        /// </summary>
        private static string ColumnType(Type type)
        {
            // Byte, Int16 and Int32 all become integer. String, Char and any other unlisted type
            // fall to varchar(4000).
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.Int32: return "integer";
                case TypeCode.Int64: return "bigint";
                case TypeCode.Decimal: return "decimal(18,4)";
                case TypeCode.Single:
                case TypeCode.Double: return "double precision";
                case TypeCode.DateTime: return "timestamp";
                case TypeCode.Boolean: return "boolean";
                default: return "varchar(4000)";
            }
        }

        internal static DataSet Query(int kind, string connectionString, string sql)
        {
            // Any kind other than Dameng or Kingbase is treated as FireBird. The FireBird helper
            // takes sql before the connection string.
            if (kind == Dameng) return DmHelper.Query(connectionString, sql);
            if (kind == Kingbase) return KingbaseHelper.Query(connectionString, sql);
            return FireBirdHelper.Query_FireBird(sql, connectionString);
        }

        /// <summary>
        /// paraList 为 null 时执行不带参数的语句
        /// </summary>
        internal static void Execute(int kind, string connectionString, string sql, ArrayList paraList)
        {
            // A null paraList selects each helper's overload without parameters.
            if (kind == Dameng && paraList == null) DmHelper.Execute(connectionString, sql);
            else if (kind == Dameng) DmHelper.Execute(connectionString, sql, paraList);
            else if (kind == Kingbase && paraList == null) KingbaseHelper.Execute(connectionString, sql);
            else if (kind == Kingbase) KingbaseHelper.Execute(connectionString, sql, paraList);
            else if (paraList == null) FireBirdHelper.ExecuteFireBird(sql, connectionString);
            else FireBirdHelper.ExecuteFireBird(sql, connectionString, paraList);
        }

        /// <summary>
        /// The result is typed object so it can go into the ArrayList that Execute passes on.
        /// </summary>
        internal static object NewParameter(int kind, string name, object value)
        {
            if (kind == Dameng) return new DmParameter(name, value);
            if (kind == Kingbase) return new KdbndpParameter(name, value);
            return new FbParameter(name, value);
        }
    }
}
