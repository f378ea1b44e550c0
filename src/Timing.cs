/*
 * Tracks how much time each technician has left, using the timing table's name, start time and
 * minutes. Init reloads operators and timers, works out the remaining minutes from the start time,
 * deletes records more than 15 minutes overdue and lists the rest. It runs when the form opens,
 * after each change and on each updatetimer tick, every 60 seconds. Starting a timer updates the
 * row for that name or inserts a new one, and ending one deletes the row named by the selected
 * list line.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

/*
 * 上钟计时窗口
 */
namespace CYVADOR
{
	public partial class Timing : Form
	{
		MySqlHelper mysql;
		private Timer timer = new Timer();

		public Timing(MySqlHelper sql)
		{
			this.InitializeComponent();
			Utility.SetFormLowSight(this, false);
			mysql = sql;
			// Default session length shown in the minutes box.
			this.tbMinutes.Text = "60";
			Init();
		}

		private void Init()
		{
			DataTable tbOper = LoadConfig.LoadOperator(mysql,false);
			DataTable tbTiming = LoadConfig.LoadTiming(mysql);

			cbOperator.Items.Clear();
			foreach (DataRow drOper in tbOper.Rows)
			{
				cbOperator.Items.Add(drOper["name"].ToString());
			}

			//计时列表记录先逐条更新，将超时15分钟的项目删除，再进行排序
			DataTable tbTimingCopy = tbTiming.Copy();
			// Copy keeps the columns, and clearing the rows leaves an empty table of the same
			// shape to fill with updated rows.
			tbTimingCopy.Rows.Clear();

			foreach(DataRow drTimingold in tbTiming.Rows)
            {
				try
				{
					DateTime start = DateTime.Parse(drTimingold["start"].ToString());
					TimeSpan span = DateTime.Now - start;
					// Remaining minutes are the stored minutes minus the elapsed minutes,
					// truncated. For 60 minutes started 70.5 minutes ago, 60 - 70 = -10, so the
					// row is kept and shown as overdue; at 80 minutes ago the result is -20 and
					// the row is deleted.
					int minutes = int.Parse(drTimingold["minutes"].ToString()) - (int)span.TotalMinutes;

					if (minutes >= -15)
					{
						DataRow drNew = tbTimingCopy.NewRow();
						drNew.ItemArray = drTimingold.ItemArray;
						drNew["minutes"] = minutes.ToString();
						tbTimingCopy.Rows.Add(drNew);
					}
					else
					{
						// Each deletion here also plays a sound and announces that technician's
						// name.
						this.DeleteTiming(drTimingold["Id"].ToString(), drTimingold["name"].ToString());
					}
				}
				catch(Exception ee)
				{
					// A row whose start or minutes fails to parse is skipped and is neither shown
					// nor deleted.
					ee.ToString();
				}
			}

			lbTiming.Items.Clear();
			DataView viewTiming = tbTimingCopy.DefaultView;
			viewTiming.Sort = "minutes";
			// ToTable copies the rows in the view's sorted order, so the list follows the minutes
			// column.
			DataTable dtTimingSorted = viewTiming.ToTable();
			foreach(DataRow drTiming in dtTimingSorted.Rows)
			{
				//计算剩余时间
				string strMinutes = drTiming["minutes"].ToString();
				int icount = int.Parse(strMinutes);
				if (icount < 0)
				{
					// A negative count loses its minus sign and gains the overdue word, so "-10"
					// becomes "超时10".
					strMinutes = strMinutes.Replace("-","超时");
				}
                else
                {
					strMinutes = "剩余" + strMinutes;
				}
				lbTiming.Items.Add(drTiming["name"].ToString() +","+ strMinutes + "分钟");
			}
		}

		private void DeleteTiming(String Id,String strName)
        {
			string strSQL = "delete from timing where Id = " + Id;
			int iRow = mysql.executeSQL(strSQL);
			// Success requires exactly one affected row.
			if (iRow != 1)
			{
				Speaker.PlayFailed();
				Speaker.Speak("删除计时记录失败，请联系技术支持");
			}
			else
			{
				Speaker.PlayAction(true);
				Speaker.Speak(strName + "下钟");
			}
		}

		private static string EscapeSql(string value)
		{
			if (value == null)
				return value;
			return value.Replace("\\", "\\\\").Replace("'", "''");
		}

		private void btnStart_Click(object sender, EventArgs e)
		{
			if (Check())
			{
				DataTable tbTiming = LoadConfig.LoadTiming(mysql);
				bool bFound = false;
				foreach (DataRow drTiming in tbTiming.Rows)
				{
					// Matches on name, so a technician who already has a timer gets a fresh start
					// time and length instead of a second row.
					if (cbOperator.Text == drTiming["name"].ToString())
					{
						string strSQL = "update timing set start = '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
						+ "',minutes = '" + EscapeSql(tbMinutes.Text) + "' where name = '" + EscapeSql(cbOperator.Text) + "'";
						int iRow = mysql.executeSQL(strSQL);
						if (iRow != 1)
						{
							Speaker.PlayFailed();
							Speaker.Speak("更新上钟计时失败，请联系技术支持");
						}
						else
						{
							Speaker.PlayAction(true);
							Speaker.Speak("更新上钟计时成功");
							this.Init();
						}
						bFound = true;
					}
				}

				if (!bFound)
				{
					// With no matching name, a new row is inserted that starts now.
					string strSQL = "INSERT INTO timing (name,start,minutes) VALUES ('" + EscapeSql(cbOperator.Text) + "', '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', '" + EscapeSql(tbMinutes.Text) + "')";
					int iRow = mysql.executeSQL(strSQL);
					if (iRow != 1)
					{
						Speaker.PlayFailed();
						Speaker.Speak("添加上钟计时失败，请联系技术支持");
					}
					else
					{
						Speaker.PlayAction(true);
						Speaker.Speak("添加上钟计时成功");
						this.Init();
					}
				}
			}
		}

		private bool Check()
		{
			if (cbOperator.Text == "")
			{
				Speaker.PlayFailed();
				Speaker.Speak("请选着技师");
				return false;
			}

			// The minutes text must pass Utility.isInt before any write.
			if (!Utility.isInt(tbMinutes.Text))
			{
				Speaker.PlayFailed();
				Speaker.Speak("请输入正确的分钟数");
				return false;
			}

			return true;
		}

		private void Timing_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
				this.Close();
		}

		private void updatetimer_Tick(object sender, EventArgs e)
		{
			this.Init();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			if (lbTiming.Text == "")
			{
				Speaker.PlayFailed();
				Speaker.Speak("请先选中需要操作的技师");
			}

			String strName = lbTiming.Text;
			// List lines are "name,..." so the first comma-separated part is the technician name
			// used for the lookup.
			String[] strs = strName.Split(',');

			DataTable tbTiming = LoadConfig.LoadTiming(mysql);
			foreach (DataRow drTiming in tbTiming.Rows)
			{
				if (drTiming["name"].ToString() == strs[0])
				{
					DeleteTiming(drTiming["Id"].ToString(),drTiming["name"].ToString());
					this.Init();
					// Stops at the first row whose name matches.
					break;
				}
			}
		}

		private void 下钟ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Passes null sender and args; the handler does not use them.
			btnCancel_Click(null, null);
		}
	}
}
