namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    using System;
    using System.Windows.Forms;

    partial class DiscoverSystem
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiscoverSystem));
            this.grpbxdicovery = new System.Windows.Forms.GroupBox();
            this.lblmsgifErrornotdashsys = new System.Windows.Forms.Label();
            this.lblsecutiryprofiles2 = new System.Windows.Forms.Label();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.lbldashcapable = new System.Windows.Forms.Label();
            this.lblprotocolversion2 = new System.Windows.Forms.Label();
            this.lblproductversion2 = new System.Windows.Forms.Label();
            this.lblproductvendor2 = new System.Windows.Forms.Label();
            this.lbldashversion2 = new System.Windows.Forms.Label();
            this.lbldashport2 = new System.Windows.Forms.Label();
            this.lblsecurityporfiles = new System.Windows.Forms.Label();
            this.lblprotocolversion1 = new System.Windows.Forms.Label();
            this.lblproductversion1 = new System.Windows.Forms.Label();
            this.lblproductvendor1 = new System.Windows.Forms.Label();
            this.lbldashversion1 = new System.Windows.Forms.Label();
            this.lbldashport1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnhelp = new System.Windows.Forms.Button();
            this.btnok = new System.Windows.Forms.Button();
            this.grpbxdicovery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // grpbxdicovery
            // 
            this.grpbxdicovery.BackColor = System.Drawing.Color.Transparent;
            this.grpbxdicovery.Controls.Add(this.lblmsgifErrornotdashsys);
            this.grpbxdicovery.Controls.Add(this.lblsecutiryprofiles2);
            this.grpbxdicovery.Controls.Add(this.listBox1);
            this.grpbxdicovery.Controls.Add(this.lbldashcapable);
            this.grpbxdicovery.Controls.Add(this.lblprotocolversion2);
            this.grpbxdicovery.Controls.Add(this.lblproductversion2);
            this.grpbxdicovery.Controls.Add(this.lblproductvendor2);
            this.grpbxdicovery.Controls.Add(this.lbldashversion2);
            this.grpbxdicovery.Controls.Add(this.lbldashport2);
            this.grpbxdicovery.Controls.Add(this.lblsecurityporfiles);
            this.grpbxdicovery.Controls.Add(this.lblprotocolversion1);
            this.grpbxdicovery.Controls.Add(this.lblproductversion1);
            this.grpbxdicovery.Controls.Add(this.lblproductvendor1);
            this.grpbxdicovery.Controls.Add(this.lbldashversion1);
            this.grpbxdicovery.Controls.Add(this.lbldashport1);
            this.grpbxdicovery.Controls.Add(this.pictureBox1);
            this.grpbxdicovery.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpbxdicovery.Location = new System.Drawing.Point(18, 18);
            this.grpbxdicovery.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grpbxdicovery.Name = "grpbxdicovery";
            this.grpbxdicovery.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grpbxdicovery.Size = new System.Drawing.Size(846, 600);
            this.grpbxdicovery.TabIndex = 0;
            this.grpbxdicovery.TabStop = false;
            this.grpbxdicovery.Text = " Discovery Result On Device";
            // 
            // lblmsgifErrornotdashsys
            // 
            this.lblmsgifErrornotdashsys.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblmsgifErrornotdashsys.Location = new System.Drawing.Point(29, 511);
            this.lblmsgifErrornotdashsys.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblmsgifErrornotdashsys.Name = "lblmsgifErrornotdashsys";
            this.lblmsgifErrornotdashsys.Size = new System.Drawing.Size(784, 78);
            this.lblmsgifErrornotdashsys.TabIndex = 23;
            this.lblmsgifErrornotdashsys.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblsecutiryprofiles2
            // 
            this.lblsecutiryprofiles2.AutoSize = true;
            this.lblsecutiryprofiles2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblsecutiryprofiles2.Location = new System.Drawing.Point(218, 306);
            this.lblsecutiryprofiles2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblsecutiryprofiles2.Name = "lblsecutiryprofiles2";
            this.lblsecutiryprofiles2.Size = new System.Drawing.Size(30, 22);
            this.lblsecutiryprofiles2.TabIndex = 22;
            this.lblsecutiryprofiles2.Text = ":   ";
            // 
            // listBox1
            // 
            this.listBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(235)))), ((int)(((byte)(247)))));
            this.listBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBox1.FormattingEnabled = true;
            this.listBox1.HorizontalScrollbar = true;
            this.listBox1.ItemHeight = 25;
            this.listBox1.Location = new System.Drawing.Point(170, 346);
            this.listBox1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(609, 100);
            this.listBox1.TabIndex = 21;
            // 
            // lbldashcapable
            // 
            this.lbldashcapable.AutoSize = true;
            this.lbldashcapable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbldashcapable.Location = new System.Drawing.Point(44, 45);
            this.lbldashcapable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbldashcapable.Name = "lbldashcapable";
            this.lbldashcapable.Size = new System.Drawing.Size(288, 22);
            this.lbldashcapable.TabIndex = 20;
            this.lbldashcapable.Text = "\'10.138.104.102\' is DASH Capable";
            // 
            // lblprotocolversion2
            // 
            this.lblprotocolversion2.AutoSize = true;
            this.lblprotocolversion2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblprotocolversion2.Location = new System.Drawing.Point(232, 262);
            this.lblprotocolversion2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblprotocolversion2.Name = "lblprotocolversion2";
            this.lblprotocolversion2.Size = new System.Drawing.Size(77, 25);
            this.lblprotocolversion2.TabIndex = 16;
            this.lblprotocolversion2.Text = "1.20.23";
            // 
            // lblproductversion2
            // 
            this.lblproductversion2.AutoSize = true;
            this.lblproductversion2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblproductversion2.Location = new System.Drawing.Point(232, 212);
            this.lblproductversion2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblproductversion2.Name = "lblproductversion2";
            this.lblproductversion2.Size = new System.Drawing.Size(55, 25);
            this.lblproductversion2.TabIndex = 15;
            this.lblproductversion2.Text = "1.5.2";
            // 
            // lblproductvendor2
            // 
            this.lblproductvendor2.AutoSize = true;
            this.lblproductvendor2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblproductvendor2.Location = new System.Drawing.Point(237, 166);
            this.lblproductvendor2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblproductvendor2.Name = "lblproductvendor2";
            this.lblproductvendor2.Size = new System.Drawing.Size(213, 25);
            this.lblproductvendor2.TabIndex = 14;
            this.lblproductvendor2.Text = " Broadcom Corporation";
            // 
            // lbldashversion2
            // 
            this.lbldashversion2.AutoSize = true;
            this.lbldashversion2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbldashversion2.Location = new System.Drawing.Point(232, 126);
            this.lbldashversion2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbldashversion2.Name = "lbldashversion2";
            this.lbldashversion2.Size = new System.Drawing.Size(55, 25);
            this.lbldashversion2.TabIndex = 12;
            this.lbldashversion2.Text = "1.1.0";
            // 
            // lbldashport2
            // 
            this.lbldashport2.AutoSize = true;
            this.lbldashport2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbldashport2.Location = new System.Drawing.Point(236, 83);
            this.lbldashport2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbldashport2.Name = "lbldashport2";
            this.lbldashport2.Size = new System.Drawing.Size(118, 25);
            this.lbldashport2.TabIndex = 10;
            this.lbldashport2.Text = "lable for port";
            this.lbldashport2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblsecurityporfiles
            // 
            this.lblsecurityporfiles.AutoSize = true;
            this.lblsecurityporfiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblsecurityporfiles.Location = new System.Drawing.Point(51, 306);
            this.lblsecurityporfiles.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblsecurityporfiles.Name = "lblsecurityporfiles";
            this.lblsecurityporfiles.Size = new System.Drawing.Size(140, 22);
            this.lblsecurityporfiles.TabIndex = 9;
            this.lblsecurityporfiles.Text = "Security Profiles";
            // 
            // lblprotocolversion1
            // 
            this.lblprotocolversion1.AutoSize = true;
            this.lblprotocolversion1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblprotocolversion1.Location = new System.Drawing.Point(51, 262);
            this.lblprotocolversion1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblprotocolversion1.Name = "lblprotocolversion1";
            this.lblprotocolversion1.Size = new System.Drawing.Size(142, 22);
            this.lblprotocolversion1.TabIndex = 8;
            this.lblprotocolversion1.Text = "Protocol Version";
            // 
            // lblproductversion1
            // 
            this.lblproductversion1.AutoSize = true;
            this.lblproductversion1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblproductversion1.Location = new System.Drawing.Point(51, 212);
            this.lblproductversion1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblproductversion1.Name = "lblproductversion1";
            this.lblproductversion1.Size = new System.Drawing.Size(138, 22);
            this.lblproductversion1.TabIndex = 7;
            this.lblproductversion1.Text = "Product Version";
            // 
            // lblproductvendor1
            // 
            this.lblproductvendor1.AutoSize = true;
            this.lblproductvendor1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblproductvendor1.Location = new System.Drawing.Point(51, 168);
            this.lblproductvendor1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblproductvendor1.Name = "lblproductvendor1";
            this.lblproductvendor1.Size = new System.Drawing.Size(135, 22);
            this.lblproductvendor1.TabIndex = 6;
            this.lblproductvendor1.Text = "Product Vendor";
            // 
            // lbldashversion1
            // 
            this.lbldashversion1.AutoSize = true;
            this.lbldashversion1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbldashversion1.Location = new System.Drawing.Point(51, 123);
            this.lbldashversion1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbldashversion1.Name = "lbldashversion1";
            this.lbldashversion1.Size = new System.Drawing.Size(126, 22);
            this.lbldashversion1.TabIndex = 4;
            this.lbldashversion1.Text = "DASH Version";
            // 
            // lbldashport1
            // 
            this.lbldashport1.AutoSize = true;
            this.lbldashport1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbldashport1.Location = new System.Drawing.Point(51, 83);
            this.lbldashport1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbldashport1.Name = "lbldashport1";
            this.lbldashport1.Size = new System.Drawing.Size(98, 22);
            this.lbldashport1.TabIndex = 2;
            this.lbldashport1.Text = "DASH Port";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(356, 200);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(128, 128);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // btnhelp
            // 
            this.btnhelp.Location = new System.Drawing.Point(16, 629);
            this.btnhelp.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnhelp.Name = "btnhelp";
            this.btnhelp.Size = new System.Drawing.Size(112, 35);
            this.btnhelp.TabIndex = 0;
            this.btnhelp.Text = "Help";
            this.btnhelp.UseVisualStyleBackColor = true;
            this.btnhelp.Click += new System.EventHandler(this.btnhelp_Click);
            // 
            // btnok
            // 
            this.btnok.Location = new System.Drawing.Point(750, 629);
            this.btnok.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnok.Name = "btnok";
            this.btnok.Size = new System.Drawing.Size(112, 35);
            this.btnok.TabIndex = 1;
            this.btnok.Text = "OK";
            this.btnok.UseVisualStyleBackColor = true;
            this.btnok.Click += new System.EventHandler(this.btnsave_Click);
            // 
            // DiscoverSystem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(235)))), ((int)(((byte)(247)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(882, 672);
            this.Controls.Add(this.btnhelp);
            this.Controls.Add(this.btnok);
            this.Controls.Add(this.grpbxdicovery);
            this.Icon = global::DashUI.Properties.Resources.Discover;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "DiscoverSystem";
            this.ShowInTaskbar = true;
            this.Text = "Discovery";
            this.Title = "Discovery";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DiscoverSystem_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DiscoverSystem_FormClosed);
            this.Load += new System.EventHandler(this.DiscoverSystem_Load);
            this.grpbxdicovery.ResumeLayout(false);
            this.grpbxdicovery.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpbxdicovery;
        private System.Windows.Forms.Button btnhelp;
        private System.Windows.Forms.Button btnok;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lbldashport1;
        private System.Windows.Forms.Label lblprotocolversion2;
        private System.Windows.Forms.Label lblproductversion2;
        private System.Windows.Forms.Label lblproductvendor2;
        private System.Windows.Forms.Label lbldashversion2;
        private System.Windows.Forms.Label lbldashport2;
        private System.Windows.Forms.Label lblsecurityporfiles;
        private System.Windows.Forms.Label lblprotocolversion1;
        private System.Windows.Forms.Label lblproductversion1;
        private System.Windows.Forms.Label lblproductvendor1;
        private System.Windows.Forms.Label lbldashversion1;
        private System.Windows.Forms.Label lbldashcapable;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Label lblsecutiryprofiles2;
        private System.Windows.Forms.Label lblmsgifErrornotdashsys;

    }
}
