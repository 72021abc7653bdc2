namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    partial class ScheduleTaskDetails
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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

        #region Component Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleTaskDetails));
            this.gbScheduleTaskDetails = new System.Windows.Forms.GroupBox();
            this.txtDesc = new System.Windows.Forms.RichTextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblNxtruntimeValue = new System.Windows.Forms.Label();
            this.lblNextRuntime = new System.Windows.Forms.Label();
            this.lblStatusValue = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblTaskNameValue = new System.Windows.Forms.Label();
            this.lblTaskName = new System.Windows.Forms.Label();
            this.lblCollNameValue = new System.Windows.Forms.Label();
            this.lblCollectionName = new System.Windows.Forms.Label();
            this.lblSNValue = new System.Windows.Forms.Label();
            this.lblSerialNo = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.gbScheduleTaskDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbScheduleTaskDetails
            // 
            this.gbScheduleTaskDetails.Controls.Add(this.txtDesc);
            this.gbScheduleTaskDetails.Controls.Add(this.lblDescription);
            this.gbScheduleTaskDetails.Controls.Add(this.lblNxtruntimeValue);
            this.gbScheduleTaskDetails.Controls.Add(this.lblNextRuntime);
            this.gbScheduleTaskDetails.Controls.Add(this.lblStatusValue);
            this.gbScheduleTaskDetails.Controls.Add(this.lblStatus);
            this.gbScheduleTaskDetails.Controls.Add(this.lblTaskNameValue);
            this.gbScheduleTaskDetails.Controls.Add(this.lblTaskName);
            this.gbScheduleTaskDetails.Controls.Add(this.lblCollNameValue);
            this.gbScheduleTaskDetails.Controls.Add(this.lblCollectionName);
            this.gbScheduleTaskDetails.Controls.Add(this.lblSNValue);
            this.gbScheduleTaskDetails.Controls.Add(this.lblSerialNo);
            this.gbScheduleTaskDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.gbScheduleTaskDetails.Location = new System.Drawing.Point(12, 12);
            this.gbScheduleTaskDetails.Name = "gbScheduleTaskDetails";
            this.gbScheduleTaskDetails.Size = new System.Drawing.Size(549, 288);
            this.gbScheduleTaskDetails.TabIndex = 0;
            this.gbScheduleTaskDetails.TabStop = false;
            this.gbScheduleTaskDetails.Text = "DASH Schedule Task Details";
            // 
            // txtDesc
            // 
            this.txtDesc.BackColor = System.Drawing.SystemColors.Control;
            this.txtDesc.Location = new System.Drawing.Point(11, 180);
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.ReadOnly = true;
            this.txtDesc.Size = new System.Drawing.Size(532, 96);
            this.txtDesc.TabIndex = 11;
            this.txtDesc.Text = "";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(8, 160);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(72, 15);
            this.lblDescription.TabIndex = 10;
            this.lblDescription.Text = "Description:";
            // 
            // lblNxtruntimeValue
            // 
            this.lblNxtruntimeValue.AutoSize = true;
            this.lblNxtruntimeValue.Location = new System.Drawing.Point(140, 117);
            this.lblNxtruntimeValue.Name = "lblNxtruntimeValue";
            this.lblNxtruntimeValue.Size = new System.Drawing.Size(116, 15);
            this.lblNxtruntimeValue.TabIndex = 9;
            this.lblNxtruntimeValue.Text = "Next Runtime Value";
            // 
            // lblNextRuntime
            // 
            this.lblNextRuntime.AutoSize = true;
            this.lblNextRuntime.Location = new System.Drawing.Point(8, 117);
            this.lblNextRuntime.Name = "lblNextRuntime";
            this.lblNextRuntime.Size = new System.Drawing.Size(85, 15);
            this.lblNextRuntime.TabIndex = 8;
            this.lblNextRuntime.Text = "Next Runtime:";
            // 
            // lblStatusValue
            // 
            this.lblStatusValue.AutoSize = true;
            this.lblStatusValue.Location = new System.Drawing.Point(427, 75);
            this.lblStatusValue.Name = "lblStatusValue";
            this.lblStatusValue.Size = new System.Drawing.Size(75, 15);
            this.lblStatusValue.TabIndex = 7;
            this.lblStatusValue.Text = "Status Value";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(319, 75);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(44, 15);
            this.lblStatus.TabIndex = 6;
            this.lblStatus.Text = "Status:";
            // 
            // lblTaskNameValue
            // 
            this.lblTaskNameValue.AutoSize = true;
            this.lblTaskNameValue.Location = new System.Drawing.Point(427, 31);
            this.lblTaskNameValue.Name = "lblTaskNameValue";
            this.lblTaskNameValue.Size = new System.Drawing.Size(104, 15);
            this.lblTaskNameValue.TabIndex = 5;
            this.lblTaskNameValue.Text = "Task Name Value";
            // 
            // lblTaskName
            // 
            this.lblTaskName.AutoSize = true;
            this.lblTaskName.Location = new System.Drawing.Point(319, 31);
            this.lblTaskName.Name = "lblTaskName";
            this.lblTaskName.Size = new System.Drawing.Size(73, 15);
            this.lblTaskName.TabIndex = 4;
            this.lblTaskName.Text = "Task Name:";
            // 
            // lblCollNameValue
            // 
            this.lblCollNameValue.AutoSize = true;
            this.lblCollNameValue.Location = new System.Drawing.Point(140, 74);
            this.lblCollNameValue.Name = "lblCollNameValue";
            this.lblCollNameValue.Size = new System.Drawing.Size(132, 15);
            this.lblCollNameValue.TabIndex = 3;
            this.lblCollNameValue.Text = "Collection Name Value";
            // 
            // lblCollectionName
            // 
            this.lblCollectionName.AutoSize = true;
            this.lblCollectionName.Location = new System.Drawing.Point(8, 74);
            this.lblCollectionName.Name = "lblCollectionName";
            this.lblCollectionName.Size = new System.Drawing.Size(101, 15);
            this.lblCollectionName.TabIndex = 2;
            this.lblCollectionName.Text = "Collection Name:";
            // 
            // lblSNValue
            // 
            this.lblSNValue.AutoSize = true;
            this.lblSNValue.Location = new System.Drawing.Point(140, 31);
            this.lblSNValue.Name = "lblSNValue";
            this.lblSNValue.Size = new System.Drawing.Size(92, 15);
            this.lblSNValue.TabIndex = 1;
            this.lblSNValue.Text = "Serial No Value";
            // 
            // lblSerialNo
            // 
            this.lblSerialNo.AutoSize = true;
            this.lblSerialNo.Location = new System.Drawing.Point(8, 31);
            this.lblSerialNo.Name = "lblSerialNo";
            this.lblSerialNo.Size = new System.Drawing.Size(61, 15);
            this.lblSerialNo.TabIndex = 0;
            this.lblSerialNo.Text = "Serial No:";
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(12, 308);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(116, 27);
            this.btnHelp.TabIndex = 1;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(300, 308);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(116, 27);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "Next ∨";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(444, 308);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(116, 27);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Location = new System.Drawing.Point(156, 308);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(116, 27);
            this.btnPrevious.TabIndex = 5;
            this.btnPrevious.Text = "∧ Previous";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // ScheduleTaskDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(573, 338);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.gbScheduleTaskDetails);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ScheduleTaskDetails";
            this.Text = "DASH Scheduled Task Details";
            this.Title = "DASH Scheduled Task Details";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ScheduleTaskDetails_FormClosed);
            this.Load += new System.EventHandler(this.ScheduleTaskDetails_Load);
            this.gbScheduleTaskDetails.ResumeLayout(false);
            this.gbScheduleTaskDetails.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.GroupBox gbScheduleTaskDetails;
        private System.Windows.Forms.Label lblSNValue;
        private System.Windows.Forms.Label lblSerialNo;
        private System.Windows.Forms.Label lblCollectionName;
        private System.Windows.Forms.Label lblTaskNameValue;
        private System.Windows.Forms.Label lblTaskName;
        private System.Windows.Forms.Label lblCollNameValue;
        private System.Windows.Forms.Label lblStatusValue;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblNxtruntimeValue;
        private System.Windows.Forms.Label lblNextRuntime;
        private System.Windows.Forms.RichTextBox txtDesc;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnPrevious;
    }
}
