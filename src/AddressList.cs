/*
 * Shows a dialog that lists branch locations and lets the user add, modify, delete or pick one.
 * LoadLocation refills dtAddress and the list box together, so each list index equals the row
 * index the button handlers use; every successful add, modify or delete reloads both. Add and
 * modify open SetAddress and build SQL strings from its values through EscapeSql. Selecting a
 * branch copies its name, tel and address into fields, which getLocation, getTel and getAddress
 * return once the dialog closes with OK.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CYVADOR
{
    public class AddressList : System.Windows.Forms.Form
    {
        //全局数据库对象
        private MySqlHelper mysql;
        /// <summary>
        /// Rows shown in lbAddress, in the same order; replaced on every reload.
        /// </summary>
        private DataTable dtAddress;
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ListBox lbAddress;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnModify;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.Button btnCancel;

        private string strLocation = "";
        private string strTel = "";
        private string strAddress = "";

        public AddressList(MySqlHelper sql)
        {
            this.InitializeComponent();
            mysql = sql;
            LoadLocation();
            Utility.SetFormLowSight(this, false);
        }

        /// <summary>
        /// Doubles backslashes before escaping single quotes. Reversing that order would also
        /// double the backslash added for each quote. For a\b's the result is a\\b\'s. Null comes
        /// back as null, and concatenating null into the SQL gives an empty value.
        /// </summary>
        private static string EscapeSql(string value)
        {
            if (value == null)
            {
                return value;
            }
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        private void LoadLocation()
        {
            this.lbAddress.Items.Clear();
            dtAddress = LoadConfig.LoadLocation(mysql);
            foreach (DataRow dr in dtAddress.Rows)
            {
                // This local shadows the strLocation field, so reloading never changes the
                // selected branch.
                string strLocation = dr["name"].ToString() + "," + dr["tel"].ToString() + "," + dr["address"].ToString();
                this.lbAddress.Items.Add(strLocation);
            }
        }

        private void AddressList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }
        }

        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            SetAddress frm = new SetAddress(mysql);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                string strSql = "insert into `location` (`name`,`tel`,`project`,`address`,`room`) VALUES ('" +
                   EscapeSql(frm.getName()) + "','" + EscapeSql(frm.getTel()) + "','" + EscapeSql(frm.getProject()) + "','" + EscapeSql(frm.getAddress()) + "','" + EscapeSql(frm.getRoom()) + "')";
                // Any result other than 1 is reported as a failure, and the list is not reloaded.
                int num = this.mysql.executeSQL(strSql);
                if (num != 1)
                {
                    Speaker.SpeakError("添加分店信息失败，请联系技术支持");
                }
                else
                {
                    LoadLocation();
                }
            }
        }

        public string getTel()
        {
            return this.strTel;
        }

        public string getLocation()
        {
            return this.strLocation;
        }

        public string getAddress()
        {
            return this.strAddress;
        }

        private void btnSelect_Click(object sender, System.EventArgs e)
        {
            int index = this.lbAddress.SelectedIndex;
            // A negative index means nothing is selected.
            if (index >= 0)
            {
                DataRow dr = this.dtAddress.Rows[index];
                this.strLocation = dr["name"].ToString();
                this.strTel = dr["tel"].ToString();
                this.strAddress = dr["address"].ToString();
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }
            Speaker.SpeakError("请先选中需要选择的分店");
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            int index = this.lbAddress.SelectedIndex;
            if (index < 0)
            {
                Speaker.SpeakError("请先选中需要修改的门店信息");
                return;
            }
            SetAddress frm = new SetAddress(mysql);
            DataRow dr = this.dtAddress.Rows[index];
            // The dialog is prefilled from the selected row. The update targets that row's Id,
            // which is written into the SQL unquoted.
            frm.setAddress(dr);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                string strSql = "update `location` set `name` = '" + EscapeSql(frm.getName()) + "',`address` = '" + EscapeSql(frm.getAddress()) + "',`room` = '" + EscapeSql(frm.getRoom()) + "',`project` = '" + EscapeSql(frm.getProject()) + "',`tel` = '" + EscapeSql(frm.getTel())
                    + "' where `Id` = " + dr["Id"].ToString();
                int num = this.mysql.executeSQL(strSql);
                if (num != 1)
                {
                    Speaker.SpeakError("修改门店信息失败，请联系技术支持");
                    return;
                }
                Speaker.PlayAction(true);
                Speaker.Speak("修改门店信息成功",false,true);
                LoadLocation();
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            int index = this.lbAddress.SelectedIndex;
            if (index < 0)
            {
                Speaker.SpeakError("请先选中需要删除的门店信息");
                return;
            }
            DataRow dr = dtAddress.Rows[index];
            // Deletes by the selected row's Id and then reloads the list so the indexes match
            // again.
            string strSql = "delete from `location` where `Id` = " + dr["Id"].ToString();
            int num = this.mysql.executeSQL(strSql);
            if (num != 1)
            {
                Speaker.SpeakError("删除门店信息失败，请联系技术支持");
                return;
            }
            Speaker.PlayAction(true);
            Speaker.Speak("删除门店信息成功",false,true);
            LoadLocation();
        }


        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Escape and this button both close with Cancel, so the getters keep their empty
            // defaults unless a branch was selected earlier.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbAddress = new System.Windows.Forms.ListBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnModify = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbAddress
            // 
            this.lbAddress.AccessibleDescription = "分店列表";
            this.lbAddress.FormattingEnabled = true;
            this.lbAddress.ItemHeight = 18;
            this.lbAddress.Location = new System.Drawing.Point(10, 16);
            this.lbAddress.Name = "lbAddress";
            this.lbAddress.Size = new System.Drawing.Size(294, 220);
            this.lbAddress.TabIndex = 0;
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleDescription = "添加分店信息";
            this.btnAdd.Location = new System.Drawing.Point(325, 65);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(87, 40);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnModify
            // 
            this.btnModify.AccessibleDescription = "修改分店信息";
            this.btnModify.Location = new System.Drawing.Point(325, 111);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(87, 40);
            this.btnModify.TabIndex = 3;
            this.btnModify.Text = "修改";
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // btnDel
            // 
            this.btnDel.AccessibleDescription = "删除分店信息";
            this.btnDel.Location = new System.Drawing.Point(325, 157);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(87, 40);
            this.btnDel.TabIndex = 4;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.AccessibleDescription = "选中分店作为当前分店";
            this.btnSelect.Location = new System.Drawing.Point(325, 19);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(87, 40);
            this.btnSelect.TabIndex = 1;
            this.btnSelect.Text = "选择";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = "";
            this.btnCancel.Location = new System.Drawing.Point(325, 203);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 40);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "返回";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // AddressList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 255);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnModify);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.lbAddress);
            this.KeyPreview = true;
            this.Name = "AddressList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置分店";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AddressList_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
