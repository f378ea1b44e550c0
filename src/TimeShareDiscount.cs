/*
 * Manages the time-share discount rules. When the form opens it reads the enable flag and the rule
 * table from the database and shows each rule as one list line. The user adds, edits or deletes
 * rules through an AddTSD dialog, and each successful write reloads the list, so list index i
 * keeps matching row i of dtDiscount, which edit and delete rely on. Ticking the checkbox writes
 * the flag back and turns the editing controls on or off.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

/*
 * 分时段折扣设置窗口
 */
namespace CYVADOR
{
	public partial class TimeShareDiscount : Form
	{
		//--------------- 成员变量 ---------------------
		MySqlHelper mysql;
		/// <summary>
		/// Rows from the last LoadDiscountRules call, in the same order as the list items.
		/// </summary>
		DataTable dtDiscount;
		//--------------- 构造函数与析构 ----------------
		public TimeShareDiscount(MySqlHelper sql)
		{
			this.InitializeComponent();
			mysql = sql;
			Init();
		}

		//--------------- 内部函数 --------------------
		private void Init()
		{
			this.EnableControl();
			this.LoadDiscountRules();

			//友好界面
			Utility.SetFormLowSight(this, false);
		}

		//--------------- 读取分时段优惠规则 -------------
		private void LoadDiscountRules()
		{
			this.lbTimeShareDiscount.Items.Clear();
			// On a null table the list stays empty, so edit and delete see index -1 and return
			// before touching dtDiscount.
			dtDiscount = LoadConfig.LoadTSD(mysql);
			if (dtDiscount == null)
				return;

			foreach (DataRow row in dtDiscount.Rows)
            {
				DateTime start = DateTime.Parse(row["start"].ToString());
				DateTime end = DateTime.Parse(row["end"].ToString());
				String week = row["week"].ToString();
				String month = row["month"].ToString();
				// An empty week or month stays empty, so the line then starts with bare commas.
				if (week != "")
					week = "每周" + week;
				if (month != "")
					month = "每月" + month;

				// Zero or negative means an amount off and positive means a percentage: -20 gives
				// "立减金额20元", 85 gives "立享折扣85%", and 0 gives "立减金额0元".
				int discount = int.Parse(row["discount"].ToString());
				string strDiscount = "";
				if (discount <= 0)
					strDiscount = "立减金额" + (-discount) + "元";
				else
					strDiscount = "立享折扣" + discount + "%";

				// Times are shown in hours and minutes only; a start of 09:30 becomes "09点30分".
				string str = month + "," + week + "，从" + start.ToString("HH点mm分") + "到" + end.ToString("HH点mm分")
					+ "," + row["project"].ToString() + "," + row["membertype"].ToString() + "," + strDiscount;
				this.lbTimeShareDiscount.Items.Add(str);
            }
		}

		//每个窗口界面加载和禁用
		private void EnableControl()
		{
			bool bEnable = LoadConfig.GetConfigBool(mysql, "EnableTimeShareDiscount", false);
			// Setting Checked to a new value raises CheckedChanged. That handler writes the same
			// flag back and calls this method again, and the second call changes nothing, so it
			// stops there.
			this.cbTimeShareDiscount.Checked = bEnable;
			this.btnAdd.Enabled = this.btnDel.Enabled = this.btnModify.Enabled = bEnable;
			this.lbTimeShareDiscount.Enabled = bEnable;
		}

		//-------------- 添加 ------------------
		private void btnAdd_Click(object sender, EventArgs e)
		{
			AddTSD tsd = new AddTSD(LoadConfig.LoadProject(mysql),LoadConfig.LoadMemberType(mysql));
			// The database is written only when the dialog returns OK; on failure the list is left
			// as it was.
			if(tsd.ShowDialog() == DialogResult.OK)
            {
				if(AddTSDtoDB(tsd))
                {
					LoadDiscountRules();
					Speaker.PlayAction(true);
                }
                else
                {
					MessageBox.Show("添加优惠时段失败，请联系技术支持。");
                }
            }
		}

		/// <summary>
		/// Doubles backslashes and single quotes so the value can sit inside a single-quoted SQL
		/// literal; null is returned unchanged.
		/// </summary>
		private static string EscapeSql(string value)
		{
			if (value == null)
				return value;
			return value.Replace("\\", "\\\\").Replace("'", "''");
		}

		private bool AddTSDtoDB(AddTSD tsd)
		{
			String sql = "insert into `timesharediscount` (`start`,`end`,`week`,`month`,`project`,`membertype`,`discount`) VALUES ('"
				+ EscapeSql(tsd.getStart()) + "','" + EscapeSql(tsd.getEnd()) + "','" + EscapeSql(tsd.getWeek()) + "','" + EscapeSql(tsd.getMonth()) + "','" + EscapeSql(tsd.getProject()) + "','" + EscapeSql(tsd.getMemberType()) + "','" + EscapeSql(tsd.getDiscount()) + "')";
			int iRow = mysql.executeSQL(sql);
			// Any result of one or more affected rows counts as success.
			return iRow >= 1;
		}

		//------------- 窗口消息 ---------------
		private void TimeShareDiscount_KeyDown(object sender, KeyEventArgs e)
        {
			if (e.KeyCode == Keys.Escape)
            {
				this.Close();
            }
        }

		//------------- 是否启用优惠 -----------
		private void cbTimeShareDiscount_CheckedChanged(object sender, EventArgs e)
		{
			LoadConfig.SetConfigBool(mysql, "EnableTimeShareDiscount", cbTimeShareDiscount.Checked);
			EnableControl();
		}

		//------------- 修改 ------------------
		private void btnModify_Click(object sender, EventArgs e)
		{
			int index = lbTimeShareDiscount.SelectedIndex;
			if(index<0)
            {
				Speaker.SpeakError("请先选中您需要修改的优惠时段");
				return;
            }
			AddTSD tsd = new AddTSD(LoadConfig.LoadProject(mysql), LoadConfig.LoadMemberType(mysql));
			// Relies on the list and dtDiscount having the same order, so the selected line maps
			// to its row.
			DataRow drTSD = dtDiscount.Rows[index];
			tsd.SetInfo(drTSD);
			if(tsd.ShowDialog() == DialogResult.OK)
            {
				if(UpdateTSD(tsd, drTSD))
                {
					LoadDiscountRules();
					Speaker.PlayAction(true);
				}
                else
                {
					Speaker.SpeakError("修改优惠时段失败，请联系技术支持");
                }
            }
		}

		private bool UpdateTSD(AddTSD tsd,DataRow row)
		{
			// The WHERE clause takes the Id from the stored row, not from the dialog, so the
			// edited rule keeps its identity.
			String sql = "update `timesharediscount` set `start` = '" + EscapeSql(tsd.getStart()) + "',`end` = '" + EscapeSql(tsd.getEnd())
				+ "',`week` = '" + EscapeSql(tsd.getWeek()) + "',`month` = '" + EscapeSql(tsd.getMonth()) + "',`project` = '" + EscapeSql(tsd.getProject())
				+ "',`membertype` = '" + EscapeSql(tsd.getMemberType()) + "',`discount` = '" + EscapeSql(tsd.getDiscount()) + "' where `Id` = '"
				+ row["Id"].ToString() + "'";
			int iRow = mysql.executeSQL(sql);
			return iRow >= 1;
		}

		//----------- 删除 -------------------
		private void btnDel_Click(object sender, EventArgs e)
		{
			int index = lbTimeShareDiscount.SelectedIndex;
			if (index < 0)
			{
				Speaker.SpeakError("请先选中您需要删除的优惠时段");
				return;
			}

			// Uses the same index alignment as editing; on success the list reloads so the indexes
			// line up again.
			String id = dtDiscount.Rows[index]["Id"].ToString();
			String sql = "delete from `timesharediscount` where `Id` = '" + id + "'";
			int iRow = mysql.executeSQL(sql);
			if (iRow >= 1)
			{
				LoadDiscountRules();
                Speaker.PlayAction(true);
            }
            else
            {
				Speaker.SpeakError("删除优惠时段失败，请联系技术支持");
            }
		}

		//------------- 返回 -----------------
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		//-------------右键菜单 ---------------
		private void 添加ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Passes null sender and args; the button handlers do not use them.
			this.btnAdd_Click(null, null);
		}

		private void 修改ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.btnModify_Click(null, null);
		}
		private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.btnDel_Click(null, null);
		}
	}
}
