/*
 * Integration tests that run against three live databases, one per kind index, through
 * frmConvert's static helpers and through the window itself. Recreate gives each test a fresh
 * table. LogText reads the current hour's log file to confirm that successes and failures were
 * recorded.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DatabaseConvert;
using Xunit;

public class ConvertTests
{
    // 与 README 相同的连接字符串，库和用户由 setup.sh 建好
    static readonly string[] Connections =
    {
        "Host=localhost;Username=conv;Password=conv;Database=dm",
        "Host=localhost;Username=conv;Password=conv;Database=kingbase",
        "DataSource=localhost;Database=/var/lib/firebird/3.0/data/convert.fdb;User=conv;Password=conv",
    };

    /// <summary>
    /// For 15 March 2024 at 09:xx the path ends in log/2024-03/2024031509.txt, so only the current
    /// hour's file is read.
    /// </summary>
    static string LogText()
    {
        // 与 Common 的拼法相同：测试的 AppDomain 下 BaseDirectory 不以分隔符结尾
        return File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "log/" + DateTime.Now.ToString("yyyy-MM/yyyyMMddHH") + ".txt");
    }

    static void Recreate(int kind, string table, string definition)
    {
        // Dropping fails when the table does not exist yet, so that error is swallowed. A failing
        // create still propagates.
        try { frmConvert.Execute(kind, Connections[kind], "drop table " + table, null); } catch { }
        frmConvert.Execute(kind, Connections[kind], "create table " + table + " (" + definition + ")", null);
    }

    [Theory]
    [InlineData(frmConvert.Dameng)]
    [InlineData(frmConvert.Kingbase)]
    [InlineData(frmConvert.FireBird)]
    public void HelpersRunStatementsAndQueries(int kind)
    {
        string conn = Connections[kind];
        Recreate(kind, "helper_test", "id integer, name varchar(20)");
        var paraList = new ArrayList { frmConvert.NewParameter(kind, "@p0", 1), frmConvert.NewParameter(kind, "@p1", "甲") };
        frmConvert.Execute(kind, conn, "insert into helper_test (id, name) values (@p0, @p1)", paraList);
        frmConvert.Execute(kind, conn, "insert into helper_test (id) values (2)", null);

        DataTable rows = frmConvert.Query(kind, conn, "select id, name from helper_test order by id").Tables[0];
        Assert.Equal(2, rows.Rows.Count);
        Assert.Equal("甲", rows.Rows[0][1]);
        Assert.Equal(DBNull.Value, rows.Rows[1][1]);

        string bad = "insert into no_such_table_" + kind + " values (1)";
        // Execute throws on bad SQL and also writes the statement to the log with the 错误SQL：
        // prefix.
        Assert.ThrowsAny<Exception>(() => frmConvert.Execute(kind, conn, bad, null));
        Assert.Contains("错误SQL：" + bad, LogText());
        // 失败的查询记入日志，且不留下表，免得读到一半的失败被当成没有行
        foreach (string badQuery in new[] { "select * from no_such_table_" + kind, "select 1 / (id - 2) from helper_test order by id" })
        {
            // The second query divides by zero only on the row where id is 2 (id 1 gives -1), so
            // it fails part way through the read. Either way, no tables are returned.
            Assert.Empty(frmConvert.Query(kind, conn, badQuery).Tables);
            Assert.Contains("错误SQL：" + badQuery, LogText());
        }
    }

    [Fact]
    public void WindowConvertsFireBirdToDamengToKingbase()
    {
        // Row 2 gets a null name, and prices are 1.5, 3.0 and 4.5, so nulls and decimals are
        // carried through both conversions.
        Recreate(frmConvert.FireBird, "form_test", "id integer, name varchar(20), price decimal(18,4), created timestamp");
        DateTime created = new DateTime(2024, 3, 15, 9, 30, 0);
        for (int i = 1; i <= 3; i++)
        {
            var paraList = new ArrayList
            {
                frmConvert.NewParameter(frmConvert.FireBird, "@p0", i),
                frmConvert.NewParameter(frmConvert.FireBird, "@p1", i == 2 ? (object)DBNull.Value : "名" + i),
                frmConvert.NewParameter(frmConvert.FireBird, "@p2", i * 1.5m),
                frmConvert.NewParameter(frmConvert.FireBird, "@p3", created),
            };
            frmConvert.Execute(frmConvert.FireBird, Connections[frmConvert.FireBird], "insert into form_test values (@p0, @p1, @p2, @p3)", paraList);
        }
        // The targets must be absent, because ConvertTable creates the table and fails if it
        // already exists.
        foreach (int kind in new[] { frmConvert.Dameng, frmConvert.Kingbase })
            try { frmConvert.Execute(kind, Connections[kind], "drop table form_test", null); } catch { }

        using (var form = new frmConvert())
        {
            // PerformClick raises Click only when the button can be selected, which requires the
            // form to be shown.
            form.Show();
            // This searches nested controls and takes the first match. An unknown name throws.
            Control Find(string name) => form.Controls.Find(name, true)[0];
            Find("txtTables").Text = "form_test";
            foreach (int[] step in new[] { new[] { frmConvert.FireBird, frmConvert.Dameng }, new[] { frmConvert.Dameng, frmConvert.Kingbase } })
            {
                ((ComboBox)Find("cboSource")).SelectedIndex = step[0];
                Find("txtSource").Text = Connections[step[0]];
                ((ComboBox)Find("cboTarget")).SelectedIndex = step[1];
                Find("txtTarget").Text = Connections[step[1]];
                ((Button)Find("btnConvert")).PerformClick();
            }
            // Splitting on the success message and subtracting one counts its occurrences. Two
            // means both hops, FireBird to Dameng and Dameng to Kingbase, copied 3 rows.
            Assert.Equal(2, Find("txtLog").Text.Split(new[] { "form_test：转换完成，共 3 行" }, StringSplitOptions.None).Length - 1);
        }
        Assert.Contains("form_test：转换完成，共 3 行", LogText());

        // Reading the final Kingbase copy checks that nulls, decimal(18,4) prices and timestamps
        // survive two hops.
        DataTable rows = frmConvert.Query(frmConvert.Kingbase, Connections[frmConvert.Kingbase], "select id, name, price, created from form_test order by id").Tables[0];
        Assert.Equal(3, rows.Rows.Count);
        Assert.Equal("名1", rows.Rows[0]["name"]);
        Assert.Equal(DBNull.Value, rows.Rows[1]["name"]);
        Assert.Equal(4.5m, rows.Rows[2]["price"]);
        Assert.Equal(created, rows.Rows[2]["created"]);
    }
}
