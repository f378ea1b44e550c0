/*
 * Lists WeChat messages and replies to them. The constructor loads unread messages, marks every
 * message read, and Init draws dtWeChat into lbWeChat. The view-more button loads older messages
 * by moving an Id window back ten at a time, using lastId as its cursor, with -100 meaning it has
 * not been pressed yet. Reply takes the selected row's openid and sends a text through Senparc's
 * CustomApi.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Senparc.Weixin.MP.AdvancedAPIs;

namespace CYVADOR
{
    public partial class WeChatList : Form
    {
        public WeChatList()
        {
            InitializeComponent();
            using (MySqlHelper sql = new MySqlHelper())
            {
                string query = "select * from message where beread = '否'";
                this.dtWeChat = sql.getData(query);
                // The update has no condition, so it marks every message read, not just the rows
                // selected above.
                query = "update message set beread = '是'";                  //将所有的新消息都置为已读
                sql.executeSQL(query);
            }
            Init();
        }

        private void Init()
        {
            Utility.SetFormLowSight(this, false);
            this.lbWeChat.Items.Clear();
            // Only a null table shows the placeholder; an empty table leaves the list empty.
            if (dtWeChat == null)
            {
                this.lbWeChat.Items.Add("暂时没有新的微信消息，请稍后查看。");
            }
            else
            {
                foreach (DataRow row in dtWeChat.Rows)
                {
                    string name = row["name"].ToString() + " 说：";
                    name += row["content"].ToString();
                    name += " " + Utility.toChsDateTime(row["time"].ToString(), "M月d日HH点mm分");
                    this.lbWeChat.Items.Add(name);
                }
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            int newestId = 0;
            string query = "";
            // -100 marks the first click, before any window has been chosen.
            if (this.lastId == -100)
            {
                if (this.dtWeChat != null)
                {
                    int count = this.dtWeChat.Rows.Count;
                    if (count != 0)
                    {
                        string lastId = this.dtWeChat.Rows[count - 1]["Id"].ToString();
                        // Example: if the last shown Id is 57, newestId is 47 and the query below
                        // fetches Id > 47. The next click moves to 37, so ten older Ids are added
                        // to the view each time.
                        newestId = int.Parse(lastId) - 10;
                        this.lastId = newestId;
                    }
                    else
                    {
                        // With no unread rows, the first ten messages by Id are shown, and lastId
                        // stays -100, so the next click repeats this. A null table leaves newestId
                        // at 0 and fetches every message.
                        query = "select * from message order by Id asc limit 10";
                    }
                }
            }

            else
            {
                newestId = this.lastId - 10;
                this.lastId = newestId;
            }
            if (query == "")
            {
                // The window is counted in Ids, so gaps in Ids bring back fewer than ten extra
                // rows.
                query = "select * from message where Id > " + newestId;
            }
            using (MySqlHelper sql = new MySqlHelper())
            {
                this.dtWeChat = sql.getData(query);
                Init();
            }
        }

        private void WeChatList_Load(object sender, EventArgs e)
        {

        }

        private void btnRe_Click(object sender, EventArgs e)
        {
            // The selected index is used as a row index into dtWeChat, because Init adds items in
            // row order.
            if (lbWeChat.SelectedIndex < 0)
            {
                Speaker.SpeakError("请先选中需要回复的消息");
                return;
            }
            try
            {
                //发送客服消息
                string toUser = dtWeChat.Rows[lbWeChat.SelectedIndex]["name"].ToString();
                ReWeChat rw = new ReWeChat(toUser);
                if (rw.ShowDialog() == DialogResult.OK)
                {
                    string openId = dtWeChat.Rows[lbWeChat.SelectedIndex]["openid"].ToString();
                    // Only a failed send reports to the user; the outer catch silently drops any
                    // other error, such as selecting the placeholder line while dtWeChat is null.
                    string access_token = Utility.getAccessToken(null);
                    try
                    {
                        CustomApi.SendText(access_token, openId, rw.getText());
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("超过回复时间期限或是已经取消关注，请通过其他方式回复");                    
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void WeChatList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
                return;
            }
            // Ctrl+R is a shortcut for reply.
            if (e.KeyCode == Keys.R && e.Control)
            {
                btnRe_Click(null, null);
            }

        }

        private void 回复ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnRe_Click(null, null);
        }
    }
}
