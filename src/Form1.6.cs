/*
 * Event handlers for the main member form: context-menu actions on the member selected in
 * lbMember, sort-order menu items, and keyboard type-to-find. Each database action opens its own
 * MySqlHelper in a using block, shows a dialog with it, and then reloads the list through LoadData
 * or LoadDataToListBox. Handlers use lbMember.SelectedIndex directly as a row index into
 * dtDisplayMember, so they rely on the list box rows lining up with that table's rows. A key hook
 * builds up typed characters in strFindPinyin and jumps to the first row whose pinyin name, tel or
 * memID starts with them; bActived and the list's focus decide whether keys are collected at all.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using System.Globalization;



namespace CYVADOR
{
    public partial class Form1 : Form
    {
        private void 显示ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (MySqlHelper mh = new MySqlHelper())
            {
                // SetDisplay receives the open helper; only when it returns OK is the list box
                // refilled from memdt.
                SetDisplay sd = new SetDisplay(mh);
                if (DialogResult.OK == sd.ShowDialog())
                {
                    //更新列表框
                    LoadDataToListBox(mh, memdt, this.lbMember, 0, 0);
                }
            }
        }

        private void 发送短信ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (MySqlHelper mh = new MySqlHelper())
            {
                string strMember = lbMember.Text;
                // Empty list text means nothing is selected. Returning here avoids indexing
                // dtDisplayMember with a SelectedIndex of -1.
                if ("" == strMember)
                {
                    Speaker.Speak("请先选中需要操作的会员");
                    return;
                }    
                int nIndex = lbMember.SelectedIndex;
                // The SMS dialog gets the tel column of the selected row, while the visible list
                // text is passed separately as its label.
                string strMemID = dtDisplayMember.Rows[nIndex]["tel"].ToString();
                SendSMSDialog ssDialog = new SendSMSDialog(mh, strMemID);
                ssDialog.SetText(strMember);
                ssDialog.ShowDialog();
            }
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void 查询会员记录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string strMember = lbMember.Text;
            if ("" == strMember)
            {
                Speaker.Speak("请先选中需要操作的会员");
                return;
            }
            // Tabs are removed and the text is split on commas, so "Li,1001" gives name "Li" and
            // ID "1001"; the text must contain a comma or strTmp[1] throws.
            strMember = strMember.Replace("\t", "");
            string[] strTmp = strMember.Split(',');
            string strMemName = strTmp[0];
            string strMemID = strTmp[1];
        }

        private void btnAddMember_MouseEnter(object sender, EventArgs e)
        {

        }

        private void 充值ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (MySqlHelper mh = new MySqlHelper())
            {
                string strMember = lbMember.Text;
                if ("" == strMember)
                {
                    Speaker.Speak("请先选中需要操作的会员");
                    return;
                }
                int nIndex = lbMember.SelectedIndex;
                // Unlike the SMS handler, recharge keys the dialog by the memID column rather than
                // tel.
                string strMemID = dtDisplayMember.Rows[nIndex]["memID"].ToString();

                // When the helper reports no open connection, the user may restart the
                // application; answering No returns and the using block disposes the helper.
                if (!mh.isOpen())
                {
                    Speaker.PlayFailed();
                    if (MessageBox.Show("软件与数据库服务器的连接丢失，请重启软件重新建立连接。现在就重启吗 ？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Application.Restart();
                    }
                    else
                    {
                        return;
                    }
                }

                // The recharge dialog is preloaded with the member table and the selected memID;
                // the follow-up steps run only if it returns OK and AddBalance succeeds.
                Recharge r = new Recharge(mh, getMemberTable(mh), true);
                r.SetKeyword(strMemID);
                r.ShowDialog();
                if (DialogResult.OK == r.DialogResult)
                {
                    if (AddBalance(mh, r))
                    {
                        // Reloading right after AddBalance makes the list show the new balance.
                        // The notice then goes by WeChat when the dialog has an open ID, otherwise
                        // by SMS.
                        LoadData(mh, true);                        
                        if (r.getOpenID() != "")
                        {
                            SendWeixinRecharge(mh, r);
                        }
                        else
                        {
                            SendSMSRecharge(mh, r);
                        }
                        PrintRechargeNote(mh, r);
                        // Balance, amount and largess are passed as strings via ToString, with an
                        // empty final argument.
                        AddRecharge(mh, r.getID(), r.getName(), r.getBalance().ToString(), r.getAmount().ToString(), r.getTimes(), r.getLargess().ToString(), r.getPayment(), "");
                        Speaker.PlayRecharge();

                        DoReferee(mh, r);

                        ActionBackup(mh, "充值操作：" + r.getName());
                    }
                }
            }
        }

        private void memAltMenu_Opening(object sender, CancelEventArgs e)
        {

        }

        private void 消费记录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (MySqlHelper mh = new MySqlHelper())
            {
                if (!mh.isOpen())
                {
                    Speaker.PlayFailed();
                    if (MessageBox.Show("软件与数据库服务器的连接丢失，请重启软件重新建立连接。现在就重启吗 ？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Application.Restart();
                    }
                    else
                    {
                        return;
                    }
                }


                // The selection is saved before the dialog because LoadData rebuilds the list; it
                // is restored afterwards.
                int index = lbMember.SelectedIndex;

                FindCustomer f = new FindCustomer(mh, lg, false);
                f.SetKeyword(getSelectedMember());
                f.setAllRecord();
                // The three record handlers differ only in which FindCustomer button handler runs
                // before the dialog opens: btnFind_Click here, btnRecharge_Click and
                // btnFindHistory_Click below, each called with null sender and args.
                f.btnFind_Click(null, null);
                f.ShowDialog();

                LoadData(mh, true);

                lbMember.SelectedIndex = index;
            }
        }

        private void 充值记录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (MySqlHelper mh = new MySqlHelper())
            {
                if (!mh.isOpen())
                {
                    Speaker.PlayFailed();
                    if (MessageBox.Show("软件与数据库服务器的连接丢失，请重启软件重新建立连接。现在就重启吗 ？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Application.Restart();
                    }
                    else
                    {
                        return;
                    }
                }


                int index = lbMember.SelectedIndex;

                FindCustomer f = new FindCustomer(mh, lg, false);
                f.SetKeyword(getSelectedMember());
                f.setAllRecord();
                f.btnRecharge_Click(null, null);
                f.ShowDialog();

                LoadData(mh, true);

                lbMember.SelectedIndex = index;
            }
        }

        private void 余额变动记录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (MySqlHelper mh = new MySqlHelper())
            {
                if (!mh.isOpen())
                {
                    Speaker.PlayFailed();
                    if (MessageBox.Show("软件与数据库服务器的连接丢失，请重启软件重新建立连接。现在就重启吗 ？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Application.Restart();
                    }
                    else
                    {
                        return;
                    }
                }

                int index = lbMember.SelectedIndex;

                FindCustomer f = new FindCustomer(mh, lg, false);
                f.SetKeyword(getSelectedMember());
                f.setAllRecord();
                f.btnFindHistory_Click(null, null);
                f.ShowDialog();

                LoadData(mh, true);

                lbMember.SelectedIndex = index;
            }
        }

        private void ResetSort(string rule)
        {
            // The rule has the form "column asc|desc". It is saved to cyvador.setting before
            // reloading, so the choice persists across restarts.
            Settings.setSettingString("SortBy", rule);
            Settings.Save("cyvador.setting");
            using (MySqlHelper mh = new MySqlHelper())
            {
                LoadData(mh, true);
            }            
        }

        private void 姓名ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Every sort menu item only passes a column name and a direction to ResetSort, for
            // example "balance desc" for largest balance first.
            ResetSort("name asc");
        }

        private void 卡号ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResetSort("memID asc");
        }

        private void 余额ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResetSort("balance asc");
        }

        /// <summary>
        /// Same steps as the other display-settings handler: edit settings, then refill only the
        /// list box on OK.
        /// </summary>
        private void 显示设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (MySqlHelper mh = new MySqlHelper())
            {
                SetDisplay sd = new SetDisplay(mh);
                if (DialogResult.OK == sd.ShowDialog())
                {
                    //更新列表框
                    LoadDataToListBox(mh, memdt, this.lbMember, 0, 0);
                }
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {

        }

        private void lbMember_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selection and scroll position are recorded on every change in nLastIndex and
            // nLastTopIndex.
            nLastIndex = lbMember.SelectedIndex;
            nLastTopIndex = lbMember.TopIndex;
        }

        private void lbMember_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void 最后消费时间ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResetSort("lasttime asc");
        }

        private void Form1_Deactivate(object sender, EventArgs e)
        {
            // Clearing bActived makes hook_KeyDown discard typed characters while another window
            // is active.
            this.TopMost = false;
            this.bActived = false;
        }

        /// <summary>
        /// A non-integer search is compared case-insensitively against each name's pinyin and
        /// matches only at position 0, so "zh" selects a name whose pinyin is "zhangsan". A numeric
        /// search is a prefix match on either tel or memID, so "138" matches tel "13800001111". The
        /// counter i tracks the row, and the first match is scrolled to the top and selected. With
        /// no match, the selection stays as it was.
        /// </summary>
        private void FindInMemberList(string s)
        {
            int i = 0;
            if (!Utility.isInt(s))
            {
                foreach (DataRow dr in dtDisplayMember.Rows)
                {
                    string strMem = Chinese2Spell.ConvertToPinyin(dr["name"].ToString());
                    CompareInfo mycmp = CultureInfo.InvariantCulture.CompareInfo;
                    int nRes = mycmp.IndexOf(strMem, s, CompareOptions.IgnoreCase);
                    if (0 == nRes)
                    {
                        lbMember.TopIndex = i;
                        lbMember.SelectedIndex = i;
                        break;
                    }
                    ++i;
                }
            }
            else
            {
                foreach (DataRow dr in dtDisplayMember.Rows)
                {
                    string strMemID = dr["tel"].ToString();
                    string strMemID2 = dr["memID"].ToString();

                    if (strMemID.IndexOf(s) == 0 || strMemID2.IndexOf(s) == 0)
                    {
                        lbMember.TopIndex = i;
                        lbMember.SelectedIndex = i;
                        break;
                    }
                    ++i;
                }
            }
        }

        private void hook_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+M hides the window even when the form is inactive or the list is not focused.
            if ((int)e.KeyValue == (int)Keys.M && Control.ModifierKeys == Keys.Control)
            {
                HideWindow();

                return;
            }
            
            // While inactive, the search buffer is cleared so old characters never join a later
            // search.
            if (!bActived)
            {
                strFindPinyin = "";
                return;
            }

            if (this.lbMember != null && this.lbMember.Focused == true)
            {
                // Only letters A–Z, numpad 0–9 and top-row 0–9 extend the search; any other key
                // falls through and clears the buffer.
                if ((e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z) || (e.KeyValue >= (int)Keys.NumPad0 && e.KeyValue <= (int)Keys.NumPad9) || (e.KeyValue >= (int)Keys.D0 && e.KeyValue <= (int)Keys.D9))
                {
                    // With Control or Insert held, the key is ignored but the buffer is kept.
                    // GetAsyncKeyState counts Insert as held only when it returns exactly
                    // Int16.MinValue + 1.
                    if (Control.ModifierKeys == Keys.Control || Control.ModifierKeys == Keys.Insert)
                    {
                        return;
                    }
                    else if (GetAsyncKeyState((int)Keys.Insert) == Int16.MinValue + 1)
                    {
                        return;
                    }
                    else if (e.KeyValue >= (int)Keys.NumPad0)
                    {
                        // Numpad key values start at 96 (NumPad0), so subtracting 48 gives the
                        // digit characters '0'–'9'. Top-row digits (48–57) and letters (65–90,
                        // uppercase) are already their character codes.
                        strFindPinyin += (char)(e.KeyValue - 48);
                    }
                    else
                    {
                        strFindPinyin += (char)e.KeyValue;
                    }
                    // The whole accumulated buffer is searched each time, so typing "z" then "h"
                    // searches "z" and then "zh". Handled stops the list box from doing its own
                    // key navigation.
                    FindInMemberList(strFindPinyin);
                    e.Handled = true;

                    return;
                }
            }

            strFindPinyin = "";
            return;
        }

        private void lbMember_Enter(object sender, EventArgs e)
        {
            // Entering the list box starts a fresh search.
            strFindPinyin = "";
        }

        private void notifyIcon1_Click(object sender, EventArgs e)
        {
            // After Utility.CtrlM is called, the tray icon is hidden.
            Utility.CtrlM();
            notifyIcon1.Visible = false;
        }

        private void 积分ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResetSort("score asc");
        }

        private void 姓名ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ResetSort("name desc");
        }

        private void 卡号从大到小ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResetSort("memID desc");
        }

        private void 余额从大到小ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResetSort("balance desc");
        }

        private void 积分从大到小ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResetSort("score desc");
        }

        private void 最后消费时间从晚到早ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResetSort("lasttime desc");
        }

        private void Form1_Resize(object sender, EventArgs e)
        {
        }

        private void 开卡时间从早到晚ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResetSort("time asc");
        }

        private void 开卡时间从晚到早ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResetSort("time desc");
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components container is disposed only on explicit disposal, not from a
            // finalizer, and then base disposal runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
