using Senparc.Weixin.MP.AdvancedAPIs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using CYVADOR;
using Image = System.Drawing.Image;
using TemplateMessage = Senparc.Weixin.MP.AdvancedAPIs.TemplateMessage;
namespace CYVADOR
{
    /// <summary>
    /// 主窗口类,用于操作会员刷卡
    /// </summary>
    public partial class Form1 : Form
    {
        // 提示用户是否退出的标记
        public static bool bExitAsk = true;

        // 短信类
        public static SendSMS sender = null;

        #region 窗体部件

        #region 组件类定义

        // 刷卡通知模板的数据
        public class TemplateDataSwingCard
        {
            public TemplateMessage.TemplateDataItem first { get; set; }
            public TemplateMessage.TemplateDataItem keyword1 { get; set; }
            public TemplateMessage.TemplateDataItem keyword2 { get; set; }
            public TemplateMessage.TemplateDataItem keyword3 { get; set; }
            public TemplateMessage.TemplateDataItem keyword4 { get; set; }
            public TemplateMessage.TemplateDataItem remark { get; set; }
        }
        // 消费通知
        // 您好，您于(时间thing3)进行了消费 (time1)，期间账户余额剩余(amount4)，消费金额共{{amount5.DATA}} ，您可以关注后操作查询账户状态。您也可以点击该消息进行账户安全管理设置。时间：(time3) 联系电话：(phone_number9)
        // {
        //             "time1": {
        //                 "value": "5月2日 04:22"
        //             },
        //             "thing3": {
        //                 "value": "修脚"
        //             },
        //             "amount4": {
        //                 "value": "¥99.00"
        //             },
        //             "amount5": {
        //                 "value": "¥10.00"
        //             },
        //             "time3": {
        //                 "value": "5月3日 14:22"
        //             }
        //         }
        public class TemplateDataSwingCardLM
        {
            public TemplateMessage.TemplateDataItem time1 { get; set; }//消费时间
            public TemplateMessage.TemplateDataItem thing3 { get; set; }//消费项目
            public TemplateMessage.TemplateDataItem amount4 { get; set; }//账户余额
            public TemplateMessage.TemplateDataItem amount5 { get; set; }//扣费
            public TemplateMessage.TemplateDataItem phone_number9 { get; set; } //咨询电话
            public TemplateMessage.TemplateDataItem time3 { get; set; } //当前时间
            public TemplateMessage.TemplateDataItem thing9 { get; set; }
            public TemplateMessage.TemplateDataItem amount1 { get; set; }
            public TemplateMessage.TemplateDataItem amount8 { get; set; }
            public TemplateMessage.TemplateDataItem phone_number10 { get; set; }
            public TemplateMessage.TemplateDataItem time6 { get; set; }
        }
        // 次卡消费通知
        // {
        //             "time1": {
        //                 "value": "5月2日 04:22"
        //             },
        //             "thing3": {
        //                 "value": "请求订座成功待商家确认订单插件服务"
        //             },
        //             "short_thing6": {
        //                 "value": "剩余次数"
        //             },
        //             "short_thing7": {
        //                 "value": "5次"
        //             },
        //             "time3": {
        //                 "value": "5月2日 04:22"
        //             },
        //             "thing9": {
        //                 "value": "11928"
        //             }, 
        //             "character_string13": {
        //                 "value": "11928"
        //             }, 
        //             "time6": {
        //                 "value": "5月2日 04:22"
        //             }
        //         }
        public class TemplateDataSwingCardTimesLM
        {
            public TemplateMessage.TemplateDataItem time1 { get; set; }//消费时间
            public TemplateMessage.TemplateDataItem thing3 { get; set; }//消费项目
            public TemplateMessage.TemplateDataItem short_thing6 { get; set; }//次卡字段
            public TemplateMessage.TemplateDataItem short_thing7 { get; set; }//次数/剩余次数
            public TemplateMessage.TemplateDataItem phone_number9 { get; set; } //咨询电话
            public TemplateMessage.TemplateDataItem time3 { get; set; } //当前时间
            public TemplateMessage.TemplateDataItem thing9 { get; set; }
            public TemplateMessage.TemplateDataItem character_string13 { get; set; }
            public TemplateMessage.TemplateDataItem character_string14 { get; set; }
            public TemplateMessage.TemplateDataItem phone_number10 { get; set; }
            public TemplateMessage.TemplateDataItem time6 { get; set; }
        }

        // dalvotra-更新会员资料
        //     按摩卡充值成功通知  
        //     {{first.DATA}}
        //                 充值时间：{{keyword1.DATA}}
        //                 本次充值：{{keyword2.DATA}}
        //                 账户余额：{{keyword3.DATA}}{{remark.DATA}}
        // "first": {
        //     "value": "5月2日 04:22"
        // },
        // "keyword1": {
        //     "value": "5月2日 14:22"
        // },
        // "keyword2": {
        //     "value": "¥5.00"
        // }, 
        // "keyword3": {
        //     "value": "¥0.00"
        // }, 
        // "remark": {
        //     "value": "修改记录此处显示"
        // }
        public class TemplateDataOperatorNotice
        {
            public TemplateMessage.TemplateDataItem first { get; set; }
            public TemplateMessage.TemplateDataItem keyword1 { get; set; }
            public TemplateMessage.TemplateDataItem keyword2 { get; set; }
            public TemplateMessage.TemplateDataItem keyword3 { get; set; }
            public TemplateMessage.TemplateDataItem keyword4 { get; set; }
            public TemplateMessage.TemplateDataItem remark { get; set; }
        }

        // 会员卡续费提醒-操作员
        // {
        //             "time9": {
        //                 "value": "5月2日 04:22"
        //             },
        //             "thing19": {
        //                 "value": "1234567890分行1234567890市店"
        //             },
        //             "thing16": {
        //                 "value": "王五"
        //             },
        //             "character_string28": {
        //                 "value": "666888"
        //             }, 
        //             "amount4": {
        //                 "value": "¥5.00"
        //             }
        //         }
        public class TemplateDataOperatorNoticeLM
        {
            public TemplateMessage.TemplateDataItem time9 { get; set; }//充值时间
            public TemplateMessage.TemplateDataItem thing19 { get; set; }//按摩院
            public TemplateMessage.TemplateDataItem thing16 { get; set; }//操作员名称
            public TemplateMessage.TemplateDataItem character_string28 { get; set; }//会员卡号
            public TemplateMessage.TemplateDataItem amount4 { get; set; }//本次充值
        }

        // 密码重置模板的数据
        public class TemplateDataPassword
        {
            public TemplateMessage.TemplateDataItem first { get; set; }
            public TemplateMessage.TemplateDataItem keyword1 { get; set; }
            public TemplateMessage.TemplateDataItem keyword2 { get; set; }
            public TemplateMessage.TemplateDataItem remark { get; set; }
        }

        // 更新会员资料
        //     ﻿尊敬的会员，您已于{{first.DATA}}为{{keyword1.DATA}}办理了按摩卡，期待您为我们进行更多地点评，我们将会为您提供更优质的服务
        //              祝您生活愉快！
        //              会员卡号：{{keyword2.DATA}}
        //              会员等级：{{keyword3.DATA}}
        //              再次购买时享受会员{{keyword4.DATA}}折优惠！
        //              详情请联系：{{keyword5.DATA}}
        public class TemplateDataAddMember
        {
            public TemplateMessage.TemplateDataItem first { get; set; }
            public TemplateMessage.TemplateDataItem keyword1 { get; set; }
            public TemplateMessage.TemplateDataItem keyword2 { get; set; }
            public TemplateMessage.TemplateDataItem keyword3 { get; set; }
            public TemplateMessage.TemplateDataItem keyword4 { get; set; }
            public TemplateMessage.TemplateDataItem keyword5 { get; set; }
            public TemplateMessage.TemplateDataItem remark { get; set; }
        }
        // 会员开卡通知
        //         {
        //             "time1": {
        //                 "value": "5月2日 04:22 "
        //             },
        //             "thing6": {
        //                 "value": "合伙人新号领取成功9999次"
        //             },
        //             "amount4": {
        //                 "value": "¥99.00"
        //             }
        //         }
        // 
        public class TemplateDataAddMemberLM
        {
            public TemplateMessage.TemplateDataItem time1 { get; set; }//开卡时间
            public TemplateMessage.TemplateDataItem thing6 { get; set; }//开卡说明
            public TemplateMessage.TemplateDataItem thing3 { get; set; }//会员卡号
            public TemplateMessage.TemplateDataItem amount4 { get; set; }//会员等级
            public TemplateMessage.TemplateDataItem phone_number5 { get; set; } //门店联系方式
        }

        // 会员充值提醒 有赠送
        // {
        //             "time4": {
        //                 "value": "2023年06月11日17时22分"
        //             },
        //             "amount2": {
        //                 "value": "8万元"
        //             },
        //             "amount17": {
        //                 "value": "800元"
        //             },
        //             "amount3": {
        //                 "value": "8万元8佰元"
        //             }
        //         }
        public class TemplateDataRechargeLM
        {
            public TemplateMessage.TemplateDataItem time4 { get; set; }//充值时间
            public TemplateMessage.TemplateDataItem amount2 { get; set; }//充值金额
            public TemplateMessage.TemplateDataItem amount17 { get; set; }//赠送金额
            public TemplateMessage.TemplateDataItem amount3 { get; set; }//账户余额
        }

        // 会员充值提醒 无赠送
        // {
        //             "time4": {
        //                 "value": "2023年06月11日17时22分"
        //             },
        //             "amount2": {
        //                 "value": "8万元"
        //             },
        //             "amount3": {
        //                 "value": "8万元"
        //             }
        //         }       
        public class TemplateDataRechargeWithoutLargessLM
        {
            public TemplateMessage.TemplateDataItem time4 { get; set; }//充值时间
            public TemplateMessage.TemplateDataItem amount2 { get; set; }//充值金额
            public TemplateMessage.TemplateDataItem amount3 { get; set; }//账户余额
        }

        // 充值成功通知
        //     ﻿尊敬的会员，您的{{keyword1.DATA}}已充值{{keyword2.DATA}}元，共计{{keyword3.DATA}}元，若以上充值信息有误，请联系 联系电话。
        public partial class TemplateDataRecharge
        {
            public TemplateMessage.TemplateDataItem first { get; set; }
            public TemplateMessage.TemplateDataItem keyword1 { get; set; }
            public TemplateMessage.TemplateDataItem keyword2 { get; set; }
            public TemplateMessage.TemplateDataItem keyword3 { get; set; }
            public TemplateMessage.TemplateDataItem keyword4 { get; set; }
            public TemplateMessage.TemplateDataItem remark { get; set; }
        }

        // 充值成功通知 无赠送
        public class TemplateDataRechargeWithoutLargess
        {
            public TemplateMessage.TemplateDataItem first { get; set; }
            public TemplateMessage.TemplateDataItem keyword1 { get; set; }
            public TemplateMessage.TemplateDataItem keyword2 { get; set; }
            public TemplateMessage.TemplateDataItem keyword3 { get; set; }
            public TemplateMessage.TemplateDataItem remark { get; set; }
        }

        // 消费撤销通知，LM模板用time1到amount4，旧模板用keyword1到keyword4
        public class TemplateDataCancelSwingcard
        {
            public TemplateMessage.TemplateDataItem first { get; set; }
            public TemplateMessage.TemplateDataItem time1 { get; set; }//消费时间
            public TemplateMessage.TemplateDataItem thing2 { get; set; }//消费项目
            public TemplateMessage.TemplateDataItem amount3 { get; set; }//消费金额
            public TemplateMessage.TemplateDataItem amount4 { get; set; }//账户余额
            public TemplateMessage.TemplateDataItem keyword1 { get; set; }
            public TemplateMessage.TemplateDataItem keyword2 { get; set; }
            public TemplateMessage.TemplateDataItem keyword3 { get; set; }
            public TemplateMessage.TemplateDataItem keyword4 { get; set; }
            public TemplateMessage.TemplateDataItem remark { get; set; }
        }
        #endregion


        private static string strRole = "";
        private static DataTable memdt = null;//会员列表的内存表
        private static DataTable dtDisplayMember = null;//会员列表的内存表

        private static Thread thLoadData = null;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.btnAddMember = new System.Windows.Forms.Button();
            this.btnSwingCard = new System.Windows.Forms.Button();
            this.btnFind = new System.Windows.Forms.Button();
            this.btnSetting = new System.Windows.Forms.Button();
            this.btnRecharge = new System.Windows.Forms.Button();
            this.lbMember = new System.Windows.Forms.ListBox();
            this.memAltMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.刷卡ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.充值ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.查询会员记录ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.消费记录ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.充值记录ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.余额变动记录ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.发送短信ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.排序设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.姓名ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.姓名ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.卡号ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.卡号从大到小ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.余额ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.余额从大到小ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.积分ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.积分从大到小ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.最后消费时间ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.最后消费时间从晚到早ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.显示设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.niIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.btnCash = new System.Windows.Forms.Button();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.plPlan = new System.Windows.Forms.Panel();
            this.开卡时间从早到晚ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.开卡时间从晚到早ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.memAltMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAddMember
            // 
            this.btnAddMember.Image = ((System.Drawing.Image)(resources.GetObject("btnAddMember.Image")));
            this.btnAddMember.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddMember.Location = new System.Drawing.Point(16, 21);
            this.btnAddMember.Name = "btnAddMember";
            this.btnAddMember.Size = new System.Drawing.Size(116, 48);
            this.btnAddMember.TabIndex = 1;
            this.btnAddMember.Text = "办卡(&B)";
            this.btnAddMember.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAddMember.UseVisualStyleBackColor = true;
            this.btnAddMember.Click += new System.EventHandler(this.btnAddMember_Click);
            this.btnAddMember.MouseEnter += new System.EventHandler(this.btnAddMember_MouseEnter);
            // 
            // btnSwingCard
            // 
            this.btnSwingCard.Image = ((System.Drawing.Image)(resources.GetObject("btnSwingCard.Image")));
            this.btnSwingCard.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSwingCard.Location = new System.Drawing.Point(276, 21);
            this.btnSwingCard.Name = "btnSwingCard";
            this.btnSwingCard.Size = new System.Drawing.Size(116, 48);
            this.btnSwingCard.TabIndex = 3;
            this.btnSwingCard.Text = "刷卡(&S)";
            this.btnSwingCard.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSwingCard.UseVisualStyleBackColor = true;
            this.btnSwingCard.Click += new System.EventHandler(this.btnSwingCard_Click);
            // 
            // btnFind
            // 
            this.btnFind.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFind.Image = ((System.Drawing.Image)(resources.GetObject("btnFind.Image")));
            this.btnFind.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFind.Location = new System.Drawing.Point(536, 21);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(116, 48);
            this.btnFind.TabIndex = 5;
            this.btnFind.Text = "查询(&F)";
            this.btnFind.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnSetting
            // 
            this.btnSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetting.Image = ((System.Drawing.Image)(resources.GetObject("btnSetting.Image")));
            this.btnSetting.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSetting.Location = new System.Drawing.Point(901, 21);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(107, 48);
            this.btnSetting.TabIndex = 6;
            this.btnSetting.Text = "设置(&O)";
            this.btnSetting.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSetting.UseVisualStyleBackColor = true;
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // btnRecharge
            // 
            this.btnRecharge.Image = ((System.Drawing.Image)(resources.GetObject("btnRecharge.Image")));
            this.btnRecharge.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRecharge.Location = new System.Drawing.Point(146, 21);
            this.btnRecharge.Name = "btnRecharge";
            this.btnRecharge.Size = new System.Drawing.Size(116, 48);
            this.btnRecharge.TabIndex = 2;
            this.btnRecharge.Text = "充值(&C)";
            this.btnRecharge.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRecharge.UseVisualStyleBackColor = true;
            this.btnRecharge.Click += new System.EventHandler(this.btnRecharge_Click);
            // 
            // lbMember
            // 
            this.lbMember.AccessibleName = "会员列表";
            this.lbMember.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbMember.ContextMenuStrip = this.memAltMenu;
            this.lbMember.FormattingEnabled = true;
            this.lbMember.ItemHeight = 18;
            this.lbMember.Location = new System.Drawing.Point(16, 94);
            this.lbMember.Name = "lbMember";
            this.lbMember.Size = new System.Drawing.Size(1010, 454);
            this.lbMember.TabIndex = 0;
            this.lbMember.Visible = false;
            this.lbMember.SelectedIndexChanged += new System.EventHandler(this.lbMember_SelectedIndexChanged);
            this.lbMember.Enter += new System.EventHandler(this.lbMember_Enter);
            this.lbMember.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbMember_KeyDown);
            // 
            // memAltMenu
            // 
            this.memAltMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.刷卡ToolStripMenuItem,
            this.充值ToolStripMenuItem,
            this.修改ToolStripMenuItem,
            this.查询会员记录ToolStripMenuItem,
            this.发送短信ToolStripMenuItem,
            this.排序设置ToolStripMenuItem,
            this.显示设置ToolStripMenuItem});
            this.memAltMenu.Name = "memAltMenu";
            this.memAltMenu.ShowImageMargin = false;
            this.memAltMenu.Size = new System.Drawing.Size(133, 180);
            this.memAltMenu.Opening += new System.ComponentModel.CancelEventHandler(this.memAltMenu_Opening);
            // 
            // 刷卡ToolStripMenuItem
            // 
            this.刷卡ToolStripMenuItem.Name = "刷卡ToolStripMenuItem";
            this.刷卡ToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.刷卡ToolStripMenuItem.Text = "刷卡";
            this.刷卡ToolStripMenuItem.Click += new System.EventHandler(this.刷卡ToolStripMenuItem_Click);
            // 
            // 充值ToolStripMenuItem
            // 
            this.充值ToolStripMenuItem.Name = "充值ToolStripMenuItem";
            this.充值ToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.充值ToolStripMenuItem.Text = "充值";
            this.充值ToolStripMenuItem.Click += new System.EventHandler(this.充值ToolStripMenuItem_Click);
            // 
            // 修改ToolStripMenuItem
            // 
            this.修改ToolStripMenuItem.Name = "修改ToolStripMenuItem";
            this.修改ToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.修改ToolStripMenuItem.Text = "修改/删除";
            this.修改ToolStripMenuItem.Click += new System.EventHandler(this.修改ToolStripMenuItem_Click);
            // 
            // 查询会员记录ToolStripMenuItem
            // 
            this.查询会员记录ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.消费记录ToolStripMenuItem,
            this.充值记录ToolStripMenuItem,
            this.余额变动记录ToolStripMenuItem});
            this.查询会员记录ToolStripMenuItem.Name = "查询会员记录ToolStripMenuItem";
            this.查询会员记录ToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.查询会员记录ToolStripMenuItem.Text = "查询";
            this.查询会员记录ToolStripMenuItem.Click += new System.EventHandler(this.查询会员记录ToolStripMenuItem_Click);
            // 
            // 消费记录ToolStripMenuItem
            // 
            this.消费记录ToolStripMenuItem.Name = "消费记录ToolStripMenuItem";
            this.消费记录ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.消费记录ToolStripMenuItem.Text = "消费记录";
            this.消费记录ToolStripMenuItem.Click += new System.EventHandler(this.消费记录ToolStripMenuItem_Click);
            // 
            // 充值记录ToolStripMenuItem
            // 
            this.充值记录ToolStripMenuItem.Name = "充值记录ToolStripMenuItem";
            this.充值记录ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.充值记录ToolStripMenuItem.Text = "充值记录";
            this.充值记录ToolStripMenuItem.Click += new System.EventHandler(this.充值记录ToolStripMenuItem_Click);
            // 
            // 余额变动记录ToolStripMenuItem
            // 
            this.余额变动记录ToolStripMenuItem.Name = "余额变动记录ToolStripMenuItem";
            this.余额变动记录ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.余额变动记录ToolStripMenuItem.Text = "余额变动记录";
            this.余额变动记录ToolStripMenuItem.Click += new System.EventHandler(this.余额变动记录ToolStripMenuItem_Click);
            // 
            // 发送短信ToolStripMenuItem
            // 
            this.发送短信ToolStripMenuItem.Name = "发送短信ToolStripMenuItem";
            this.发送短信ToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.发送短信ToolStripMenuItem.Text = "发送短信";
            this.发送短信ToolStripMenuItem.Click += new System.EventHandler(this.发送短信ToolStripMenuItem_Click);
            // 
            // 排序设置ToolStripMenuItem
            // 
            this.排序设置ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.姓名ToolStripMenuItem,
            this.姓名ToolStripMenuItem1,
            this.卡号ToolStripMenuItem,
            this.卡号从大到小ToolStripMenuItem,
            this.余额ToolStripMenuItem,
            this.余额从大到小ToolStripMenuItem,
            this.积分ToolStripMenuItem,
            this.积分从大到小ToolStripMenuItem,
            this.最后消费时间ToolStripMenuItem,
            this.最后消费时间从晚到早ToolStripMenuItem,
            this.开卡时间从早到晚ToolStripMenuItem,
            this.开卡时间从晚到早ToolStripMenuItem});
            this.排序设置ToolStripMenuItem.Name = "排序设置ToolStripMenuItem";
            this.排序设置ToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.排序设置ToolStripMenuItem.Text = "排序";         
            // 
            // 姓名ToolStripMenuItem
            // 
            this.姓名ToolStripMenuItem.Name = "姓名ToolStripMenuItem";
            this.姓名ToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
            this.姓名ToolStripMenuItem.Text = "姓名(从A到Z)";
            this.姓名ToolStripMenuItem.Click += new System.EventHandler(this.姓名ToolStripMenuItem_Click);
            // 
            // 姓名ToolStripMenuItem1
            // 
            this.姓名ToolStripMenuItem1.Name = "姓名ToolStripMenuItem1";
            this.姓名ToolStripMenuItem1.Size = new System.Drawing.Size(274, 22);
            this.姓名ToolStripMenuItem1.Text = "姓名(从Z到A)";
            this.姓名ToolStripMenuItem1.Click += new System.EventHandler(this.姓名ToolStripMenuItem1_Click);
            // 
            // 卡号ToolStripMenuItem
            // 
            this.卡号ToolStripMenuItem.Name = "卡号ToolStripMenuItem";
            this.卡号ToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
            this.卡号ToolStripMenuItem.Text = "卡号(从小到大)";
            this.卡号ToolStripMenuItem.Click += new System.EventHandler(this.卡号ToolStripMenuItem_Click);
            // 
            // 卡号从大到小ToolStripMenuItem
            // 
            this.卡号从大到小ToolStripMenuItem.Name = "卡号从大到小ToolStripMenuItem";
            this.卡号从大到小ToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
            this.卡号从大到小ToolStripMenuItem.Text = "卡号(从大到小)";
            this.卡号从大到小ToolStripMenuItem.Click += new System.EventHandler(this.卡号从大到小ToolStripMenuItem_Click);
            // 
            // 余额ToolStripMenuItem
            // 
            this.余额ToolStripMenuItem.Name = "余额ToolStripMenuItem";
            this.余额ToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
            this.余额ToolStripMenuItem.Text = "余额(从小到大)";
            this.余额ToolStripMenuItem.Click += new System.EventHandler(this.余额ToolStripMenuItem_Click);
            // 
            // 余额从大到小ToolStripMenuItem
            // 
            this.余额从大到小ToolStripMenuItem.Name = "余额从大到小ToolStripMenuItem";
            this.余额从大到小ToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
            this.余额从大到小ToolStripMenuItem.Text = "余额(从大到小)";
            this.余额从大到小ToolStripMenuItem.Click += new System.EventHandler(this.余额从大到小ToolStripMenuItem_Click);
            // 
            // 积分ToolStripMenuItem
            // 
            this.积分ToolStripMenuItem.Name = "积分ToolStripMenuItem";
            this.积分ToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
            this.积分ToolStripMenuItem.Text = "积分(从小到大)";
            this.积分ToolStripMenuItem.Click += new System.EventHandler(this.积分ToolStripMenuItem_Click);
            // 
            // 积分从大到小ToolStripMenuItem
            // 
            this.积分从大到小ToolStripMenuItem.Name = "积分从大到小ToolStripMenuItem";
            this.积分从大到小ToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
            this.积分从大到小ToolStripMenuItem.Text = "积分(从大到小)";
            this.积分从大到小ToolStripMenuItem.Click += new System.EventHandler(this.积分从大到小ToolStripMenuItem_Click);
            // 
            // 最后消费时间ToolStripMenuItem
            // 
            this.最后消费时间ToolStripMenuItem.Name = "最后消费时间ToolStripMenuItem";
            this.最后消费时间ToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
            this.最后消费时间ToolStripMenuItem.Text = "最后消费时间(从早到晚)";
            this.最后消费时间ToolStripMenuItem.Click += new System.EventHandler(this.最后消费时间ToolStripMenuItem_Click);
            // 
            // 最后消费时间从晚到早ToolStripMenuItem
            // 
            this.最后消费时间从晚到早ToolStripMenuItem.Name = "最后消费时间从晚到早ToolStripMenuItem";
            this.最后消费时间从晚到早ToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
            this.最后消费时间从晚到早ToolStripMenuItem.Text = "最后消费时间(从晚到早)";
            this.最后消费时间从晚到早ToolStripMenuItem.Click += new System.EventHandler(this.最后消费时间从晚到早ToolStripMenuItem_Click);
            // 
            // 显示设置ToolStripMenuItem
            //             
            this.显示设置ToolStripMenuItem.Name = "显示设置ToolStripMenuItem";
            this.显示设置ToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.显示设置ToolStripMenuItem.Text = "显示设置";
            this.显示设置ToolStripMenuItem.Click += new System.EventHandler(this.显示设置ToolStripMenuItem_Click);
            // 
            // niIcon
            // 
            this.niIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("niIcon.Icon")));
            this.niIcon.Text = "雪莲子按摩管理";
            this.niIcon.Click += new System.EventHandler(this.niIcon_Click);
            // 
            // btnCash
            // 
            this.btnCash.Image = ((System.Drawing.Image)(resources.GetObject("btnCash.Image")));
            this.btnCash.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCash.Location = new System.Drawing.Point(406, 21);
            this.btnCash.Name = "btnCash";
            this.btnCash.Size = new System.Drawing.Size(116, 48);
            this.btnCash.TabIndex = 4;
            this.btnCash.Text = "现金(&X)";
            this.btnCash.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCash.UseVisualStyleBackColor = true;
            this.btnCash.Click += new System.EventHandler(this.btnCash_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "notifyIcon1";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.Click += new System.EventHandler(this.notifyIcon1_Click);
            // 
            // plPlan
            // 
            this.plPlan.Location = new System.Drawing.Point(658, 21);
            this.plPlan.Name = "plPlan";
            this.plPlan.Size = new System.Drawing.Size(22, 19);
            this.plPlan.TabIndex = 7;
            // 
            // 开卡时间从早到晚ToolStripMenuItem
            // 
            this.开卡时间从早到晚ToolStripMenuItem.Name = "开卡时间从早到晚ToolStripMenuItem";
            this.开卡时间从早到晚ToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
            this.开卡时间从早到晚ToolStripMenuItem.Text = "开卡时间(从早到晚)";
            this.开卡时间从早到晚ToolStripMenuItem.Click += new System.EventHandler(this.开卡时间从早到晚ToolStripMenuItem_Click);
            // 
            // 开卡时间从晚到早ToolStripMenuItem
            // 
            this.开卡时间从晚到早ToolStripMenuItem.Name = "开卡时间从晚到早ToolStripMenuItem";
            this.开卡时间从晚到早ToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
            this.开卡时间从晚到早ToolStripMenuItem.Text = "开卡时间(从晚到早)";
            this.开卡时间从晚到早ToolStripMenuItem.Click += new System.EventHandler(this.开卡时间从晚到早ToolStripMenuItem_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1031, 556);
            this.Controls.Add(this.plPlan);
            this.Controls.Add(this.btnCash);
            this.Controls.Add(this.lbMember);
            this.Controls.Add(this.btnRecharge);
            this.Controls.Add(this.btnSetting);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.btnSwingCard);
            this.Controls.Add(this.btnAddMember);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "雪莲子盲人按摩管理系统";
            this.Activated += new System.EventHandler(this.Form1_Activated);
            this.Deactivate += new System.EventHandler(this.Form1_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.SizeChanged += new System.EventHandler(this.Form1_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.Leave += new System.EventHandler(this.Form1_Leave);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.memAltMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        // 写日志记录用户的操作记录
        private static List<string> lsUserList = new List<string>();
        private static string strNote = "";
        //明确报表上锁的对象
        private static Object reportlocker = new Object();
        // 线程锁变量
        private static object locker = new object();
    }
}
