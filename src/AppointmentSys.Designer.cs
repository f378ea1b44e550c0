namespace CYVADOR
{
    partial class AppointmentSys
    {
        private System.ComponentModel.IContainer components = null;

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
            this.btnAddAppointment = new System.Windows.Forms.Button();
            this.btnCancelAppointment = new System.Windows.Forms.Button();
            this.lbAppointment = new System.Windows.Forms.ListBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnConfirmArrival = new System.Windows.Forms.Button();
            this.btnAccept = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnAddAppointment
            // 
            this.btnAddAppointment.Location = new System.Drawing.Point(430, 51);
            this.btnAddAppointment.Name = "btnAddAppointment";
            this.btnAddAppointment.Size = new System.Drawing.Size(108, 32);
            this.btnAddAppointment.TabIndex = 1;
            this.btnAddAppointment.Text = "添加预约";
            this.btnAddAppointment.UseVisualStyleBackColor = true;
            this.btnAddAppointment.Click += new System.EventHandler(this.btnAddAppointment_Click);
            // 
            // btnCancelAppointment
            // 
            this.btnCancelAppointment.Location = new System.Drawing.Point(430, 182);
            this.btnCancelAppointment.Name = "btnCancelAppointment";
            this.btnCancelAppointment.Size = new System.Drawing.Size(108, 32);
            this.btnCancelAppointment.TabIndex = 4;
            this.btnCancelAppointment.Text = "取消预约";
            this.btnCancelAppointment.UseVisualStyleBackColor = true;
            this.btnCancelAppointment.Click += new System.EventHandler(this.btnCancelAppointment_Click);
            // 
            // lbAppointment
            // 
            this.lbAppointment.AccessibleDescription = "预约列表";
            this.lbAppointment.FormattingEnabled = true;
            this.lbAppointment.HorizontalScrollbar = true;
            this.lbAppointment.ItemHeight = 18;
            this.lbAppointment.Location = new System.Drawing.Point(12, 24);
            this.lbAppointment.Name = "lbAppointment";
            this.lbAppointment.ScrollAlwaysVisible = true;
            this.lbAppointment.Size = new System.Drawing.Size(393, 346);
            this.lbAppointment.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(430, 273);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(108, 32);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "返回";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirmArrival
            // 
            this.btnConfirmArrival.Location = new System.Drawing.Point(430, 142);
            this.btnConfirmArrival.Name = "btnConfirmArrival";
            this.btnConfirmArrival.Size = new System.Drawing.Size(108, 32);
            this.btnConfirmArrival.TabIndex = 3;
            this.btnConfirmArrival.Text = "确认到店";
            this.btnConfirmArrival.UseVisualStyleBackColor = true;
            this.btnConfirmArrival.Click += new System.EventHandler(this.btnConfirmArrival_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(430, 104);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(108, 32);
            this.btnAccept.TabIndex = 2;
            this.btnAccept.Text = "接受预约";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // AppointmentSys
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(561, 384);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.btnConfirmArrival);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAddAppointment);
            this.Controls.Add(this.btnCancelAppointment);
            this.Controls.Add(this.lbAppointment);
            this.KeyPreview = true;
            this.Name = "AppointmentSys";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "`";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AppointmentSys_KeyDown);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnAddAppointment;
        private System.Windows.Forms.Button btnCancelAppointment;
        private System.Windows.Forms.ListBox lbAppointment;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnConfirmArrival;
        private System.Windows.Forms.Button btnAccept;
    }
}
