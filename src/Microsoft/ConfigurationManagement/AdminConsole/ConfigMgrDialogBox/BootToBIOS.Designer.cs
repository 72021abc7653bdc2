namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    partial class BootToBIOS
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BootToBIOS));
            this.grpboxKVMRedirection = new System.Windows.Forms.GroupBox();
            this.lblStatusInfo = new System.Windows.Forms.Label();
            this.lblError = new System.Windows.Forms.Label();
            this.grpboxOnStartClick = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.busyImage = new System.Windows.Forms.PictureBox();
            this.cmbSlctProtocol = new System.Windows.Forms.ComboBox();
            this.txtSysName = new System.Windows.Forms.TextBox();
            this.lblTextStatus = new System.Windows.Forms.Label();
            this.lblTextProtocol = new System.Windows.Forms.Label();
            this.lblTextDesc = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblProtocol = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblSelectProtocol = new System.Windows.Forms.Label();
            this.lblSysName = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.grpboxKVMRedirection.SuspendLayout();
            this.grpboxOnStartClick.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.busyImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // grpboxKVMRedirection
            // 
            this.grpboxKVMRedirection.BackColor = System.Drawing.Color.Transparent;
            this.grpboxKVMRedirection.Controls.Add(this.lblStatusInfo);
            this.grpboxKVMRedirection.Controls.Add(this.lblError);
            this.grpboxKVMRedirection.Controls.Add(this.grpboxOnStartClick);
            this.grpboxKVMRedirection.Controls.Add(this.busyImage);
            this.grpboxKVMRedirection.Controls.Add(this.cmbSlctProtocol);
            this.grpboxKVMRedirection.Controls.Add(this.txtSysName);
            this.grpboxKVMRedirection.Controls.Add(this.lblTextStatus);
            this.grpboxKVMRedirection.Controls.Add(this.lblTextProtocol);
            this.grpboxKVMRedirection.Controls.Add(this.lblTextDesc);
            this.grpboxKVMRedirection.Controls.Add(this.lblStatus);
            this.grpboxKVMRedirection.Controls.Add(this.lblProtocol);
            this.grpboxKVMRedirection.Controls.Add(this.lblDescription);
            this.grpboxKVMRedirection.Controls.Add(this.lblSelectProtocol);
            this.grpboxKVMRedirection.Controls.Add(this.lblSysName);
            this.grpboxKVMRedirection.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.grpboxKVMRedirection.Location = new System.Drawing.Point(18, 18);
            this.grpboxKVMRedirection.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grpboxKVMRedirection.Name = "grpboxKVMRedirection";
            this.grpboxKVMRedirection.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grpboxKVMRedirection.Size = new System.Drawing.Size(846, 611);
            this.grpboxKVMRedirection.TabIndex = 0;
            this.grpboxKVMRedirection.TabStop = false;
            this.grpboxKVMRedirection.Text = "Boot to Bios On Device";
            // 
            // lblStatusInfo
            // 
            this.lblStatusInfo.ForeColor = System.Drawing.Color.Red;
            this.lblStatusInfo.Location = new System.Drawing.Point(50, 503);
            this.lblStatusInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblStatusInfo.Name = "lblStatusInfo";
            this.lblStatusInfo.Size = new System.Drawing.Size(741, 82);
            this.lblStatusInfo.TabIndex = 14;
            this.lblStatusInfo.Text = "A KVM redirection session is already in progress.";
            this.lblStatusInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblError
            // 
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(57, 503);
            this.lblError.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(741, 82);
            this.lblError.TabIndex = 12;
            this.lblError.Text = "Error";
            this.lblError.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // grpboxOnStartClick
            // 
            this.grpboxOnStartClick.Controls.Add(this.label3);
            this.grpboxOnStartClick.Controls.Add(this.label2);
            this.grpboxOnStartClick.Controls.Add(this.label1);
            this.grpboxOnStartClick.Location = new System.Drawing.Point(24, 331);
            this.grpboxOnStartClick.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grpboxOnStartClick.Name = "grpboxOnStartClick";
            this.grpboxOnStartClick.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grpboxOnStartClick.Size = new System.Drawing.Size(680, 158);
            this.grpboxOnStartClick.TabIndex = 13;
            this.grpboxOnStartClick.TabStop = false;
            this.grpboxOnStartClick.Text = "On clicking Start";
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(26, 123);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(645, 31);
            this.label3.TabIndex = 15;
            this.label3.Text = "* These operation may take few minutes to complete.";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(26, 63);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(645, 62);
            this.label2.TabIndex = 14;
            this.label2.Text = "2. The viewer will be launched to show the managed systems BIOS Setup Screen.";
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(26, 29);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(645, 34);
            this.label1.TabIndex = 13;
            this.label1.Text = "1. The managed system will be rebooted to the BIOS Setup Screen.";
            // 
            // busyImage
            // 
            this.busyImage.ErrorImage = null;
            this.busyImage.Image = ((System.Drawing.Image)(resources.GetObject("busyImage.Image")));
            this.busyImage.Location = new System.Drawing.Point(334, 158);
            this.busyImage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.busyImage.Name = "busyImage";
            this.busyImage.Size = new System.Drawing.Size(128, 128);
            this.busyImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.busyImage.TabIndex = 10;
            this.busyImage.TabStop = false;
            // 
            // cmbSlctProtocol
            // 
            this.cmbSlctProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSlctProtocol.FormattingEnabled = true;
            this.cmbSlctProtocol.Location = new System.Drawing.Point(252, 92);
            this.cmbSlctProtocol.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cmbSlctProtocol.Name = "cmbSlctProtocol";
            this.cmbSlctProtocol.Size = new System.Drawing.Size(450, 33);
            this.cmbSlctProtocol.TabIndex = 9;
            this.cmbSlctProtocol.SelectedIndexChanged += new System.EventHandler(this.cmbSlctProtocol_SelectedIndexChanged);
            this.cmbSlctProtocol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbSlctProtocol_KeyPress);
            // 
            // txtSysName
            // 
            this.txtSysName.Enabled = false;
            this.txtSysName.Location = new System.Drawing.Point(252, 48);
            this.txtSysName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSysName.Name = "txtSysName";
            this.txtSysName.Size = new System.Drawing.Size(450, 30);
            this.txtSysName.TabIndex = 8;
            // 
            // lblTextStatus
            // 
            this.lblTextStatus.AutoSize = true;
            this.lblTextStatus.Location = new System.Drawing.Point(246, 269);
            this.lblTextStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTextStatus.Name = "lblTextStatus";
            this.lblTextStatus.Size = new System.Drawing.Size(51, 25);
            this.lblTextStatus.TabIndex = 7;
            this.lblTextStatus.Text = "Text";
            // 
            // lblTextProtocol
            // 
            this.lblTextProtocol.AutoSize = true;
            this.lblTextProtocol.Location = new System.Drawing.Point(246, 214);
            this.lblTextProtocol.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTextProtocol.Name = "lblTextProtocol";
            this.lblTextProtocol.Size = new System.Drawing.Size(51, 25);
            this.lblTextProtocol.TabIndex = 6;
            this.lblTextProtocol.Text = "Text";
            // 
            // lblTextDesc
            // 
            this.lblTextDesc.AutoSize = true;
            this.lblTextDesc.Location = new System.Drawing.Point(246, 158);
            this.lblTextDesc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTextDesc.Name = "lblTextDesc";
            this.lblTextDesc.Size = new System.Drawing.Size(51, 25);
            this.lblTextDesc.TabIndex = 5;
            this.lblTextDesc.Text = "Text";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(18, 269);
            this.lblStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(73, 25);
            this.lblStatus.TabIndex = 4;
            this.lblStatus.Text = "Status ";
            // 
            // lblProtocol
            // 
            this.lblProtocol.AutoSize = true;
            this.lblProtocol.Location = new System.Drawing.Point(18, 214);
            this.lblProtocol.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblProtocol.Name = "lblProtocol";
            this.lblProtocol.Size = new System.Drawing.Size(83, 25);
            this.lblProtocol.TabIndex = 3;
            this.lblProtocol.Text = "Protocol";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(18, 158);
            this.lblDescription.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(227, 25);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Maximum VNC sessions";
            // 
            // lblSelectProtocol
            // 
            this.lblSelectProtocol.AutoSize = true;
            this.lblSelectProtocol.Location = new System.Drawing.Point(18, 103);
            this.lblSelectProtocol.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSelectProtocol.Name = "lblSelectProtocol";
            this.lblSelectProtocol.Size = new System.Drawing.Size(206, 25);
            this.lblSelectProtocol.TabIndex = 1;
            this.lblSelectProtocol.Text = "KVM redirection name";
            // 
            // lblSysName
            // 
            this.lblSysName.AutoSize = true;
            this.lblSysName.Location = new System.Drawing.Point(18, 48);
            this.lblSysName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSysName.Name = "lblSysName";
            this.lblSysName.Size = new System.Drawing.Size(131, 25);
            this.lblSysName.TabIndex = 0;
            this.lblSysName.Text = "Device name ";
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(18, 643);
            this.btnHelp.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(112, 35);
            this.btnHelp.TabIndex = 1;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(753, 638);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(112, 35);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(630, 638);
            this.btnConnect.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(112, 35);
            this.btnConnect.TabIndex = 3;
            this.btnConnect.Text = "Start";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(191, 126);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(134, 132);
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // BootToBIOS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(235)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(882, 689);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.grpboxKVMRedirection);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "BootToBIOS";
            this.ShowInTaskbar = true;
            this.Text = "Boot to Bios";
            this.Title = "Boot to Bios";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.KVMRedirection_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BootToBIOS_FormClosed);
            this.Load += new System.EventHandler(this.KVMRedirection_Load);
            this.grpboxKVMRedirection.ResumeLayout(false);
            this.grpboxKVMRedirection.PerformLayout();
            this.grpboxOnStartClick.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.busyImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpboxKVMRedirection;
        private System.Windows.Forms.ComboBox cmbSlctProtocol;
        private System.Windows.Forms.TextBox txtSysName;
        private System.Windows.Forms.Label lblTextStatus;
        private System.Windows.Forms.Label lblTextProtocol;
        private System.Windows.Forms.Label lblTextDesc;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblProtocol;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblSelectProtocol;
        private System.Windows.Forms.Label lblSysName;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.PictureBox busyImage;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.GroupBox grpboxOnStartClick;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblStatusInfo;
    }
}
