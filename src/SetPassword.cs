/*
 * Dialog for adding or editing a login user: it collects a name, a password typed twice and a
 * permission string edited through SetEnable. The edit constructor preloads all three from a data
 * row and remembers the old name. btnOK_Click validates the input before closing with OK, after
 * which the caller reads the getters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace CYVADOR
{
    public class SetPassword : Form
    {

      
        /// <summary>
        /// Existing user names, used only to reject a duplicate when the entered name differs from
        /// strLastName.
        /// </summary>
        List<string> arrNames;
        string strLastName = "";
        /// <summary>
        /// Permission text passed to and returned from SetEnable; stays empty for a new user unless
        /// that dialog is confirmed.
        /// </summary>
        string strEnable = "";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox tbNewPD;
        private System.Windows.Forms.TextBox tbNewPDRepeat;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnSetEnable;

        public SetPassword(List<string> arr)
        {
            InitializeComponent();
            Utility.SetFormLowSight(this, false);
            arrNames = arr;
        }

        public SetPassword(DataRow row, List<string> arr)
        {
            InitializeComponent();

            Utility.SetFormLowSight(this, false);
            arrNames = arr;
            strLastName = tbName.Text = row["name"].ToString();
            // Both password boxes get the stored value, so a password left untouched passes the
            // match check on OK.
            tbNewPDRepeat.Text = tbNewPD.Text = row["pd"].ToString();
            strEnable = row["enable"].ToString();
          
        }

        public string getUserName()
        {
            return tbName.Text;
        }

        public string getPassword()
        {
            return tbNewPD.Text;
        }

        public string getEnable()
        {
            return strEnable;
        }

        /// <summary>
        /// Checks run in this order: passwords match, password not empty, name not empty, then
        /// uniqueness. The first failure shows a message and returns, leaving the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (tbNewPD.Text != tbNewPDRepeat.Text)
            {
                MessageBox.Show("两次输入的密码不一致，请重新输入。");
                return;
            }

            if (tbNewPD.Text == "")
            {
                Utility.ShowError("用户密码不能为空。");
                return;
            }

            if (tbName.Text == "")
            {
                Utility.ShowError("用户名不能为空。");
                return;
            }

            // Keeping the same name while editing skips the search, so the user's own entry in
            // arrNames is not flagged; when adding, strLastName is empty, so any non-empty name is
            // searched.
            if(strLastName != tbName.Text)
            {
                foreach(string str in arrNames)
                {
                    if(str == tbName.Text)
                    {
                        Utility.ShowError("已经存在名为:"+ str +" 的用户。请修改用户名。");
                        tbName.Focus();
                        return ;
                    }
                }
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Escape closes without setting DialogResult; KeyPreview lets the form see the key before
        /// the focused box does.
        /// </summary>
        private void SetPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void tbOldPassword_Leave(object sender, EventArgs e)
        {
        }

        private void tbOldPassword_Enter(object sender, EventArgs e)
        {
        }

        private void tbNewManagerPD_Leave(object sender, EventArgs e)
        {
        }

        private void tbNewManagerPD_Enter(object sender, EventArgs e)
        {
        }

        private void tbNewMasterPD_Leave(object sender, EventArgs e)
        {
        }

        private void tbNewMasterPD_Enter(object sender, EventArgs e)
        {
        }

        private void SetPassword_FormClosed(object sender, FormClosedEventArgs e)
        {
           
        }

        /// <summary>
        /// Cancelling SetEnable keeps the previous permission text.
        /// </summary>
        private void btnSetEnable_Click(object sender, EventArgs e)
        {
            SetEnable form = new SetEnable(strEnable);
            if (form.ShowDialog() == DialogResult.OK)
            {
                strEnable = form.getEnable();
            }
        }

        private void cbRole_SelectedIndexChanged(object sender, EventArgs e)
        {
             
          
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
            this.tbNewPD = new System.Windows.Forms.TextBox();
            this.tbNewPDRepeat = new System.Windows.Forms.TextBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancle = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnSetEnable = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbNewPD
            // 
            this.tbNewPD.AccessibleDescription = "请输入登录密码";
            this.tbNewPD.Location = new System.Drawing.Point(192, 118);
            this.tbNewPD.Name = "tbNewPD";
            this.tbNewPD.PasswordChar = '*';
            this.tbNewPD.Size = new System.Drawing.Size(147, 28);
            this.tbNewPD.TabIndex = 1;
            this.tbNewPD.Enter += new System.EventHandler(this.tbNewManagerPD_Enter);
            this.tbNewPD.Leave += new System.EventHandler(this.tbNewManagerPD_Leave);
            // 
            // tbNewPDRepeat
            // 
            this.tbNewPDRepeat.AccessibleDescription = "请再次输入登录密码";
            this.tbNewPDRepeat.Location = new System.Drawing.Point(192, 174);
            this.tbNewPDRepeat.Name = "tbNewPDRepeat";
            this.tbNewPDRepeat.PasswordChar = '*';
            this.tbNewPDRepeat.Size = new System.Drawing.Size(147, 28);
            this.tbNewPDRepeat.TabIndex = 2;
            this.tbNewPDRepeat.Enter += new System.EventHandler(this.tbNewMasterPD_Enter);
            this.tbNewPDRepeat.Leave += new System.EventHandler(this.tbNewMasterPD_Leave);
            // 
            // tbName
            // 
            this.tbName.AccessibleDescription = "请输入用户名";
            this.tbName.Location = new System.Drawing.Point(192, 60);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(147, 28);
            this.tbName.TabIndex = 0;
            this.tbName.Enter += new System.EventHandler(this.tbOldPassword_Enter);
            this.tbName.Leave += new System.EventHandler(this.tbOldPassword_Leave);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(168, 249);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(86, 38);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new System.Drawing.Point(302, 246);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(86, 38);
            this.btnCancle.TabIndex = 5;
            this.btnCancle.Text = "取消";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(110, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 18);
            this.label1.TabIndex = 6;
            this.label1.Text = "用户名";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(92, 128);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 18);
            this.label2.TabIndex = 7;
            this.label2.Text = "登录密码";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(56, 184);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(116, 18);
            this.label3.TabIndex = 8;
            this.label3.Text = "重复登录密码";
            // 
            // btnSetEnable
            // 
            this.btnSetEnable.Location = new System.Drawing.Point(386, 109);
            this.btnSetEnable.Name = "btnSetEnable";
            this.btnSetEnable.Size = new System.Drawing.Size(116, 43);
            this.btnSetEnable.TabIndex = 3;
            this.btnSetEnable.Text = "设置权限";
            this.btnSetEnable.UseVisualStyleBackColor = true;
            this.btnSetEnable.Click += new System.EventHandler(this.btnSetEnable_Click);
            // 
            // SetPassword
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(589, 323);
            this.Controls.Add(this.btnSetEnable);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.tbNewPDRepeat);
            this.Controls.Add(this.tbNewPD);
            this.KeyPreview = true;
            this.Name = "SetPassword";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "添加用户";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SetPassword_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetPassword_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
