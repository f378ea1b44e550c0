/*
 * A menu of promotion tools. Each button opens its own modal dialog, hands it the MySqlHelper
 * received by the constructor, and returns here when that dialog closes. In local-database mode,
 * the multi-clock discount, time-share discount, voucher and new-member buttons show a message box
 * instead of a dialog. The form saves nothing itself; the return button and Escape both close it
 * with DialogResult.Cancel.
 */
namespace CYVADOR
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class SalesTools : Form
    {
        private Button btnBirthdayNotice;
        private Button btnCancel;
        private Button btnGroupSMS;
        private Button btnMultiClockDiscount;
        private Button btnNewMember;
        private Button btnOldMember;
        private Button btnRefrence;
        private Button btnTimeShareDiscount;
        private Button btnVoucher;
        private IContainer components;
        /// <summary>
        /// This shared database helper is passed unchanged to every tool dialog and to
        /// LoadConfig.LoadMember.
        /// </summary>
        private MySqlHelper mysql;

        public SalesTools(MySqlHelper sql)
        {
            InitializeComponent();
            mysql = sql;
            Utility.SetFormLowSight(this, false);
        }

        private void btnBirthdayNotice_Click(object sender, EventArgs e)
        {
            // Member data is loaded fresh on every click and handed to the dialog together with
            // the helper.
            BirthDayNotice notice = new BirthDayNotice(mysql, LoadConfig.LoadMember(mysql), true);
            notice.ShowDialog();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnGroupSMS_Click(object sender, EventArgs e)
        {
            GroupSMS sms = new GroupSMS(mysql);
            sms.ShowDialog();
        }

        private void btnMultiClockDiscount_Click(object sender, EventArgs e)
        {
            // This handler reads the LocalDB setting directly, while btnNewMember_Click asks
            // Settings.isLocalDB; both lead to the same refusal message.
            if (!Settings.getSettingBool("LocalDB"))
            {
                MultiClockDiscount discount = new MultiClockDiscount(mysql);
                discount.ShowDialog();
            } else
            {
                MessageBox.Show("本地版不支持此功能。\n如需使用此功能，请联系电话或微信100-000-00000升级网络版。");
            }
        }

        private void btnNewMember_Click(object sender, EventArgs e)
        {
            if (Settings.isLocalDB())
            {
                MessageBox.Show("本地版不支持此功能。\n如需使用此功能，请联系电话或微信100-000-00000升级网络版。");
            }
            else
            {
                NewMemberSales sales = new NewMemberSales(mysql);
                sales.ShowDialog();
            }
        }

        /// <summary>
        /// Like the referral, group-message and birthday handlers, this one opens its dialog
        /// without a local-mode check.
        /// </summary>
        private void btnOldMember_Click(object sender, EventArgs e)
        {
            OldMemberSales sales = new OldMemberSales(mysql);
            sales.ShowDialog();
        }

        /// <summary>
        /// InitializeComponent wires this handler to btnRefrence; the handler name and the field
        /// name differ.
        /// </summary>
        private void btnReferee_Click(object sender, EventArgs e)
        {
            EnableFunction function = new EnableFunction(mysql);
            function.ShowDialog();
        }

        private void btnTimeShareDiscount_Click(object sender, EventArgs e)
        {
            if (!Settings.getSettingBool("LocalDB"))
            {
                TimeShareDiscount discount = new TimeShareDiscount(mysql);
                discount.ShowDialog();
            } else
            {
                MessageBox.Show("本地版不支持此功能。\n如需使用此功能，请联系电话或微信100-000-00000升级网络版。");
            }
        }

        private void btnVoucher_Click(object sender, EventArgs e)
        {
            if (!Settings.getSettingBool("LocalDB"))
            {
                Voucher voucher = new Voucher(mysql);
                voucher.ShowDialog();
            }else
            {
                MessageBox.Show("本地版不支持此功能。\n如需使用此功能，请联系电话或微信100-000-00000升级网络版。");
            }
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
            btnMultiClockDiscount = new Button();
            btnCancel = new Button();
            btnTimeShareDiscount = new Button();
            btnGroupSMS = new Button();
            btnRefrence = new Button();
            btnVoucher = new Button();
            btnNewMember = new Button();
            btnBirthdayNotice = new Button();
            btnOldMember = new Button();
            SuspendLayout();
            btnMultiClockDiscount.Location = new System.Drawing.Point(36, 23);
            btnMultiClockDiscount.Name = "btnMultiClockDiscount";
            btnMultiClockDiscount.Size = new System.Drawing.Size(125, 46);
            btnMultiClockDiscount.TabIndex = 0;
            btnMultiClockDiscount.Text = "多钟打折";
            btnMultiClockDiscount.UseVisualStyleBackColor = true;
            btnMultiClockDiscount.Click += new EventHandler(btnMultiClockDiscount_Click);
            btnCancel.Location = new System.Drawing.Point(109, 270);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(137, 46);
            btnCancel.TabIndex = 8;
            btnCancel.Text = "返回";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            btnTimeShareDiscount.Location = new System.Drawing.Point(36, 87);
            btnTimeShareDiscount.Name = "btnTimeShareDiscount";
            btnTimeShareDiscount.Size = new System.Drawing.Size(125, 46);
            btnTimeShareDiscount.TabIndex = 1;
            btnTimeShareDiscount.Text = "分时段优惠";
            btnTimeShareDiscount.UseVisualStyleBackColor = true;
            btnTimeShareDiscount.Click += new EventHandler(btnTimeShareDiscount_Click);
            btnGroupSMS.Location = new System.Drawing.Point(189, 87);
            btnGroupSMS.Name = "btnGroupSMS";
            btnGroupSMS.Size = new System.Drawing.Size(137, 46);
            btnGroupSMS.TabIndex = 5;
            btnGroupSMS.Text = "群发短信/微信";
            btnGroupSMS.UseVisualStyleBackColor = true;
            btnGroupSMS.Click += new EventHandler(btnGroupSMS_Click);
            btnRefrence.Location = new System.Drawing.Point(189, 23);
            btnRefrence.Name = "btnRefrence";
            btnRefrence.Size = new System.Drawing.Size(137, 46);
            btnRefrence.TabIndex = 4;
            btnRefrence.Text = "推荐制度";
            btnRefrence.UseVisualStyleBackColor = true;
            btnRefrence.Click += new EventHandler(btnReferee_Click);
            btnVoucher.Location = new System.Drawing.Point(36, 155);
            btnVoucher.Name = "btnVoucher";
            btnVoucher.Size = new System.Drawing.Size(125, 46);
            btnVoucher.TabIndex = 2;
            btnVoucher.Text = "代金券管理";
            btnVoucher.UseVisualStyleBackColor = true;
            btnVoucher.Click += new EventHandler(btnVoucher_Click);
            btnNewMember.Location = new System.Drawing.Point(189, 155);
            btnNewMember.Name = "btnNewMember";
            btnNewMember.Size = new System.Drawing.Size(137, 46);
            btnNewMember.TabIndex = 6;
            btnNewMember.Text = "新会员促销";
            btnNewMember.UseVisualStyleBackColor = true;
            btnNewMember.Click += new EventHandler(btnNewMember_Click);
            btnBirthdayNotice.Location = new System.Drawing.Point(36, 210);
            btnBirthdayNotice.Name = "btnBirthdayNotice";
            btnBirthdayNotice.Size = new System.Drawing.Size(127, 46);
            btnBirthdayNotice.TabIndex = 3;
            btnBirthdayNotice.Text = "会员生日营销";
            btnBirthdayNotice.UseVisualStyleBackColor = true;
            btnBirthdayNotice.Click += new EventHandler(btnBirthdayNotice_Click);
            btnOldMember.Location = new System.Drawing.Point(189, 210);
            btnOldMember.Name = "btnOldMember";
            btnOldMember.Size = new System.Drawing.Size(137, 46);
            btnOldMember.TabIndex = 7;
            btnOldMember.Text = "老会员促销";
            btnOldMember.UseVisualStyleBackColor = true;
            btnOldMember.Click += new EventHandler(btnOldMember_Click);
            AutoScaleDimensions = new System.Drawing.SizeF(9f, 18f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(359, 330);
            Controls.Add(btnOldMember);
            Controls.Add(btnBirthdayNotice);
            Controls.Add(btnNewMember);
            Controls.Add(btnVoucher);
            Controls.Add(btnGroupSMS);
            Controls.Add(btnRefrence);
            Controls.Add(btnTimeShareDiscount);
            Controls.Add(btnCancel);
            Controls.Add(btnMultiClockDiscount);
            KeyPreview = true;
            Name = "SalesTools";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "促销工具";
            KeyDown += new KeyEventHandler(SalesTools_KeyDown);
            ResumeLayout(false);
        }

        /// <summary>
        /// KeyPreview lets Escape close the menu even when a button has focus.
        /// </summary>
        private void SalesTools_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }
    }
}
