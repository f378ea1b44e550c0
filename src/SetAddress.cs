/*
 * Dialog for adding or editing a branch: name, phone, address, project list and room string.
 * setAddress fills the fields from a DataRow and switches the title to edit mode. The room string
 * is changed only through the SetRoom dialog. The caller reads the getters after ShowDialog
 * returns OK.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace CYVADOR
{
    /// <summary>
    /// 添加或修改分店信息(location表)，房间格式为"房间,人数,房间,人数"
    /// </summary>
    public partial class SetAddress : Form
    {
        MySqlHelper mysql;
        /// <summary>
        /// Starts empty for a new branch; it is set from the row or from SetRoom.
        /// </summary>
        string strRoom = "";

        public SetAddress(MySqlHelper sql)
        {
            InitializeComponent();
            mysql = sql;
            Utility.SetFormLowSight(this, false);
        }

        /// <summary>
        /// Call before ShowDialog; the row must have name, tel, address, project and room columns.
        /// </summary>
        public void setAddress(DataRow row)
        {
            Text = "修改分店";
            tbName.Text = row["name"].ToString();
            tbTel.Text = row["tel"].ToString();
            tbAddress.Text = row["address"].ToString();
            tbProject.Text = row["project"].ToString();
            strRoom = row["room"].ToString();
        }

        public string getName()
        {
            return tbName.Text;
        }

        public string getTel()
        {
            return tbTel.Text;
        }

        public string getProject()
        {
            return tbProject.Text;
        }

        public string getAddress()
        {
            return tbAddress.Text;
        }

        public string getRoom()
        {
            return strRoom;
        }

        private void btnRoom_Click(object sender, EventArgs e)
        {
            // The current string is passed in; if SetRoom is cancelled, strRoom stays as it was.
            SetRoom dlg = new SetRoom(strRoom);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                strRoom = dlg.getRoom();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only the name is required; the other fields may be left empty.
            if (tbName.Text == "")
            {
                Speaker.SpeakError("分店名称不能为空");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void SetAddress_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(null, null);
            }
        }
    }
}
