namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    partial class BootConfiguration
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BootConfiguration));
            this.grpbxbootconfig = new System.Windows.Forms.GroupBox();
            this.lblMsgIsnext = new System.Windows.Forms.Label();
            this.lblMsgIsdefault = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.IsNextSingle = new System.Windows.Forms.RadioButton();
            this.IsNext = new System.Windows.Forms.RadioButton();
            this.IsDefault = new System.Windows.Forms.CheckBox();
            this.IsCurrent_label = new System.Windows.Forms.Label();
            this.IsCurrent = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblResultmsg = new System.Windows.Forms.Label();
            this.cmbboxconfigname = new System.Windows.Forms.ComboBox();
            this.busyImage = new System.Windows.Forms.PictureBox();
            this.btnrev = new System.Windows.Forms.Button();
            this.btnfwd = new System.Windows.Forms.Button();
            this.listbox2 = new System.Windows.Forms.ListBox();
            this.listbox1 = new System.Windows.Forms.ListBox();
            this.lblbootorder = new System.Windows.Forms.Label();
            this.chkbxbootorder = new System.Windows.Forms.CheckBox();
            this.lblbootconfigname = new System.Windows.Forms.Label();
            this.lblflagmsg = new System.Windows.Forms.Label();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.btnhelp = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            this.btnsave = new System.Windows.Forms.Button();
            this.grpbxbootconfig.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.busyImage)).BeginInit();
            this.SuspendLayout();
            // 
            // grpbxbootconfig
            // 
            this.grpbxbootconfig.BackColor = System.Drawing.Color.Transparent;
            this.grpbxbootconfig.Controls.Add(this.lblMsgIsnext);
            this.grpbxbootconfig.Controls.Add(this.lblMsgIsdefault);
            this.grpbxbootconfig.Controls.Add(this.groupBox1);
            this.grpbxbootconfig.Controls.Add(this.IsDefault);
            this.grpbxbootconfig.Controls.Add(this.IsCurrent_label);
            this.grpbxbootconfig.Controls.Add(this.IsCurrent);
            this.grpbxbootconfig.Controls.Add(this.lblStatus);
            this.grpbxbootconfig.Controls.Add(this.lblResultmsg);
            this.grpbxbootconfig.Controls.Add(this.cmbboxconfigname);
            this.grpbxbootconfig.Controls.Add(this.busyImage);
            this.grpbxbootconfig.Controls.Add(this.btnrev);
            this.grpbxbootconfig.Controls.Add(this.btnfwd);
            this.grpbxbootconfig.Controls.Add(this.listbox2);
            this.grpbxbootconfig.Controls.Add(this.listbox1);
            this.grpbxbootconfig.Controls.Add(this.lblbootorder);
            this.grpbxbootconfig.Controls.Add(this.chkbxbootorder);
            this.grpbxbootconfig.Controls.Add(this.lblbootconfigname);
            this.grpbxbootconfig.Controls.Add(this.lblflagmsg);
            this.grpbxbootconfig.Controls.Add(this.comboBox3);
            this.grpbxbootconfig.Controls.Add(this.label2);
            this.grpbxbootconfig.Controls.Add(this.label1);
            this.grpbxbootconfig.Controls.Add(this.comboBox2);
            this.grpbxbootconfig.Controls.Add(this.radioButton2);
            this.grpbxbootconfig.Controls.Add(this.comboBox1);
            this.grpbxbootconfig.Controls.Add(this.radioButton1);
            this.grpbxbootconfig.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpbxbootconfig.Location = new System.Drawing.Point(12, 12);
            this.grpbxbootconfig.Margin = new System.Windows.Forms.Padding(2);
            this.grpbxbootconfig.Name = "grpbxbootconfig";
            this.grpbxbootconfig.Padding = new System.Windows.Forms.Padding(2);
            this.grpbxbootconfig.Size = new System.Drawing.Size(564, 554);
            this.grpbxbootconfig.TabIndex = 0;
            this.grpbxbootconfig.TabStop = false;
            this.grpbxbootconfig.Text = "Boot Control On Device";
            // 
            // lblMsgIsnext
            // 
            this.lblMsgIsnext.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsgIsnext.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.lblMsgIsnext.Location = new System.Drawing.Point(46, 464);
            this.lblMsgIsnext.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMsgIsnext.Name = "lblMsgIsnext";
            this.lblMsgIsnext.Size = new System.Drawing.Size(472, 18);
            this.lblMsgIsnext.TabIndex = 38;
            this.lblMsgIsnext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMsgIsnext.Visible = false;
            // 
            // lblMsgIsdefault
            // 
            this.lblMsgIsdefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsgIsdefault.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.lblMsgIsdefault.Location = new System.Drawing.Point(46, 442);
            this.lblMsgIsdefault.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMsgIsdefault.Name = "lblMsgIsdefault";
            this.lblMsgIsdefault.Size = new System.Drawing.Size(472, 18);
            this.lblMsgIsdefault.TabIndex = 37;
            this.lblMsgIsdefault.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMsgIsdefault.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.IsNextSingle);
            this.groupBox1.Controls.Add(this.IsNext);
            this.groupBox1.Location = new System.Drawing.Point(258, 337);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(215, 80);
            this.groupBox1.TabIndex = 36;
            this.groupBox1.TabStop = false;
            // 
            // IsNextSingle
            // 
            this.IsNextSingle.AutoSize = true;
            this.IsNextSingle.Location = new System.Drawing.Point(13, 54);
            this.IsNextSingle.Margin = new System.Windows.Forms.Padding(2);
            this.IsNextSingle.Name = "IsNextSingle";
            this.IsNextSingle.Size = new System.Drawing.Size(14, 13);
            this.IsNextSingle.TabIndex = 1;
            this.IsNextSingle.TabStop = true;
            this.IsNextSingle.UseVisualStyleBackColor = true;
            this.IsNextSingle.CheckedChanged += new System.EventHandler(this.IsNextSingle_CheckedChanged);
            this.IsNextSingle.Click += new System.EventHandler(this.IsNextSingle_Click);
            // 
            // IsNext
            // 
            this.IsNext.AutoSize = true;
            this.IsNext.Location = new System.Drawing.Point(13, 29);
            this.IsNext.Margin = new System.Windows.Forms.Padding(2);
            this.IsNext.Name = "IsNext";
            this.IsNext.Size = new System.Drawing.Size(14, 13);
            this.IsNext.TabIndex = 0;
            this.IsNext.TabStop = true;
            this.IsNext.UseVisualStyleBackColor = true;
            this.IsNext.CheckedChanged += new System.EventHandler(this.IsNext_CheckedChanged);
            this.IsNext.Click += new System.EventHandler(this.IsNext_Click);
            // 
            // IsDefault
            // 
            this.IsDefault.AutoSize = true;
            this.IsDefault.Location = new System.Drawing.Point(26, 352);
            this.IsDefault.Margin = new System.Windows.Forms.Padding(2);
            this.IsDefault.Name = "IsDefault";
            this.IsDefault.Size = new System.Drawing.Size(15, 14);
            this.IsDefault.TabIndex = 35;
            this.IsDefault.UseVisualStyleBackColor = true;
            this.IsDefault.CheckedChanged += new System.EventHandler(this.IsDefault_CheckedChanged);
            // 
            // IsCurrent_label
            // 
            this.IsCurrent_label.AutoSize = true;
            this.IsCurrent_label.Location = new System.Drawing.Point(198, 319);
            this.IsCurrent_label.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.IsCurrent_label.Name = "IsCurrent_label";
            this.IsCurrent_label.Size = new System.Drawing.Size(0, 17);
            this.IsCurrent_label.TabIndex = 34;
            // 
            // IsCurrent
            // 
            this.IsCurrent.AutoSize = true;
            this.IsCurrent.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IsCurrent.Location = new System.Drawing.Point(23, 318);
            this.IsCurrent.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.IsCurrent.Name = "IsCurrent";
            this.IsCurrent.Size = new System.Drawing.Size(0, 17);
            this.IsCurrent.TabIndex = 33;
            // 
            // lblStatus
            // 
            this.lblStatus.ForeColor = System.Drawing.Color.Red;
            this.lblStatus.Location = new System.Drawing.Point(23, 484);
            this.lblStatus.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(518, 58);
            this.lblStatus.TabIndex = 32;
            this.lblStatus.Text = "Boot operation failed.";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblResultmsg
            // 
            this.lblResultmsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResultmsg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.lblResultmsg.Location = new System.Drawing.Point(46, 423);
            this.lblResultmsg.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblResultmsg.Name = "lblResultmsg";
            this.lblResultmsg.Size = new System.Drawing.Size(472, 18);
            this.lblResultmsg.TabIndex = 31;
            this.lblResultmsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblResultmsg.Visible = false;
            // 
            // cmbboxconfigname
            // 
            this.cmbboxconfigname.BackColor = System.Drawing.Color.White;
            this.cmbboxconfigname.DisplayMember = "BootConfigName";
            this.cmbboxconfigname.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbboxconfigname.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbboxconfigname.FormattingEnabled = true;
            this.cmbboxconfigname.Location = new System.Drawing.Point(202, 42);
            this.cmbboxconfigname.Margin = new System.Windows.Forms.Padding(2);
            this.cmbboxconfigname.Name = "cmbboxconfigname";
            this.cmbboxconfigname.Size = new System.Drawing.Size(206, 23);
            this.cmbboxconfigname.TabIndex = 30;
            this.cmbboxconfigname.ValueMember = "BootConfigInstance";
            this.cmbboxconfigname.SelectedIndexChanged += new System.EventHandler(this.cmbboxconfigname_SelectedIndexChanged);
            this.cmbboxconfigname.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbboxconfigname_KeyPress);
            // 
            // busyImage
            // 
            this.busyImage.Image = ((System.Drawing.Image)(resources.GetObject("busyImage.Image")));
            this.busyImage.Location = new System.Drawing.Point(225, 147);
            this.busyImage.Margin = new System.Windows.Forms.Padding(2);
            this.busyImage.Name = "busyImage";
            this.busyImage.Size = new System.Drawing.Size(128, 128);
            this.busyImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.busyImage.TabIndex = 29;
            this.busyImage.TabStop = false;
            // 
            // btnrev
            // 
            this.btnrev.Location = new System.Drawing.Point(270, 286);
            this.btnrev.Margin = new System.Windows.Forms.Padding(2);
            this.btnrev.Name = "btnrev";
            this.btnrev.Size = new System.Drawing.Size(34, 22);
            this.btnrev.TabIndex = 28;
            this.btnrev.Text = "<";
            this.btnrev.UseVisualStyleBackColor = true;
            this.btnrev.Visible = false;
            this.btnrev.Click += new System.EventHandler(this.btnrev_Click);
            // 
            // btnfwd
            // 
            this.btnfwd.Location = new System.Drawing.Point(270, 234);
            this.btnfwd.Margin = new System.Windows.Forms.Padding(2);
            this.btnfwd.Name = "btnfwd";
            this.btnfwd.Size = new System.Drawing.Size(34, 22);
            this.btnfwd.TabIndex = 27;
            this.btnfwd.Text = ">";
            this.btnfwd.UseVisualStyleBackColor = true;
            this.btnfwd.Visible = false;
            this.btnfwd.Click += new System.EventHandler(this.btnfwd_Click);
            // 
            // listbox2
            // 
            this.listbox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listbox2.FormattingEnabled = true;
            this.listbox2.Location = new System.Drawing.Point(340, 202);
            this.listbox2.Margin = new System.Windows.Forms.Padding(2);
            this.listbox2.Name = "listbox2";
            this.listbox2.Size = new System.Drawing.Size(166, 95);
            this.listbox2.TabIndex = 26;
            this.listbox2.Visible = false;
            // 
            // listbox1
            // 
            this.listbox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listbox1.FormattingEnabled = true;
            this.listbox1.Location = new System.Drawing.Point(64, 202);
            this.listbox1.Margin = new System.Windows.Forms.Padding(2);
            this.listbox1.Name = "listbox1";
            this.listbox1.Size = new System.Drawing.Size(166, 95);
            this.listbox1.TabIndex = 25;
            // 
            // lblbootorder
            // 
            this.lblbootorder.AutoSize = true;
            this.lblbootorder.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblbootorder.Location = new System.Drawing.Point(22, 134);
            this.lblbootorder.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblbootorder.Name = "lblbootorder";
            this.lblbootorder.Size = new System.Drawing.Size(78, 17);
            this.lblbootorder.TabIndex = 24;
            this.lblbootorder.Text = "Boot Order";
            // 
            // chkbxbootorder
            // 
            this.chkbxbootorder.AutoSize = true;
            this.chkbxbootorder.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkbxbootorder.Location = new System.Drawing.Point(26, 162);
            this.chkbxbootorder.Margin = new System.Windows.Forms.Padding(2);
            this.chkbxbootorder.Name = "chkbxbootorder";
            this.chkbxbootorder.Size = new System.Drawing.Size(170, 21);
            this.chkbxbootorder.TabIndex = 23;
            this.chkbxbootorder.Text = "Change the boot order";
            this.chkbxbootorder.UseVisualStyleBackColor = true;
            this.chkbxbootorder.CheckedChanged += new System.EventHandler(this.chkbxbootorder_CheckedChanged);
            // 
            // lblbootconfigname
            // 
            this.lblbootconfigname.AutoSize = true;
            this.lblbootconfigname.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblbootconfigname.Location = new System.Drawing.Point(22, 42);
            this.lblbootconfigname.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblbootconfigname.Name = "lblbootconfigname";
            this.lblbootconfigname.Size = new System.Drawing.Size(162, 17);
            this.lblbootconfigname.TabIndex = 21;
            this.lblbootconfigname.Text = "Boot configuration name";
            // 
            // lblflagmsg
            // 
            this.lblflagmsg.AutoSize = true;
            this.lblflagmsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblflagmsg.Location = new System.Drawing.Point(22, 90);
            this.lblflagmsg.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblflagmsg.Name = "lblflagmsg";
            this.lblflagmsg.Size = new System.Drawing.Size(340, 17);
            this.lblflagmsg.TabIndex = 20;
            this.lblflagmsg.Text = "This boot configuration will be used during next boot.";
            // 
            // comboBox3
            // 
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Location = new System.Drawing.Point(-278, 226);
            this.comboBox3.Margin = new System.Windows.Forms.Padding(2);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(166, 24);
            this.comboBox3.TabIndex = 19;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(-476, 226);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(178, 17);
            this.label2.TabIndex = 18;
            this.label2.Text = "Select power state to apply";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(-418, 182);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(306, 17);
            this.label1.TabIndex = 17;
            this.label1.Text = "Current power state of the above system is 'On'";
            // 
            // comboBox2
            // 
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(-278, 142);
            this.comboBox2.Margin = new System.Windows.Forms.Padding(2);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(166, 24);
            this.comboBox2.TabIndex = 16;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton2.Location = new System.Drawing.Point(-474, 142);
            this.radioButton2.Margin = new System.Windows.Forms.Padding(2);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(197, 21);
            this.radioButton2.TabIndex = 15;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Power operation on system";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(-278, 94);
            this.comboBox1.Margin = new System.Windows.Forms.Padding(2);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(166, 24);
            this.comboBox1.TabIndex = 14;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton1.Location = new System.Drawing.Point(-474, 92);
            this.radioButton1.Margin = new System.Windows.Forms.Padding(2);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(190, 21);
            this.radioButton1.TabIndex = 13;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Power operation on group";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // btnhelp
            // 
            this.btnhelp.Location = new System.Drawing.Point(12, 570);
            this.btnhelp.Margin = new System.Windows.Forms.Padding(2);
            this.btnhelp.Name = "btnhelp";
            this.btnhelp.Size = new System.Drawing.Size(74, 22);
            this.btnhelp.TabIndex = 0;
            this.btnhelp.Text = "Help";
            this.btnhelp.UseVisualStyleBackColor = true;
            this.btnhelp.Click += new System.EventHandler(this.btnhelp_Click);
            // 
            // btncancel
            // 
            this.btncancel.Location = new System.Drawing.Point(502, 570);
            this.btncancel.Margin = new System.Windows.Forms.Padding(2);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(74, 22);
            this.btncancel.TabIndex = 1;
            this.btncancel.Text = "Close";
            this.btncancel.UseVisualStyleBackColor = true;
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // btnsave
            // 
            this.btnsave.Enabled = false;
            this.btnsave.Location = new System.Drawing.Point(402, 570);
            this.btnsave.Margin = new System.Windows.Forms.Padding(2);
            this.btnsave.Name = "btnsave";
            this.btnsave.Size = new System.Drawing.Size(74, 22);
            this.btnsave.TabIndex = 2;
            this.btnsave.Text = "Apply";
            this.btnsave.UseVisualStyleBackColor = true;
            this.btnsave.Click += new System.EventHandler(this.btnsave_Click);
            // 
            // BootConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(235)))), ((int)(((byte)(247)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(588, 595);
            this.Controls.Add(this.btnsave);
            this.Controls.Add(this.btnhelp);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.grpbxbootconfig);
            this.Icon = global::DashUI.Properties.Resources.Boot;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "BootConfiguration";
            this.ShowInTaskbar = true;
            this.Text = "Boot control on ";
            this.Title = "Boot control on ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BootConfiguration_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BootConfiguration_FormClosed);
            this.Load += new System.EventHandler(this.BootConfiguration_Load);
            this.grpbxbootconfig.ResumeLayout(false);
            this.grpbxbootconfig.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.busyImage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpbxbootconfig;
        private System.Windows.Forms.Button btnhelp;
        private System.Windows.Forms.Button btncancel;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Label lblbootorder;
        private System.Windows.Forms.CheckBox chkbxbootorder;
        private System.Windows.Forms.Label lblbootconfigname;
        private System.Windows.Forms.Label lblflagmsg;
        private System.Windows.Forms.Button btnsave;
        private System.Windows.Forms.Button btnrev;
        private System.Windows.Forms.Button btnfwd;
        private System.Windows.Forms.ListBox listbox2;
        private System.Windows.Forms.ListBox listbox1;
        private System.Windows.Forms.PictureBox busyImage;
        private System.Windows.Forms.ComboBox cmbboxconfigname;
        private System.Windows.Forms.Label lblResultmsg;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label IsCurrent;
        private System.Windows.Forms.CheckBox IsDefault;
        private System.Windows.Forms.Label IsCurrent_label;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton IsNextSingle;
        private System.Windows.Forms.RadioButton IsNext;
        private System.Windows.Forms.Label lblMsgIsnext;
        private System.Windows.Forms.Label lblMsgIsdefault;
    }
}
