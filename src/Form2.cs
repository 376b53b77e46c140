/*
 * Shows the rows of T_VALUE_LIST from the local CFMDT.db in a read-only grid, both when the window
 * loads and whenever a caller invokes the public DisplayData. The run button hands the work to
 * form1.DoAction, and a user close only hides the window so that it can be shown again.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace ChartForMobileDT
{
    public partial class Form2 : Form
    {
        /// <summary>
        /// Must be assigned before button2 is clicked, because button2_Click calls straight through
        /// it.
        /// </summary>
        public Form1 form1;
        public Form2()
        {
            InitializeComponent();
        }

        //表示時に前回取得分を表示
        private void Form2_Load(object sender, EventArgs e)
        {
            DisplayData();
        }
        //タスクトレイの最小化
        private void Form2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only the user's close hides the window; Application.Exit() from the exit menu item
            // must still end the process.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Visible = false;
            }
        }
        //今すぐ実行時の処理
        private void button2_Click(object sender, EventArgs e)
        {
            form1.DoAction();
        }

        //DBから取得値を表示
        public void DisplayData()
        {
            DataTable dt = new DataTable();
            // The relative data source resolves against the current directory, not the exe folder.
            using (var cn = new SQLiteConnection("Data Source=CFMDT.db"))
            using (var cmd = cn.CreateCommand())
            {
                cn.Open();
                cmd.CommandText = " SELECT KBN AS 区分, CODE AS コード, TIME AS 時間, VALUE AS 株価, CHANGE AS 前日比, PERCENT AS 騰落率 "
                        + " FROM T_VALUE_LIST ";
                using (var sqlite_datareader = cmd.ExecuteReader())
                {
                    // The reader is consumed while the connection is still open, and the column
                    // aliases become the grid headers.
                    dt.Load(sqlite_datareader);
                }
            }
            dataGridView1.DataSource = dt;
        }
    }
}
