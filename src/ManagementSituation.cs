/*
 * Lets the user choose a branch and a reporting period, then opens a FindOperator dialog preset to
 * that period. Init fills the branch combo box from the local-database setting, the bAll flag and
 * LoadConfig.LoadLocation. Each period button builds a new FindOperator from the shared login and
 * database helper, hands it the combo box text, applies a period setter, runs its search, and
 * shows it modally. The custom-range and year buttons first require lg.isAdmin().
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Timers;

namespace CYVADOR
{
    /*
     * 经营情况统计窗口（含用当日当月等常用快捷键统计经营情况）
     * 
     */
    public class ManagementSituation : Form
    {
        MySqlHelper mysql;
        Login lg;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnToday;
        private System.Windows.Forms.Button btnYesterday;
        private System.Windows.Forms.Button btnThisMonth;
        private System.Windows.Forms.Button btnLastMonth;
        private System.Windows.Forms.Button btnCustom;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox cbLocation;
        private System.Windows.Forms.Label laLocation;
        private System.Windows.Forms.Button btnYear;


        /// <summary>
        /// InitializeComponent must run before Init, because Init fills and hides controls that it
        /// creates. bAll picks between listing every branch and listing only the configured one.
        /// </summary>
        public ManagementSituation(Login login, MySqlHelper sql, bool bAll)
        {
            InitializeComponent();
            mysql = sql;
            lg = login;

            Init(bAll);
            Utility.SetFormLowSight(this, false);

        }

        //初始化
        private void Init(bool bAll)
        {
            // With a local database the branch controls are hidden, but "所有分店" is still added and
            // selected, so cbLocation.Text has a value for the buttons to pass on.
            if (Settings.isLocalDB())
            {
                laLocation.Visible = false;
                cbLocation.Visible = false;

                cbLocation.Items.Add("所有分店");
                cbLocation.SelectedIndex = 0;
            }
            else
            {
                if (bAll)
                {
                    DataTable dt = LoadConfig.LoadLocation(mysql);

                    // With no location rows the controls are hidden. "所有分店" is still added below
                    // and selected, so the default is all branches.
                    if (dt.Rows.Count == 0)
                    {
                        laLocation.Visible = false;
                        cbLocation.Visible = false;
                    }
                    cbLocation.Items.Add("所有分店");

                    foreach (DataRow dr in dt.Rows)
                    {
                        cbLocation.Items.Add(dr["name"].ToString());
                    }
                    cbLocation.SelectedIndex = 0;
                }
                else
                {
                    DataTable dt = LoadConfig.LoadLocation(mysql);

                    if (dt.Rows.Count == 0)
                    {
                        laLocation.Visible = false;
                        cbLocation.Visible = false;
                    }
                    else
                    {
                        // Only the row whose name equals the "Location" setting is added. With
                        // rows A, B, C and a setting of B, the list is [B] and B is selected. If
                        // no row matches, the list stays empty and cbLocation.Text is empty.
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (Settings.getSettingString("Location") == dr["name"].ToString())
                            {
                                cbLocation.Items.Add(dr["name"].ToString());
                                cbLocation.SelectedIndex = 0;
                                break;
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Escape reaches this handler whichever control has focus, because InitializeComponent
        /// sets KeyPreview to true.
        /// </summary>
        private void ManagementSituation_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) //按下ESC退出
            {
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The FindOperator is created with no period setter, so it searches with its default
        /// period. Calling btnFind_Click directly fills the results before the dialog opens.
        /// </summary>
        private void btnToday_Click(object sender, EventArgs e)
        {
            FindOperator fm = new FindOperator(lg, mysql, true, "", "");
            fm.setLocation(cbLocation.Text);
            fm.btnFind_Click(null, null);
            fm.ShowDialog();
        }

        private void btnYesterday_Click(object sender, EventArgs e)
        {
            FindOperator fm = new FindOperator(lg, mysql, true, "", "");
            fm.setLocation(cbLocation.Text);
            fm.setYesterday();
            fm.btnFind_Click(null, null);
            fm.ShowDialog();
        }

        private void btnThisMonth_Click(object sender, EventArgs e)
        {
            FindOperator fm = new FindOperator(lg, mysql, true, "", "");
            fm.setLocation(cbLocation.Text);
            fm.setThisMonth();
            fm.btnFind_Click(null, null);
            fm.ShowDialog();
        }

        private void btnLastMonth_Click(object sender, EventArgs e)
        {
            FindOperator fm = new FindOperator(lg, mysql, true, "", "");
            fm.setLocation(cbLocation.Text);
            fm.setLastMonth();
            fm.btnFind_Click(null, null);
            fm.ShowDialog();
        }

        /// <summary>
        /// After the admin check, the range comes from an InputFromTo dialog and is used only if
        /// that dialog returns OK. setCustom receives the whole dialog, and btnFind_Click is not
        /// called here before ShowDialog.
        /// </summary>
        private void btnCustom_Click(object sender, EventArgs e)
        {
            
            if (!lg.isAdmin())
            {
                Speaker.PlayFailed();
                MessageBox.Show("当前用户没有权限操作此功能，请切换总经理用户操作此功能");
                return;
            }

            InputFromTo it = new InputFromTo();
            
            if(it.ShowDialog()==DialogResult.OK)
            {
                FindOperator fm = new FindOperator(lg, mysql, true, "", "");
                fm.setLocation(cbLocation.Text);
                fm.setCustom(it);
                fm.ShowDialog();
            }
        }

        /// <summary>
        /// Same admin check as the custom range. It then follows the preset pattern, calling
        /// setLastYear before the search.
        /// </summary>
        private void btnYear_Click(object sender, EventArgs e)
        {
            if (!lg.isAdmin())
            {
                Speaker.PlayFailed();
                MessageBox.Show("当前用户没有权限操作此功能，请切换总经理用户操作此功能");
                return;
            }

            FindOperator fm = new FindOperator(lg, mysql, true, "", "");
            fm.setLocation(cbLocation.Text);
            fm.setLastYear();
            fm.btnFind_Click(null, null);
            fm.ShowDialog();
        }

        private void ManagementSituation_Load(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Releases the components container when disposing, then lets the base Form release the
        /// controls.
        /// </summary>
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
            this.btnToday = new System.Windows.Forms.Button();
            this.btnYesterday = new System.Windows.Forms.Button();
            this.btnThisMonth = new System.Windows.Forms.Button();
            this.btnLastMonth = new System.Windows.Forms.Button();
            this.btnCustom = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cbLocation = new System.Windows.Forms.ComboBox();
            this.laLocation = new System.Windows.Forms.Label();
            this.btnYear = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnToday
            // 
            this.btnToday.Location = new System.Drawing.Point(182, 22);
            this.btnToday.Name = "btnToday";
            this.btnToday.Size = new System.Drawing.Size(137, 29);
            this.btnToday.TabIndex = 1;
            this.btnToday.Text = "当日";
            this.btnToday.UseVisualStyleBackColor = true;
            this.btnToday.Click += new System.EventHandler(this.btnToday_Click);
            // 
            // btnYesterday
            // 
            this.btnYesterday.Location = new System.Drawing.Point(182, 71);
            this.btnYesterday.Name = "btnYesterday";
            this.btnYesterday.Size = new System.Drawing.Size(137, 29);
            this.btnYesterday.TabIndex = 2;
            this.btnYesterday.Text = "昨日";
            this.btnYesterday.UseVisualStyleBackColor = true;
            this.btnYesterday.Click += new System.EventHandler(this.btnYesterday_Click);
            // 
            // btnThisMonth
            // 
            this.btnThisMonth.Location = new System.Drawing.Point(182, 120);
            this.btnThisMonth.Name = "btnThisMonth";
            this.btnThisMonth.Size = new System.Drawing.Size(137, 29);
            this.btnThisMonth.TabIndex = 3;
            this.btnThisMonth.Text = "当月";
            this.btnThisMonth.UseVisualStyleBackColor = true;
            this.btnThisMonth.Click += new System.EventHandler(this.btnThisMonth_Click);
            // 
            // btnLastMonth
            // 
            this.btnLastMonth.Location = new System.Drawing.Point(182, 169);
            this.btnLastMonth.Name = "btnLastMonth";
            this.btnLastMonth.Size = new System.Drawing.Size(137, 29);
            this.btnLastMonth.TabIndex = 4;
            this.btnLastMonth.Text = "上月";
            this.btnLastMonth.UseVisualStyleBackColor = true;
            this.btnLastMonth.Click += new System.EventHandler(this.btnLastMonth_Click);
            // 
            // btnCustom
            // 
            this.btnCustom.Location = new System.Drawing.Point(182, 247);
            this.btnCustom.Name = "btnCustom";
            this.btnCustom.Size = new System.Drawing.Size(137, 29);
            this.btnCustom.TabIndex = 6;
            this.btnCustom.Text = "自定义时间段";
            this.btnCustom.UseVisualStyleBackColor = true;
            this.btnCustom.Click += new System.EventHandler(this.btnCustom_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(182, 293);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(137, 29);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "返回";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cbLocation
            // 
            this.cbLocation.AccessibleDescription = "请选择分店";
            this.cbLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLocation.FormattingEnabled = true;
            this.cbLocation.Location = new System.Drawing.Point(21, 154);
            this.cbLocation.Name = "cbLocation";
            this.cbLocation.Size = new System.Drawing.Size(135, 26);
            this.cbLocation.TabIndex = 0;
            // 
            // laLocation
            // 
            this.laLocation.AutoSize = true;
            this.laLocation.Location = new System.Drawing.Point(18, 125);
            this.laLocation.Name = "laLocation";
            this.laLocation.Size = new System.Drawing.Size(98, 18);
            this.laLocation.TabIndex = 8;
            this.laLocation.Text = "请选择分店";
            // 
            // btnYear
            // 
            this.btnYear.Location = new System.Drawing.Point(182, 209);
            this.btnYear.Name = "btnYear";
            this.btnYear.Size = new System.Drawing.Size(137, 29);
            this.btnYear.TabIndex = 5;
            this.btnYear.Text = "本年";
            this.btnYear.UseVisualStyleBackColor = true;
            this.btnYear.Click += new System.EventHandler(this.btnYear_Click);
            // 
            // ManagementSituation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(358, 339);
            this.Controls.Add(this.btnYear);
            this.Controls.Add(this.laLocation);
            this.Controls.Add(this.cbLocation);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCustom);
            this.Controls.Add(this.btnLastMonth);
            this.Controls.Add(this.btnThisMonth);
            this.Controls.Add(this.btnYesterday);
            this.Controls.Add(this.btnToday);
            this.KeyPreview = true;
            this.Name = "ManagementSituation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "经营情况查询";
            this.Load += new System.EventHandler(this.ManagementSituation_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ManagementSituation_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }


}
