/*
 * Runs a tray-resident job that reads a list of stock codes, scrapes each code's quote from a web
 * page, and writes the results to a .js or .csv file, a SQLite table and, on failures, a log.
 * DoAction is the one routine that does the work, reached from a timer tick, a button and a tray
 * menu item, and the isActiveJob flag keeps a second run from starting while one is in progress.
 * Every setting comes from the KankyoM table through GetKankyoM, keyed by the two-string pairs
 * declared as static fields. Parsing is split by market: GetValueJP plus ChoseData for "J" lines
 * and GetValueUS for "U" lines, and both store a six-field row through InsertValueList after
 * DoAction has emptied the table with DeleteValueList. Run state is shared with an optional Form2
 * through the form2 field, lastKickTime and direct writes to its controls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace ChartForMobileDT
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// 1 while timer-driven automatic runs are on, 0 while they are stopped; the two toggle
        /// handlers flip it and DoAction reads it to pick the idle tray icon.
        /// </summary>
        private int autoRunFlg;
        /// <summary>
        /// Set for the whole of DoAction and cleared in its finally block; because DoAction pumps
        /// messages with Application.DoEvents, timer ticks and clicks can arrive mid-run, and this
        /// flag makes them return at once.
        /// </summary>
        private Boolean isActiveJob = false;
        /// <summary>
        /// Shown as the last run time in both forms; DoAction sets it to the in-progress text at
        /// the start and to the current time only when at least one code succeeded.
        /// </summary>
        public String lastKickTime = "未実行";
        /// <summary>
        /// Status suffix mirrored into label4 when the form is activated; holds the fetch-error or
        /// run-failure text from the last run, or empty.
        /// </summary>
        private String lastKickTimeAddMsg = "";
        /// <summary>
        /// Created lazily by the tray double-click or the value-window menu item, so it stays null
        /// until one of them runs; every use in DoAction checks for null first.
        /// </summary>
        public Form2 form2;
        public Form1()
        {
            InitializeComponent();

            // Replaces the designer's tray text and icon with the auto-run icon and ICON_TEXT1,
            // matching autoRunFlg = 1 set next.
            this.notifyIcon1.Icon = ChartForMobileDT.Properties.Resources.TaskTayIcon4;
            this.notifyIcon1.Text = ICON_TEXT1;
            autoRunFlg = 1;
            // Until button1 applies textBox1, the timer runs at the designer interval of 150000
            // ms, not the 300 seconds shown in the text box.
            timer1.Enabled = true;
            timer1.Start();
        }

        /// <summary>
        /// Each pair is (KBN1, KBN2) for GetKankyoM, which returns the VALUE1 column of the
        /// matching KankyoM row; the two URL settings share KBN1 "101" and differ in KBN2.
        /// </summary>
        private static string[] KANKYOM_MODE = new string[2] { "001", "001" };
        private static string[] KANKYOM_DELIMITERE = new string[2] { "002", "001" };
        private static string[] KANKYOM_IMG_ONOFF = new string[2] { "003", "001" };
        private static string[] KANKYOM_CHAR_KAKOI = new string[2] { "004", "001" };
        private static string[] KANKYOM_FILE_ADD = new string[2] { "005", "001" };
        private static string[] KANKYOM_URL_JP = new string[2] { "101", "001" };
        private static string[] KANKYOM_URL_USA = new string[2] { "101", "002" };
        private static string[] KANKYOM_IMAGE_DL_START = new string[2] { "102", "001" };
        private static string[] KANKYOM_IMAGE_DL_END = new string[2] { "102", "002" };
        private static string[] KANKYOM_VALUE_LIST = new string[2] { "103", "001" };
        private static string[] KANKYOM_IMAGE_LIST = new string[2] { "104", "001" };
        private static string[] KANKYOM_VALUE_OUT_FILE = new string[2] { "105", "001" };

        /// <summary>
        /// ICON_TEXT1 is the idle tray tooltip, ICON_TEXT2 is shown while DoAction runs and
        /// ICON_TEXT3 after a fetch error or a failed run.
        /// </summary>
        private static string ICON_TEXT1 = "ChartForMobileDT";
        private static string ICON_TEXT2 = "データ取得実行中。。";
        private static string ICON_TEXT3 = "問題発生中！";

        //タスクトレイダブルクリック時の処理
        private void notifyIcon1_DoubleClick(object sender, System.EventArgs e)
        {
            // The same Form2 instance is reused across openings; only the first double-click
            // creates it.
            if (form2 == null)
            {
                form2 = new Form2();
            }
            // The back-reference and last-run text are refreshed on each opening, since DoAction
            // may have changed lastKickTime while the form was hidden.
            form2.form1 = this;
            form2.label2.Text = lastKickTime;
            form2.Visible = true;
            if (form2.WindowState == FormWindowState.Minimized)
            {
                form2.WindowState = FormWindowState.Normal;
            }
            form2.Activate();
        }
        private void Form1_Activated(object sender, EventArgs e)
        {
            // DoAction also writes label2 and label4 directly; this refreshes both from the fields
            // whenever the form is brought back.
            this.label2.Text = this.lastKickTime;
            this.label4.Text = lastKickTimeAddMsg;            
        }
        //タスクトレイの最小化
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close request becomes a hide, including Close() from button4 and from the Exit
            // menu item, so the application keeps running in the tray.
            e.Cancel = true;
            this.Visible = false;
        }
        //ボタンクリック時の処理
        private void button1_Click(object sender, System.EventArgs e)
        {
            // The timer takes a whole, positive number of milliseconds that fits in an int.
            int wMSec;
            // int.MaxValue / 1000 is 2147483, so 2147483 seconds is the largest accepted value and
            // the multiplication below stays within int; "0", "-5" or "abc" show the range message
            // and leave the interval unchanged.
            if(!int.TryParse(textBox1.Text, out wMSec) || wMSec < 1 || wMSec > int.MaxValue / 1000)
            {
                System.Windows.Forms.MessageBox.Show("実行間隔は1～" + int.MaxValue / 1000 + "の整数で指定してください。");
            }
            else
            {
                // Text "300" becomes 300000 ms. Changing the interval does not switch automatic
                // runs on or off; a stopped timer stays stopped.
                timer1.Interval = wMSec * 1000;
                System.Windows.Forms.MessageBox.Show("実行間隔を" + textBox1.Text + "秒に変更しました。");
            }
        }

        //今すぐ実行時の処理
        private void button2_Click(object sender, System.EventArgs e)
        {
            // The tray's run-now item is wired to this same handler, so both share DoAction with
            // the timer, and a click during a run returns immediately on isActiveJob.
            DoAction();           
        }
        //タイマー実行
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            DoAction();
        }
        //終了メニュークリック時の処理
        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //リソースを解放する
            timer1.Stop();
            timer1.Enabled = false;
            timer1.Dispose();
            // Hiding the tray icon before disposing it takes it out of the notification area right
            // away.
            notifyIcon1.Visible = false;
            notifyIcon1.Dispose();
            // Close() only hides the form because Form1_FormClosing cancels it; the form is then
            // disposed directly before Application.Exit is called.
            Close();
            base.Dispose();
            Application.Exit();
        }

        private void button4_Click(object sender, System.EventArgs e)
        {
            // Goes through Form1_FormClosing, so this hides the form rather than closing it.
            Close();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Stopping halts the timer; starting re-enables it and the wait begins from zero, so
            // the next automatic run comes one full interval after the click. button3, the tray
            // menu text and the tray icon are kept in step with autoRunFlg.
            if (autoRunFlg == 1)
            {
                timer1.Stop();
                timer1.Enabled = false;
                button3.Text = "自動実行開始";
                autoRunFlg = 0;
                System.Windows.Forms.MessageBox.Show("自動実行を停止しました。自動実行を再開する場合は、「自動実行開始」ボタンを押下してください。");
                notifyIcon1.Icon = ChartForMobileDT.Properties.Resources.TaskTayIcon;
                AutoMdToolStripMenuItem.Text = "自動実行開始";
            }
            else
            {
                timer1.Enabled = true;
                timer1.Start();
                button3.Text = "自動実行停止";
                autoRunFlg = 1;
                System.Windows.Forms.MessageBox.Show("自動実行を開始しました。自動実行を停止する場合は、「自動実行停止」ボタンを押下してください。");
                notifyIcon1.Icon = ChartForMobileDT.Properties.Resources.TaskTayIcon4;
                AutoMdToolStripMenuItem.Text = "自動実行停止";
            }
        }

        /// <summary>
        /// Same toggle as button3_Click without the confirmation message box; both set the same
        /// timer state, button text, menu text, icon and autoRunFlg.
        /// </summary>
        private void AutoMdToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (autoRunFlg == 1)
            {
                timer1.Stop();
                timer1.Enabled = false;
                button3.Text = "自動実行開始";
                autoRunFlg = 0;
                notifyIcon1.Icon = ChartForMobileDT.Properties.Resources.TaskTayIcon;
                AutoMdToolStripMenuItem.Text = "自動実行開始";
            }
            else
            {
                timer1.Enabled = true;
                timer1.Start();
                button3.Text = "自動実行停止";
                autoRunFlg = 1;
                notifyIcon1.Icon = ChartForMobileDT.Properties.Resources.TaskTayIcon4;
                AutoMdToolStripMenuItem.Text = "自動実行停止";
            }
        }

        /// <summary>
        /// Brings this form back from the tray, restoring it if minimised, since closing it only
        /// hides it.
        /// </summary>
        private void JyunkaiWindowToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Visible = true;
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            this.Activate();
        }

        /// <summary>
        /// Same steps as notifyIcon1_DoubleClick: reuses or creates Form2, refreshes its
        /// back-reference and last-run label, then shows, restores and activates it.
        /// </summary>
        private void ValueWindowToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if(form2 == null)
            {
                form2 = new Form2();
            }
            form2.form1 = this;
            form2.label2.Text = lastKickTime;
            form2.Visible = true;
            if (form2.WindowState == FormWindowState.Minimized)
            {
                form2.WindowState = FormWindowState.Normal;
            }
            form2.Activate();

        }

        /// <summary>
        /// The logs folder is only created when DoAction first writes an error log, so before that
        /// the executable's folder is opened instead.
        /// </summary>
        private void LogToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Assembly myAssembly = Assembly.GetEntryAssembly();
            String fullPath = Path.GetDirectoryName(myAssembly.Location);
            if (!Directory.Exists(fullPath + "\\logs"))
            {
                System.Diagnostics.Process.Start(fullPath);
            }
            else
            {
                System.Diagnostics.Process.Start(fullPath + "\\logs");
            }
        }

        private void PriceToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Assembly myAssembly = Assembly.GetEntryAssembly();
            String fullPath = Path.GetDirectoryName(myAssembly.Location);
            // Resolves the output path by the same rule DoAction uses: a setting without ':' is
            // treated as relative and appended straight to the executable folder, so "\out\price"
            // becomes the executable folder followed by "\out\price".
            String strFileName = GetKankyoM(KANKYOM_VALUE_OUT_FILE);
            if (strFileName.IndexOf(":") == -1)
            {
                strFileName = fullPath + strFileName;
            }
            // Only the folder part is kept, so the timestamp and extension DoAction adds to the
            // file name do not matter here; an empty folder part or a folder not yet created falls
            // back to the executable's folder.
            strFileName = Path.GetDirectoryName(strFileName);
            if (strFileName == "")
            {
                System.Diagnostics.Process.Start(fullPath);
            }
            else
            {
                if (!Directory.Exists(strFileName))
                {
                    System.Diagnostics.Process.Start(fullPath);
                }
                else
                {
                    System.Diagnostics.Process.Start(strFileName);
                }
            }
        }
        private void WEBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Hands the fixed address to the shell, which opens it with the default handler.
            System.Diagnostics.Process.Start("http://chart-viewer.example/chart/d/top.html");
        }
        
        //データ取得処理
        public void DoAction()
        {
            if (isActiveJob)
            {
                return;
            }

            isActiveJob = true;
            // Declared outside the try so the finally block can close the list file even when
            // reading or a later step throws.
            StreamReader hReader = null;
            //パスの取得
            Assembly myAssembly = Assembly.GetEntryAssembly();
            // Base folder for the code list, image list, relative output paths and logs; it is the
            // executable's folder, not the working directory that the relative database path in
            // GetKankyoM resolves against.
            String fullPath = Path.GetDirectoryName(myAssembly.Location);

            //実行用変数
            String strMode = "";
            String strOutVal = "";
            String filePath = "";
            int sucCnt = 0;
            int errCnt = 0;
            StringBuilder csvErr = null;
            StringBuilder csvAll = null;

            try
            {
                //前回取得結果を削除
                DeleteValueList();
                // The table is emptied before any fetch, so after a run it holds only that run's
                // rows; a run that aborts partway leaves only the rows stored before the failure.
                notifyIcon1.Icon = ChartForMobileDT.Properties.Resources.TaskTayIcon2;
                notifyIcon1.Text = ICON_TEXT2;

                //設定読み込み
                strMode = GetKankyoM(KANKYOM_MODE);

                //非活性
                button1.Enabled = false;
                button2.Enabled = false;
                button3.Enabled = false;
                textBox1.Enabled = false;
                DActToolStripMenuItem.Enabled = false;
                if (form2 != null)
                {
                    form2.label2.Text = "実行中";
                    form2.button2.Enabled = false;
                }
                label2.Text = "実行中";
                // Keeps this in-progress text after the run if no code succeeds, because it is
                // overwritten only in the sucCnt > 0 branch.
                lastKickTime = "実行中";
                lastKickTimeAddMsg = "";
                label4.Text = "";
                
                //Wordリスト読み込みのストリーム
                List<string> listKVal = new List<string>();//股価リスト
                String strVlPth = GetKankyoM(KANKYOM_VALUE_LIST);
                // The code list sits under the executable folder at the KankyoM path and is read
                // as code page 932 (Shift_JIS); each line is a market letter, '|', then the code.
                hReader = new StreamReader(fullPath + "\\" +strVlPth, Encoding.GetEncoding(932));
                while (hReader.Peek() > -1)//ストリームから一行ずつ読み込みます
                {
                    listKVal.Add(hReader.ReadLine());
                }

                sucCnt = 0;
                errCnt = 0;
                strOutVal = "";
                csvErr = new StringBuilder();
                // The error log starts with this header, followed by each failing list line
                // exactly as read.
                csvErr.AppendLine("Err Code");
                csvAll = new StringBuilder();
                // Mode "1" builds a JavaScript file whose readTime holds the run time and valArray
                // one string per successful code; mode "2" builds plain lines; with any other mode
                // nothing is appended, so the written file is empty and gets no extension.
                if (strMode == "1")
                {
                    csvAll.AppendLine("var readTime = '" + DateTime.Now.ToString("yyyy/MM/dd HH:mm") + "';");
                    csvAll.AppendLine("var valArray = new Array();");
                }

                if (form2 != null)
                {
                    form2.panel4.Visible = true;
                    form2.progressBar1.Minimum = 0;
                    form2.progressBar1.Maximum = listKVal.Count;
                    form2.label5.Text = "0/" + listKVal.Count;
                }
                int cnt = 0;
                foreach (String wVal in listKVal)
                {
                    if (form2 != null)
                    {
                        // The bar shows codes finished before this one, so during the loop it
                        // reaches Count - 1 of Count; the panel is hidden again in the finally
                        // block.
                        form2.progressBar1.Value = cnt;
                        form2.label5.Text = cnt + "/" + listKVal.Count;
                    }
                    cnt++;
                    // Lets the UI repaint to show progress; it also delivers queued ticks and
                    // clicks, which isActiveJob turns away.
                    Application.DoEvents();
                    // For "J|7203", wArr is {"J", "7203"}. A "J" or "U" line with no '|' throws at
                    // wArr[1] and, being outside any inner try, aborts the whole run into the
                    // catch below.
                    string[] wArr = wVal.Split('|');
                    strOutVal = "";
                    if (wArr[0] == "J")
                    {
                        ArrayList alresult = GetValueJP(wArr[1]);
                        if (alresult == null)
                        {
                            errCnt++;
                            csvErr.AppendLine(wVal);
                            continue;
                        }
                        strOutVal = ChoseData(alresult);
                    }
                    else if (wArr[0] == "U")
                    {
                        strOutVal = GetValueUS(wArr[1]);
                        if (strOutVal == null)
                        {
                            errCnt++;
                            csvErr.AppendLine(wVal);
                            continue;
                        }
                    }
                    else
                    {
                        // Lines with any other first field, blank lines included, are skipped
                        // without counting as success or error.
                        continue;
                    }

                    if (strMode == "1")
                    {
                        // Each success takes the next free index, so failures leave no gaps: codes
                        // A (ok), B (error), C (ok) give valArray[0] and valArray[1].
                        csvAll.Append("valArray[" + sucCnt + "] = \"");
                        csvAll.Append(strOutVal);
                        csvAll.Append("\";\n");
                    }
                    else if (strMode == "2")
                    {
                        csvAll.AppendLine(strOutVal);
                    }
                    sucCnt++;
                }

                // With no successes no output file is written, and any earlier file of the same
                // name stays as it was.
                if (sucCnt > 0)
                {
                    //ファイルのパス
                    filePath = GetKankyoM(KANKYOM_VALUE_OUT_FILE);
                    String blnAddTime = GetKankyoM(KANKYOM_FILE_ADD);
                    if (blnAddTime == "1")
                    {
                        // Fourteen digits of local time (yyyyMMddHHmmss) go between the configured
                        // name and the extension, giving a new file per run.
                        filePath = filePath + DateTime.Now.ToString("yyyyMMddHHmmss");
                    }
                    if (strMode == "1")
                    {
                        filePath = filePath + ".js";
                    }
                    else if (strMode == "2")
                    {
                        filePath = filePath + ".csv";
                    }
                    // A path without ':' counts as relative and is joined to fullPath with no
                    // separator, so such a setting needs its own leading backslash.
                    if (filePath.IndexOf(":") == -1)
                    {
                        filePath = fullPath + filePath;
                    }
                    // The target folder is created on demand, along with any missing parent
                    // folders.
                    if (!Directory.Exists(Path.GetDirectoryName(filePath)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                    }

                    //ファイルの書き込みを行う
                    File.WriteAllText(filePath, csvAll.ToString(), Encoding.GetEncoding(932));

                    // Updated only when a file was written; DateTime.Now.ToString() uses the
                    // current culture's default format.
                    lastKickTime = DateTime.Now.ToString();
                    this.label2.Text = lastKickTime;
                    if (form2 != null)
                    {
                        form2.label2.Text = lastKickTime;
                    }
                }
                if (errCnt > 0)
                {
                    // One failing code marks the whole run with the error icon and tooltip even
                    // when other codes succeeded, and the failing list lines go to logs\errCode
                    // plus a timestamp.
                    notifyIcon1.Icon = ChartForMobileDT.Properties.Resources.TaskTayIcon3;
                    notifyIcon1.Text = ICON_TEXT3;
                    lastKickTimeAddMsg = "取得エラー有！";
                    this.label4.Text = "取得エラー有！";
                    String filePathErr = fullPath + "\\logs" + "\\errCode" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".log";
                    if (!Directory.Exists(Path.GetDirectoryName(filePathErr)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(filePathErr));
                    }
                    //ファイルの書き込みを行う
                    File.WriteAllText(filePathErr, csvErr.ToString(), Encoding.GetEncoding(932));
                }
                else
                {
                    lastKickTimeAddMsg = "";
                    this.label4.Text = "";
                    // With no errors the icon returns to the state matching autoRunFlg: the
                    // auto-run icon when the timer is on, the plain one when it is stopped.
                    if(autoRunFlg == 1)
                    {
                        notifyIcon1.Icon = ChartForMobileDT.Properties.Resources.TaskTayIcon4;
                    }
                    else
                    {
                        notifyIcon1.Icon = ChartForMobileDT.Properties.Resources.TaskTayIcon;
                    }
                    notifyIcon1.Text = ICON_TEXT1;
                }

                //時間を取得
                string strTime = DateTime.Now.ToString("HHmm");
                string strToTime = GetKankyoM(KANKYOM_IMAGE_DL_END);
                // Times compare as four-digit HHmm strings with both ends inclusive. Start "0900",
                // end "1530": "1200" downloads, "1600" does not. Start "2200", end "0600" wraps
                // midnight: "0300" downloads, while "1200", after the end and before the start,
                // does not.
                string strFromTime = GetKankyoM(KANKYOM_IMAGE_DL_START);
                //ダウンロード時間帯の場合のみダウンロード（開始が終了より後なら日をまたぐ時間帯）
                if (strFromTime.CompareTo(strToTime) <= 0
                    ? !(strTime.CompareTo(strToTime) > 0 || strTime.CompareTo(strFromTime) < 0)
                    : !(strTime.CompareTo(strToTime) > 0 && strTime.CompareTo(strFromTime) < 0))
                {
                    // Runs after the output file and error log are written, so an exception here
                    // leaves them in place but sends the run to the failure branch below.
                    GetChartImage(fullPath);
                }
            }
            catch (Exception err)
            {
                // Exceptions from settings, the list file, ChoseData's unguarded date parsing,
                // file writing or image download land here; message and stack trace go to logs\err
                // plus a timestamp, apart from the errCode logs of per-code failures.
                notifyIcon1.Icon = ChartForMobileDT.Properties.Resources.TaskTayIcon3;
                notifyIcon1.Text = ICON_TEXT3;
                lastKickTimeAddMsg = "実行失敗！";
                this.label4.Text = "実行失敗！";
                String filePathErr = fullPath + "\\logs" + "\\err" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".log";
                if (!Directory.Exists(Path.GetDirectoryName(filePathErr)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(filePathErr));
                }
                //ファイルの書き込みを行う
                File.WriteAllText(filePathErr, err.Message + "\n" + err.StackTrace, Encoding.GetEncoding(932));
            }
            finally
            {
                if (hReader != null)
                {
                    // Closes the list reader whether or not the run failed.
                    hReader.Close();
                }
                //ボタン制御
                button1.Enabled = true;
                button2.Enabled = true;
                button3.Enabled = true;
                textBox1.Enabled = true;
                if (form2 != null)
                {
                    form2.button2.Enabled = true;
                    // DisplayData is called on Form2 after every run, successful or not, and the
                    // progress panel shown at the start is hidden again.
                    form2.DisplayData();
                    form2.panel4.Visible = false;
                }
                DActToolStripMenuItem.Enabled = true;


                // Cleared in the finally block so a failed run does not block later runs from the
                // timer or buttons.
                isActiveJob = false;
                if (notifyIcon1.Icon == ChartForMobileDT.Properties.Resources.TaskTayIcon2)
                {
                    if (autoRunFlg == 1)
                    {
                        notifyIcon1.Icon = ChartForMobileDT.Properties.Resources.TaskTayIcon4;
                    }
                    else
                    {
                        notifyIcon1.Icon = ChartForMobileDT.Properties.Resources.TaskTayIcon;
                    }
                    notifyIcon1.Text = ICON_TEXT1;
                }
            }
        }

        private void GetChartImage(String fullPath)
        {
            // A value of "0" turns downloading off; any other value, including the empty result of
            // a missing row, leaves it on.
            String imgdlflg = GetKankyoM(KANKYOM_IMG_ONOFF);
            if (imgdlflg == "0")
            {
                return;
            }

            StreamReader hReader = null;
            //Wordリスト読み込みのストリーム
            try
            {
                String strVlPth = GetKankyoM(KANKYOM_IMAGE_LIST);
                // The image list sits under the executable folder; each line is a local save path,
                // one space, then the address, so wArr[0] is where the file goes and wArr[1] is
                // fetched.
                hReader = new StreamReader(fullPath + "\\" + strVlPth, Encoding.GetEncoding(932));

                List<string> lstUrl = new List<string>();//ダウンロード一時格納
                while (hReader.Peek() > -1)//ストリームから一行ずつ読み込みます
                {
                    String wTgt = hReader.ReadLine();
                    string[] wArr = wTgt.Split(' ');
                    //ダウンロード
                    WebClient wc = new WebClient();
                    // A relative save path resolves against the working directory, not fullPath,
                    // and an existing file there is overwritten.
                    wc.DownloadFile(wArr[1], wArr[0]);
                    lstUrl.Add(wArr[0]);
                }
            }
            catch
            {
                // Any failure, including a line without a space, stops the remaining downloads and
                // propagates to DoAction, which logs it as a failed run; the finally block still
                // closes the reader.
                throw ;
            }
            finally
            {
                if (hReader != null)
                {
                    hReader.Close();
                }
            }
        }

        //アドレスから値を取得
        private ArrayList GetValueJP(String strcode)
        {
            // Returns null when the page reports no matching stock or when any step throws;
            // otherwise a list whose element 0 is the code, followed by the kept text tokens in
            // page order.
            ArrayList alresult = new ArrayList();
            try
            {
                //アドレスからHTMLを取得
                WebClient wc = new WebClient();
                String target = GetKankyoM(KANKYOM_URL_JP);
                // The KankyoM URL template carries a {CODE} placeholder replaced by the code; the
                // page is decoded as code page 51932 (EUC-JP).
                String targetUrl = target.Replace("{CODE}", strcode);
                Encoding enc = System.Text.Encoding.GetEncoding(51932);
                wc.Encoding = enc;
                String html = wc.DownloadString(targetUrl);
                if (html.IndexOf("一致する銘柄は見つかりませんでした。") >= 0)
                {
                    return null;
                }

                //ステータスから値を取得
                String[] strTable = html.Split(new string[] { "<table" }, StringSplitOptions.RemoveEmptyEntries);
                string[] delimiterChars = { "<", ">" };
                string[] wordsData = null;
                foreach (string s in strTable)
                {
                    if (s.IndexOf("始値") >= 0)
                    {
                        wordsData = s.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                        break;
                    }
                }

                alresult.Add(strcode);
                foreach (string s in wordsData)
                {
                    // Tokens are the text between tags. Kept are ones with &nbsp;, a colon within
                    // the first ten characters (times), a percent sign, a leading "---", or
                    // anything that parses as a number or date.
                    if (s.IndexOf("&nbsp;") > 0)
                    {
                        // IndexOf > 0 requires the match after the first character, so a token
                        // starting with "&nbsp;" is not kept by this branch.
                        alresult.Add(s.Replace("&nbsp;", " "));
                    }
                    else if (s.IndexOf(":") > 0 && s.IndexOf(":") < 10)
                    {
                        alresult.Add(s);
                    }
                    else if (s.IndexOf("%") > 0)
                    {
                        alresult.Add(s);
                    }
                    else if (s.IndexOf("---") == 0)
                    {
                        alresult.Add(s);
                    }
                    else
                    {
                        // Tokens found inside the code, such as the code itself, are not
                        // number-parsed here, so a numeric code is not kept as a value.
                        if (strcode.IndexOf(s) == -1)
                        {
                            try
                            {
                                // float.Parse and DateTime.Parse use the current culture; the
                                // parsed value is discarded and the original token text is kept.
                                float.Parse(s);
                                alresult.Add(s);
                            }
                            catch
                            {
                                try
                                {
                                    DateTime.Parse(s);
                                    alresult.Add(s);
                                }
                                catch
                                {
                                    if (s == strcode)
                                    {
                                        alresult.Add(s);                                        
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                return null;
            }
            return alresult;
        }

        //日本株の値整形
        private String ChoseData(ArrayList alresult)
        {
            // Maps GetValueJP's list by position: element 0 is the code, 2 the time or date, 3 to
            // 5 three further values; element 1 and anything past 5 are ignored. Each field is
            // wrapped in the enclosing-character setting and followed by the delimiter setting,
            // except the last.
            StringBuilder strResult = new StringBuilder();

            String strDele = GetKankyoM(KANKYOM_DELIMITERE);
            String strKako = GetKankyoM(KANKYOM_CHAR_KAKOI);
            // Row for InsertValueList: market letter, code, time, then the three values; slots
            // whose element is missing stay "".
            string[] sVal = new string[6] { "J","", "", "", "", ""};

            for (int i = 0; i < alresult.Count; i++)
            {
                switch (i)
                {
                    case 0:
                        strResult.Append(strKako + alresult[i] + strKako + strDele);
                        sVal[1] = (String)alresult[i];
                        break;
                    case 2:
                        // A token with a colon such as "15:00" becomes "15:00 JST"; one without is
                        // shown as MM/dd. A token DateTime.Parse rejects throws out of ChoseData
                        // into DoAction's catch.
                        DateTime wkTime = DateTime.Parse(alresult[i].ToString());
                        if (alresult[i].ToString().IndexOf(":") > 0)
                        {
                            strResult.Append(strKako + wkTime.ToString("HH:mm") + " JST" + strKako + strDele);
                            sVal[2] = wkTime.ToString("HH:mm") + " JST";
                        }
                        else
                        {
                            strResult.Append(strKako + wkTime.ToString("MM/dd") + strKako + strDele);
                            sVal[2] = wkTime.ToString("MM/dd");
                        }
                        break;
                    case 3:
                        strResult.Append(strKako + alresult[i].ToString() + strKako + strDele);
                        sVal[3] = alresult[i].ToString();
                        break;
                    case 4:
                        strResult.Append(strKako + alresult[i] + strKako + strDele);
                        sVal[4] = alresult[i].ToString();
                        break;
                    case 5:
                        strResult.Append(strKako + alresult[i] + strKako);
                        sVal[5] = alresult[i].ToString();
                        break;
                    case 6:
                        break;
                    case 7:
                        break;
                    case 8:
                        break;
                    case 9:
                        break;
                    default:
                        break;
                }
            }
            InsertValueList(sVal);
            return strResult.ToString();
        }

        //アメリカ株のデータを取得
        private String GetValueUS(String strcode)
        {
            // Returns the formatted line, or null when the page reports no results or any step
            // throws.
            String strRes = "";
            try
            {
                //デリミタ
                String strDele = GetKankyoM(KANKYOM_DELIMITERE);
                String strKako = GetKankyoM(KANKYOM_CHAR_KAKOI);

                //アドレスからHTMLを取得
                WebClient wc = new WebClient();
                String target = GetKankyoM(KANKYOM_URL_USA);
                String targetUrl = target.Replace("{CODE}", strcode);
                Encoding enc = System.Text.Encoding.GetEncoding(51932);
                wc.Encoding = enc;
                String html = wc.DownloadString(targetUrl);

                //ステータスから値を取得
                Hashtable htParam = new Hashtable();
                if (html.IndexOf("There are no All Markets results") >= 0)
                {
                    return null;
                }

                // Takes the second table chunk mentioning the code (wkCnt counts matches from
                // zero); with fewer than two matches wordsData stays null and the resulting
                // exception yields null.
                String[] strTable = html.Split(new string[] { "<table" }, StringSplitOptions.RemoveEmptyEntries);
                string[] delimiterChars = { "<", ">" };
                string[] wordsData = null;
                int wkCnt = 0;
                foreach (string s in strTable)
                {
                    if (s.IndexOf(strcode) >= 0)
                    {
                        if (wkCnt == 1)
                        {
                            wordsData = s.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                            break;
                        }
                        wkCnt++;
                    }
                }

                //ステータスから値を取得
                int valCnt = 0;
                foreach (string s in wordsData)
                {
                    // The first matching branch wins: a token with ET or EDT and an AM/PM marker
                    // is the trade time, one with a month abbreviation and without the code is a
                    // trade date, '%' marks the change percent with parentheses stripped, Up/Down
                    // set the sign, and numbers fill IndexValue then ChangValue.
                    if ((s.IndexOf("ET") != -1 || s.IndexOf("EDT") != -1)
                        && (s.IndexOf("AM") != -1 || s.IndexOf("am") != -1
                            || s.IndexOf("PM") != -1 || s.IndexOf("pm") != -1))
                    {
                        // Hashtable.Add throws on a repeated key, so a second time or date,
                        // percent or sign token sends the whole code to the outer catch and a null
                        // result.
                        htParam.Add("TradeTime", s.Trim());
                    }
                    else if (s.IndexOf("Jan") != -1
                        || s.IndexOf("Feb") != -1
                        || s.IndexOf("Mar") != -1
                        || s.IndexOf("Apr") != -1
                        || s.IndexOf("May") != -1
                        || s.IndexOf("Jun") != -1
                        || s.IndexOf("Jul") != -1
                        || s.IndexOf("Aug") != -1
                        || s.IndexOf("Sep") != -1
                        || s.IndexOf("Oct") != -1
                        || s.IndexOf("Nov") != -1
                        || s.IndexOf("Dec") != -1)
                    {
                        if (s.IndexOf(strcode) == -1)
                        {
                            htParam.Add("TradeTime", "On " + s.Trim());
                        }
                    }
                    else if (s.IndexOf("%") > 0)
                    {
                        htParam.Add("ChangPer", s.Replace("(", "").Replace(")","").Trim());
                    }
                    else if (s.IndexOf("Up") != -1)
                    {
                        htParam.Add("singPM", "+");
                    }
                    else if (s.IndexOf("Down") != -1)
                    {
                        htParam.Add("singPM", "-");
                    }
                    else
                    {
                        if (strcode.IndexOf(s) == -1)
                        {
                            try
                            {
                                float.Parse(s);
                                // First number is IndexValue, second ChangValue; a third number
                                // throws on the duplicate ChangValue key inside this try, the
                                // empty catch swallows it and valCnt stays at 2, so later numbers
                                // are ignored.
                                if (valCnt == 0)
                                {
                                    htParam.Add("IndexValue", s.Trim());
                                }
                                else
                                {
                                    htParam.Add("ChangValue", s.Trim());
                                }
                                valCnt++;
                            }
                            catch
                            {
                            }
                        }
                    }
                }

                //正負符号
                String signPM = "";
                // "+" after Up, "-" after Down, empty if neither appeared; it is prefixed to both
                // the change value and the percent.
                if (htParam.ContainsKey("singPM"))
                {
                    signPM = htParam["singPM"].ToString();
                }
                string[] sVal = null;
                if (htParam.ContainsKey("TradeTime"))
                {
                    // Missing keys index to null and concatenate as empty text, so an absent field
                    // comes out as nothing between its enclosing characters; in sVal such nulls
                    // are stored as "" by InsertValueList.
                    strRes = strKako + strcode + strKako + strDele + strKako + htParam["TradeTime"] + strKako + strDele + strKako + htParam["IndexValue"] + strKako + strDele + strKako + signPM + htParam["ChangValue"] + strKako + strDele + strKako + signPM + htParam["ChangPer"] + strKako;
                    sVal = new string[6] { "U", strcode, (String)htParam["TradeTime"], (String)htParam["IndexValue"], signPM + htParam["ChangValue"], (signPM + htParam["ChangPer"]) };
                    InsertValueList(sVal);
                }
                else
                {
                    // Without any trade time or date the fixed label text fills the time field.
                    strRes = strKako + strcode + strKako + strDele + strKako + "終値" + strKako + strDele + strKako + htParam["IndexValue"] + strKako + strDele + strKako + signPM + htParam["ChangValue"] + strKako + strDele + strKako + signPM + htParam["ChangPer"] + strKako;
                    sVal = new string[6] { "U", strcode, "終値" , (String)htParam["IndexValue"], signPM + htParam["ChangValue"], (signPM + htParam["ChangPer"]) };
                    InsertValueList(sVal);
                }
                
            }
            catch
            {

                return null;
            }
            return strRes;
        }

        //数値判定
        private Boolean IsNumeric(String stTarget)
        {
            // NumberStyles.Any with the current culture accepts currency symbols, thousands
            // separators, parentheses and exponents.
            double dTrgVal;
            if (double.TryParse(stTarget, System.Globalization.NumberStyles.Any, null, out dTrgVal))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //DBからデータを取得
        private String GetKankyoM(String[] kbn)
        {
            // Returns "" when no row matches; with several matching rows the last one read wins.
            String wAns = "";
            // Opens a fresh connection on every call; the relative data source resolves against
            // the process working directory.
            using (var cn = new SQLiteConnection("Data Source=CFMDT.db"))
            using (var cmd = cn.CreateCommand())
            {
                cn.Open();
                cmd.CommandText = " SELECT KBN1, KBN2, VALUE1, VALUE2, ADDTION  FROM KankyoM "
                        + " WHERE KBN1 = @kbn1"
                        + "    AND KBN2 = @kbn2 ";
                cmd.Parameters.AddWithValue("@kbn1", kbn[0]);
                cmd.Parameters.AddWithValue("@kbn2", kbn[1]);
                using (var sqlite_datareader = cmd.ExecuteReader())
                {
                    while (sqlite_datareader.Read())
                    {
                        wAns = sqlite_datareader.GetString(2);
                    }
                }
            }
            return wAns;
        }

        //前回取得分を削除
        private void DeleteValueList()
        {
            // Clears every row inside an explicit begin/commit on its own connection.
            using (var cn = new SQLiteConnection("Data Source=CFMDT.db"))
            {
                cn.Open();
                var cmdBegin = new SQLiteCommand("begin", cn);
                cmdBegin.ExecuteNonQuery();
                string insQuery = " DELETE FROM T_VALUE_LIST ";
                cmdBegin = new SQLiteCommand(insQuery, cn);
                cmdBegin.ExecuteNonQuery();
                cmdBegin = new SQLiteCommand("commit", cn);
                cmdBegin.ExecuteNonQuery();
            }
        }

        //DBに取得値を登録
        private void InsertValueList(String[] inVal)
        {
            // Each call uses its own connection and transaction, so rows stored before a later
            // failure stay committed.
            using (var cn = new SQLiteConnection("Data Source=CFMDT.db"))
            {
                cn.Open();
                var cmdBegin = new SQLiteCommand("begin", cn);
                cmdBegin.ExecuteNonQuery();
                // Positional insert into seven columns with the seventh set to null; null array
                // slots are stored as "".
                string insQuery = " INSERT INTO T_VALUE_LIST " +
                    " VALUES( @val0, @val1, @val2, @val3, @val4, @val5, null) ";
                //INSERT
                cmdBegin = new SQLiteCommand(insQuery, cn);
                cmdBegin.Parameters.AddWithValue("@val0", inVal[0] ?? "");
                cmdBegin.Parameters.AddWithValue("@val1", inVal[1] ?? "");
                cmdBegin.Parameters.AddWithValue("@val2", inVal[2] ?? "");
                cmdBegin.Parameters.AddWithValue("@val3", inVal[3] ?? "");
                cmdBegin.Parameters.AddWithValue("@val4", inVal[4] ?? "");
                cmdBegin.Parameters.AddWithValue("@val5", inVal[5] ?? "");
                cmdBegin.ExecuteNonQuery();

                cmdBegin = new SQLiteCommand("commit", cn);
                cmdBegin.ExecuteNonQuery();
            }
        }
    }
}
