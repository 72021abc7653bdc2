namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    partial class TextRedirection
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextRedirection));
            this.grpboxTxtRedirection = new System.Windows.Forms.GroupBox();
            this.lblError = new System.Windows.Forms.Label();
            this.lblStatusInfo = new System.Windows.Forms.Label();
            this.busyImage = new System.Windows.Forms.PictureBox();
            this.cmbSlctProtocol = new System.Windows.Forms.ComboBox();
            this.txtSysName = new System.Windows.Forms.TextBox();
            this.lblTextStatus = new System.Windows.Forms.Label();
            this.lblTextPort = new System.Windows.Forms.Label();
            this.lblTextDesc = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblPort = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblSelectProtocolTextRedirection = new System.Windows.Forms.Label();
            this.lblSysName = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblSelectProtocol = new System.Windows.Forms.Label();
            this.grpboxTxtRedirection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.busyImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // grpboxTxtRedirection
            // 
            this.grpboxTxtRedirection.BackColor = System.Drawing.Color.Transparent;
            this.grpboxTxtRedirection.Controls.Add(this.lblError);
            this.grpboxTxtRedirection.Controls.Add(this.lblStatusInfo);
            this.grpboxTxtRedirection.Controls.Add(this.busyImage);
            this.grpboxTxtRedirection.Controls.Add(this.cmbSlctProtocol);
            this.grpboxTxtRedirection.Controls.Add(this.txtSysName);
            this.grpboxTxtRedirection.Controls.Add(this.lblTextStatus);
            this.grpboxTxtRedirection.Controls.Add(this.lblTextPort);
            this.grpboxTxtRedirection.Controls.Add(this.lblTextDesc);
            this.grpboxTxtRedirection.Controls.Add(this.lblStatus);
            this.grpboxTxtRedirection.Controls.Add(this.lblPort);
            this.grpboxTxtRedirection.Controls.Add(this.lblDescription);
            this.grpboxTxtRedirection.Controls.Add(this.lblSelectProtocolTextRedirection);
            this.grpboxTxtRedirection.Controls.Add(this.lblSysName);
            this.grpboxTxtRedirection.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.grpboxTxtRedirection.Location = new System.Drawing.Point(18, 18);
            this.grpboxTxtRedirection.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grpboxTxtRedirection.Name = "grpboxTxtRedirection";
            this.grpboxTxtRedirection.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grpboxTxtRedirection.Size = new System.Drawing.Size(846, 600);
            this.grpboxTxtRedirection.TabIndex = 0;
            this.grpboxTxtRedirection.TabStop = false;
            this.grpboxTxtRedirection.Text = "Text Redirection On Device";
            // 
            // lblError
            // 
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(100, 460);
            this.lblError.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(646, 82);
            this.lblError.TabIndex = 12;
            this.lblError.Text = "Error";
            this.lblError.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStatusInfo
            // 
            this.lblStatusInfo.AutoSize = true;
            this.lblStatusInfo.ForeColor = System.Drawing.Color.Red;
            this.lblStatusInfo.Location = new System.Drawing.Point(202, 478);
            this.lblStatusInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblStatusInfo.Name = "lblStatusInfo";
            this.lblStatusInfo.Size = new System.Drawing.Size(423, 25);
            this.lblStatusInfo.TabIndex = 11;
            this.lblStatusInfo.Text = "A text redirection session is already in progress.";
            // 
            // busyImage
            // 
            this.busyImage.ErrorImage = null;
            this.busyImage.Image = ((System.Drawing.Image)(resources.GetObject("busyImage.Image")));
            this.busyImage.Location = new System.Drawing.Point(333, 118);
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
            this.cmbSlctProtocol.Location = new System.Drawing.Point(246, 97);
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
            this.txtSysName.Location = new System.Drawing.Point(246, 43);
            this.txtSysName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSysName.Name = "txtSysName";
            this.txtSysName.Size = new System.Drawing.Size(450, 30);
            this.txtSysName.TabIndex = 8;
            // 
            // lblTextStatus
            // 
            this.lblTextStatus.AutoSize = true;
            this.lblTextStatus.Location = new System.Drawing.Point(240, 269);
            this.lblTextStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTextStatus.Name = "lblTextStatus";
            this.lblTextStatus.Size = new System.Drawing.Size(51, 25);
            this.lblTextStatus.TabIndex = 7;
            this.lblTextStatus.Text = "Text";
            // 
            // lblTextPort
            // 
            this.lblTextPort.AutoSize = true;
            this.lblTextPort.Location = new System.Drawing.Point(240, 214);
            this.lblTextPort.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTextPort.Name = "lblTextPort";
            this.lblTextPort.Size = new System.Drawing.Size(51, 25);
            this.lblTextPort.TabIndex = 6;
            this.lblTextPort.Text = "Text";
            // 
            // lblTextDesc
            // 
            this.lblTextDesc.AutoSize = true;
            this.lblTextDesc.Location = new System.Drawing.Point(240, 158);
            this.lblTextDesc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTextDesc.Name = "lblTextDesc";
            this.lblTextDesc.Size = new System.Drawing.Size(51, 25);
            this.lblTextDesc.TabIndex = 5;
            this.lblTextDesc.Text = "Text";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(82, 269);
            this.lblStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(73, 25);
            this.lblStatus.TabIndex = 4;
            this.lblStatus.Text = "Status ";
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(82, 214);
            this.lblPort.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(52, 25);
            this.lblPort.TabIndex = 3;
            this.lblPort.Text = "Port ";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(82, 158);
            this.lblDescription.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(114, 25);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Description ";
            // 
            // lblSelectProtocolTextRedirection
            // 
            this.lblSelectProtocolTextRedirection.AutoSize = true;
            this.lblSelectProtocolTextRedirection.Location = new System.Drawing.Point(78, 103);
            this.lblSelectProtocolTextRedirection.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSelectProtocolTextRedirection.Name = "lblSelectProtocolTextRedirection";
            this.lblSelectProtocolTextRedirection.Size = new System.Drawing.Size(146, 25);
            this.lblSelectProtocolTextRedirection.TabIndex = 1;
            this.lblSelectProtocolTextRedirection.Text = "Select protocol ";
            // 
            // lblSysName
            // 
            this.lblSysName.AutoSize = true;
            this.lblSysName.Location = new System.Drawing.Point(82, 48);
            this.lblSysName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSysName.Name = "lblSysName";
            this.lblSysName.Size = new System.Drawing.Size(131, 25);
            this.lblSysName.TabIndex = 0;
            this.lblSysName.Text = "Device name ";
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(18, 628);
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
            this.btnCancel.Location = new System.Drawing.Point(753, 628);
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
            this.btnConnect.AutoSize = true;
            this.btnConnect.Location = new System.Drawing.Point(600, 628);
            this.btnConnect.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(112, 35);
            this.btnConnect.TabIndex = 3;
            this.btnConnect.Text = "Connect";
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
            // lblSelectProtocol
            // 
            this.lblSelectProtocol.AutoSize = true;
            this.lblSelectProtocol.Location = new System.Drawing.Point(82, 103);
            this.lblSelectProtocol.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSelectProtocol.Name = "lblSelectProtocol";
            this.lblSelectProtocol.Size = new System.Drawing.Size(146, 25);
            this.lblSelectProtocol.TabIndex = 1;
            this.lblSelectProtocol.Text = "Select protocol ";
            // 
            // TextRedirection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(235)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(882, 672);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.grpboxTxtRedirection);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "TextRedirection";
            this.ShowInTaskbar = true;
            this.Text = "Text Redirection";
            this.Title = "Text Redirection";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TextRedirection_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TextRedirection_FormClosed);
            this.Load += new System.EventHandler(this.TextRedirection_Load);
            this.grpboxTxtRedirection.ResumeLayout(false);
            this.grpboxTxtRedirection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.busyImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpboxTxtRedirection;
        private System.Windows.Forms.ComboBox cmbSlctProtocol;
        private System.Windows.Forms.TextBox txtSysName;
        private System.Windows.Forms.Label lblTextStatus;
        private System.Windows.Forms.Label lblTextPort;
        private System.Windows.Forms.Label lblTextDesc;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblSelectProtocolTextRedirection;
        private System.Windows.Forms.Label lblSysName;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.PictureBox busyImage;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblStatusInfo;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.Label lblSelectProtocol;
    }
}
