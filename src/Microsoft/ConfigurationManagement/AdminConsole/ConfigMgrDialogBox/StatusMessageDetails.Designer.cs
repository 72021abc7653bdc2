namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    partial class StatusMessageDetails
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatusMessageDetails));
            this.gbStatus = new System.Windows.Forms.GroupBox();
            this.txtDesc = new System.Windows.Forms.RichTextBox();
            this.lblmsgidValue = new System.Windows.Forms.Label();
            this.lblseverityValue = new System.Windows.Forms.Label();
            this.lbltimeValue = new System.Windows.Forms.Label();
            this.lblrecordidValue = new System.Windows.Forms.Label();
            this.lblDesc = new System.Windows.Forms.Label();
            this.lblMsgID = new System.Windows.Forms.Label();
            this.lblSeverity = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblRecordId = new System.Windows.Forms.Label();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnNxt = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.gbStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbStatus
            // 
            this.gbStatus.Controls.Add(this.txtDesc);
            this.gbStatus.Controls.Add(this.lblmsgidValue);
            this.gbStatus.Controls.Add(this.lblseverityValue);
            this.gbStatus.Controls.Add(this.lbltimeValue);
            this.gbStatus.Controls.Add(this.lblrecordidValue);
            this.gbStatus.Controls.Add(this.lblDesc);
            this.gbStatus.Controls.Add(this.lblMsgID);
            this.gbStatus.Controls.Add(this.lblSeverity);
            this.gbStatus.Controls.Add(this.lblTime);
            this.gbStatus.Controls.Add(this.lblRecordId);
            this.gbStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.gbStatus.Location = new System.Drawing.Point(12, 5);
            this.gbStatus.Name = "gbStatus";
            this.gbStatus.Size = new System.Drawing.Size(551, 290);
            this.gbStatus.TabIndex = 2;
            this.gbStatus.TabStop = false;
            this.gbStatus.Text = "Status Message Details";
            // 
            // txtDesc
            // 
            this.txtDesc.BackColor = System.Drawing.SystemColors.Control;
            this.txtDesc.Location = new System.Drawing.Point(15, 159);
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.ReadOnly = true;
            this.txtDesc.Size = new System.Drawing.Size(527, 121);
            this.txtDesc.TabIndex = 15;
            this.txtDesc.Text = "";
            // 
            // lblmsgidValue
            // 
            this.lblmsgidValue.AutoSize = true;
            this.lblmsgidValue.Location = new System.Drawing.Point(380, 63);
            this.lblmsgidValue.Name = "lblmsgidValue";
            this.lblmsgidValue.Size = new System.Drawing.Size(38, 15);
            this.lblmsgidValue.TabIndex = 14;
            this.lblmsgidValue.Text = "Value";
            // 
            // lblseverityValue
            // 
            this.lblseverityValue.AutoSize = true;
            this.lblseverityValue.Location = new System.Drawing.Point(380, 33);
            this.lblseverityValue.Name = "lblseverityValue";
            this.lblseverityValue.Size = new System.Drawing.Size(38, 15);
            this.lblseverityValue.TabIndex = 13;
            this.lblseverityValue.Text = "Value";
            // 
            // lbltimeValue
            // 
            this.lbltimeValue.AutoSize = true;
            this.lbltimeValue.Location = new System.Drawing.Point(111, 63);
            this.lbltimeValue.Name = "lbltimeValue";
            this.lbltimeValue.Size = new System.Drawing.Size(38, 15);
            this.lbltimeValue.TabIndex = 11;
            this.lbltimeValue.Text = "Value";
            // 
            // lblrecordidValue
            // 
            this.lblrecordidValue.AutoSize = true;
            this.lblrecordidValue.Location = new System.Drawing.Point(110, 33);
            this.lblrecordidValue.Name = "lblrecordidValue";
            this.lblrecordidValue.Size = new System.Drawing.Size(38, 15);
            this.lblrecordidValue.TabIndex = 10;
            this.lblrecordidValue.Text = "Value";
            // 
            // lblDesc
            // 
            this.lblDesc.AutoSize = true;
            this.lblDesc.Location = new System.Drawing.Point(15, 134);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(96, 15);
            this.lblDesc.TabIndex = 9;
            this.lblDesc.Text = "Log Description:";
            // 
            // lblMsgID
            // 
            this.lblMsgID.AutoSize = true;
            this.lblMsgID.Location = new System.Drawing.Point(286, 63);
            this.lblMsgID.Name = "lblMsgID";
            this.lblMsgID.Size = new System.Drawing.Size(65, 15);
            this.lblMsgID.TabIndex = 8;
            this.lblMsgID.Text = "LogName:";
            // 
            // lblSeverity
            // 
            this.lblSeverity.AutoSize = true;
            this.lblSeverity.Location = new System.Drawing.Point(286, 33);
            this.lblSeverity.Name = "lblSeverity";
            this.lblSeverity.Size = new System.Drawing.Size(52, 15);
            this.lblSeverity.TabIndex = 7;
            this.lblSeverity.Text = "Severity:";
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Location = new System.Drawing.Point(15, 63);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(38, 15);
            this.lblTime.TabIndex = 3;
            this.lblTime.Text = "Time:";
            // 
            // lblRecordId
            // 
            this.lblRecordId.AutoSize = true;
            this.lblRecordId.Location = new System.Drawing.Point(15, 33);
            this.lblRecordId.Name = "lblRecordId";
            this.lblRecordId.Size = new System.Drawing.Size(46, 15);
            this.lblRecordId.TabIndex = 2;
            this.lblRecordId.Text = "Log ID:";
            // 
            // btnPrevious
            // 
            this.btnPrevious.Location = new System.Drawing.Point(147, 305);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(116, 27);
            this.btnPrevious.TabIndex = 3;
            this.btnPrevious.Text = "∧ Previous";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNxt
            // 
            this.btnNxt.Location = new System.Drawing.Point(297, 305);
            this.btnNxt.Name = "btnNxt";
            this.btnNxt.Size = new System.Drawing.Size(116, 27);
            this.btnNxt.TabIndex = 4;
            this.btnNxt.Text = "Next ∨";
            this.btnNxt.UseVisualStyleBackColor = true;
            this.btnNxt.Click += new System.EventHandler(this.btnNxt_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(447, 305);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(116, 27);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // StatusMessageDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(575, 340);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnNxt);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.gbStatus);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "StatusMessageDetails";
            this.ShowInTaskbar = true;
            this.Text = "Status Message Details";
            this.Title = "Status Message Details";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.StatusMessageDetails_FormClosed);
            this.Load += new System.EventHandler(this.StatusMessageDetails_Load);
            this.gbStatus.ResumeLayout(false);
            this.gbStatus.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbStatus;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblRecordId;
        private System.Windows.Forms.Label lblMsgID;
        private System.Windows.Forms.Label lblSeverity;
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.Label lblmsgidValue;
        private System.Windows.Forms.Label lblseverityValue;
        private System.Windows.Forms.Label lbltimeValue;
        private System.Windows.Forms.Label lblrecordidValue;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnNxt;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.RichTextBox txtDesc;
    }
}
