/*
 * Runs xUnit tests that drive Form1 and Form2 through their controls, some of them private, while
 * a Python quote stub serves port 8765 for the whole run. Each test gets its own copy of CFMDT.db
 * in a fresh temporary current directory. It rewrites KankyoM settings and a code list file, calls
 * DoAction, then checks the files under the exe folder's out and logs directories and the label
 * texts. Tests run one at a time because they share the current directory, the exe folder and the
 * stub port.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ChartForMobileDT;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: AssemblyFixture(typeof(QuoteServer))]

/// <summary>
/// Starts stubs/quote_server.py on the port the shipped settings name, for the whole run.
/// </summary>
public class QuoteServer : IDisposable
{
    private Process server;
    public QuoteServer()
    {
        String script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "quote_server.py");
        server = Process.Start("python3", "\"" + Path.GetFullPath(script) + "\"");
        // Polls the stub's port up to 50 times at 100 ms, about five seconds in all; if the port
        // never opens, the constructor still returns normally after the last try.
        for (int i = 0; i < 50; i++)
        {
            try
            {
                new TcpClient("127.0.0.1", 8765).Close();
                return;
            }
            catch (SocketException)
            {
                Thread.Sleep(100);
            }
        }
    }
    public void Dispose()
    {
        if (!server.HasExited)
        {
            server.Kill();
        }
    }
}

/// <summary>
/// xUnit creates a new instance for each test, so the constructor and Dispose bracket every test.
/// </summary>
public class Form1Tests : IDisposable
{
    // DoAction reads the list files from the exe folder and writes out\ and logs\ there; the
    // database is opened in the current directory, so each test gets its own copy of it.
    private static readonly String exeDir = AppDomain.CurrentDomain.BaseDirectory;
    /// <summary>
    /// The hyphen-free GUID gives each test its own working directory.
    /// </summary>
    private readonly String workDir = Path.Combine(Path.GetTempPath(), "cfmdt" + Guid.NewGuid().ToString("N"));
    private readonly Form1 form1;

    public Form1Tests()
    {
        Directory.CreateDirectory(workDir);
        File.Copy(Path.Combine(exeDir, "CFMDT.db"), Path.Combine(workDir, "CFMDT.db"));
        // The switch comes after the copy, so the relative CFMDT.db used by Form1, Form2 and the
        // helpers below opens this copy.
        Directory.SetCurrentDirectory(workDir);
        // Output left by earlier tests is removed, since several tests count the files in out and
        // logs.
        foreach (String dir in new String[] { "out", "logs" })
        {
            if (Directory.Exists(Path.Combine(exeDir, dir)))
            {
                Directory.Delete(Path.Combine(exeDir, dir), true);
            }
        }
        form1 = new Form1();
    }

    public void Dispose()
    {
        form1.Dispose();
        // The previous current directory is restored first so that the working directory can then
        // be deleted.
        Directory.SetCurrentDirectory(exeDir);
        Directory.Delete(workDir, true);
    }

    /// <summary>
    /// Reads a private instance field through reflection; a wrong name makes GetField return null,
    /// and the call then throws.
    /// </summary>
    private static T Get<T>(object form, String name)
    {
        return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    /// <summary>
    /// Updates one KankyoM row in this test's database copy; a key pair that matches no row changes
    /// nothing.
    /// </summary>
    private static void SetKankyoM(String kbn1, String kbn2, String value)
    {
        using (var cn = new SQLiteConnection("Data Source=CFMDT.db"))
        using (var cmd = cn.CreateCommand())
        {
            cn.Open();
            cmd.CommandText = " UPDATE KankyoM SET VALUE1 = @value WHERE KBN1 = @kbn1 AND KBN2 = @kbn2 ";
            cmd.Parameters.AddWithValue("@value", value);
            cmd.Parameters.AddWithValue("@kbn1", kbn1);
            cmd.Parameters.AddWithValue("@kbn2", kbn2);
            cmd.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// The list file is written to the exe folder, while the row (103, 001) that names it lives in
    /// the per-test database.
    /// </summary>
    private static void SetValueList(params String[] lines)
    {
        File.WriteAllLines(Path.Combine(exeDir, "TestValueList.txt"), lines);
        SetKankyoM("103", "001", "TestValueList.txt");
    }

    /// <summary>
    /// SQLite returns COUNT(*) as a 64-bit integer, hence the cast to long.
    /// </summary>
    private static long CountValueList()
    {
        using (var cn = new SQLiteConnection("Data Source=CFMDT.db"))
        using (var cmd = cn.CreateCommand())
        {
            cn.Open();
            cmd.CommandText = " SELECT COUNT(*) FROM T_VALUE_LIST ";
            return (long)cmd.ExecuteScalar();
        }
    }

    [Fact]
    public void TrayItemStopsAndStartsAutoRun()
    {
        // A fresh Form1 starts with the timer running; each click toggles it and relabels both the
        // tray item and button3.
        var item = Get<ToolStripMenuItem>(form1, "AutoMdToolStripMenuItem");
        var timer = Get<System.Windows.Forms.Timer>(form1, "timer1");
        Assert.True(timer.Enabled);

        item.PerformClick();
        Assert.False(timer.Enabled);
        Assert.Equal("自動実行開始", item.Text);
        Assert.Equal("自動実行開始", Get<Button>(form1, "button3").Text);

        item.PerformClick();
        Assert.True(timer.Enabled);
        Assert.Equal("自動実行停止", item.Text);
        Assert.Equal("自動実行停止", Get<Button>(form1, "button3").Text);
    }

    [Fact]
    public void CloseButtonHidesToTray()
    {
        form1.Show();
        Get<Button>(form1, "button4").PerformClick();
        Assert.False(form1.Visible);
        Assert.False(form1.IsDisposed);
    }

    [Fact]
    public void IntervalButtonTakesWholePositiveSecondsOnly()
    {
        var timer = Get<System.Windows.Forms.Timer>(form1, "timer1");
        var textBox = Get<TextBox>(form1, "textBox1");
        // Closes each message box the button shows, from inside its modal loop.
        var closer = new System.Windows.Forms.Timer { Interval = 200 };
        closer.Tick += (sender, e) =>
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form.Modal)
                {
                    form.Close();
                    break;
                }
            }
        };
        closer.Start();
        form1.Show();

        // A fraction and zero are both rejected and leave the starting 150000 ms; 600 is accepted
        // as 600 × 1000 = 600000 ms.
        foreach (String text in new String[] { "1.5", "0" })
        {
            textBox.Text = text;
            Get<Button>(form1, "button1").PerformClick();
            Assert.Equal(150000, timer.Interval);
        }
        textBox.Text = "600";
        Get<Button>(form1, "button1").PerformClick();
        Assert.Equal(600000, timer.Interval);
        closer.Dispose();
    }

    [Fact]
    public void FetchWritesScriptValuesAndErrorLog()
    {
        // With (003, 001) at 0, no chart images are written, as ChartImagesFollowTheOnOffSetting
        // checks.
        SetKankyoM("003", "001", "0");
        // Six codes go in and four values come out: J|9999 is logged as an error code, and X|1234
        // yields neither a value nor a log line.
        SetValueList("J|7203", "J|6758", "U|AAPL", "U|MSFT", "J|9999", "X|1234");

        form1.DoAction();

        String js = File.ReadAllText(Path.Combine(exeDir, "out", "val.js"));
        Assert.StartsWith("var readTime = '", js);
        Assert.Contains("valArray[0] = \"'7203','15:00 JST','2,745.5','+12.5','+0.46%'\";", js);
        Assert.Contains("valArray[1] = \"'6758','12/12','3,120','-25','-0.79%'\";", js);
        Assert.Contains("valArray[2] = \"'AAPL','4:00PM ET','195.32','+1.23','+0.63%'\";", js);
        Assert.Contains("valArray[3] = \"'MSFT','On Dec 12','412.05','-2.10','-0.51%'\";", js);
        Assert.DoesNotContain("valArray[4]", js);
        Assert.Equal(4, CountValueList());

        String[] logs = Directory.GetFiles(Path.Combine(exeDir, "logs"), "errCode*.log");
        Assert.Single(logs);
        Assert.Equal(new String[] { "Err Code", "J|9999" }, File.ReadAllLines(logs[0]));
        Assert.Equal("取得エラー有！", Get<Label>(form1, "label4").Text);
    }

    [Fact]
    public void FetchWritesTimestampedCsvInMode2()
    {
        // With these settings, the output is one csv file named val plus fourteen digits, holding
        // one quoted line per code in list order.
        SetKankyoM("001", "001", "2");
        SetKankyoM("005", "001", "1");
        SetKankyoM("003", "001", "0");
        SetValueList("J|7203", "U|AAPL");

        form1.DoAction();

        String[] files = Directory.GetFiles(Path.Combine(exeDir, "out"));
        Assert.Single(files);
        Assert.Matches(@"^val\d{14}\.csv$", Path.GetFileName(files[0]));
        Assert.Equal(new String[] { "'7203','15:00 JST','2,745.5','+12.5','+0.46%'", "'AAPL','4:00PM ET','195.32','+1.23','+0.63%'" },
            File.ReadAllLines(files[0]));
    }

    [Fact]
    public void ChartImagesFollowTheOnOffSetting()
    {
        SetValueList("J|7203");
        SetKankyoM("003", "001", "0");
        form1.DoAction();
        // Images are looked for in the working directory; the run with the setting at 1 is also
        // expected to write AAPL.png, though the list names only 7203.
        Assert.False(File.Exists(Path.Combine(workDir, "7203.png")));

        SetKankyoM("003", "001", "1");
        form1.DoAction();
        Assert.True(File.Exists(Path.Combine(workDir, "7203.png")));
        Assert.True(File.Exists(Path.Combine(workDir, "AAPL.png")));
    }

    [Fact]
    public void MissingCodeListFailsTheRun()
    {
        // A list name with no matching file fails the run before anything is written under out.
        SetKankyoM("103", "001", "NoSuchList.txt");

        form1.DoAction();

        Assert.Single(Directory.GetFiles(Path.Combine(exeDir, "logs"), "err*.log"));
        Assert.Equal("実行失敗！", Get<Label>(form1, "label4").Text);
        Assert.False(Directory.Exists(Path.Combine(exeDir, "out")));
    }

    [Fact]
    public void ValueWindowShowsFetchedRows()
    {
        SetKankyoM("003", "001", "0");
        SetValueList("J|7203", "U|AAPL");
        var menuItem = Get<ToolStripMenuItem>(form1, "ValueWindowToolStripMenuItem");
        menuItem.PerformClick();
        // After the click, form1.form2 holds the window under test.
        Form2 form2 = form1.form2;

        form2.button2.PerformClick();

        // The grid shows the two rows just fetched, and the label matches lastKickTime, so the run
        // also refreshes Form2.
        Assert.Equal(2, Get<DataGridView>(form2, "dataGridView1").Rows.Count);
        Assert.Equal(form1.lastKickTime, form2.label2.Text);
        Assert.NotEqual("未実行", form2.label2.Text);
        Assert.False(form2.panel4.Visible);

        // Close arrives with a user close reason, so Form2_FormClosing hides the form instead of
        // disposing it, and the menu item can show it again.
        form2.Close();
        Assert.False(form2.Visible);
        Assert.False(form2.IsDisposed);
        menuItem.PerformClick();
        Assert.True(form2.Visible);
    }
}
