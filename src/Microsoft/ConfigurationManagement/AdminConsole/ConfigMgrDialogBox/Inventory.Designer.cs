namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    partial class Inventory
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btnOK;

        private System.Windows.Forms.Button btnhelp;

        private System.Windows.Forms.GroupBox gbInventory;

        private System.Windows.Forms.Label lblStatus;

        private System.Windows.Forms.Label lblError;

        private System.Windows.Forms.PictureBox busyImage;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Inventory));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnhelp = new System.Windows.Forms.Button();
            this.gbInventory = new System.Windows.Forms.GroupBox();
            this.busyImage = new System.Windows.Forms.PictureBox();
            this.lblError = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.gbInventory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.busyImage)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(609, 258);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(111, 35);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnhelp
            // 
            this.btnhelp.FlatAppearance.BorderSize = 0;
            this.btnhelp.Location = new System.Drawing.Point(18, 258);
            this.btnhelp.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnhelp.Name = "btnhelp";
            this.btnhelp.Size = new System.Drawing.Size(112, 35);
            this.btnhelp.TabIndex = 4;
            this.btnhelp.Text = "Help";
            this.btnhelp.UseVisualStyleBackColor = true;
            this.btnhelp.Click += new System.EventHandler(this.btnhelp_Click);
            // 
            // gbInventory
            // 
            this.gbInventory.Controls.Add(this.busyImage);
            this.gbInventory.Controls.Add(this.lblError);
            this.gbInventory.Controls.Add(this.lblStatus);
            this.gbInventory.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.gbInventory.Location = new System.Drawing.Point(18, 18);
            this.gbInventory.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gbInventory.Name = "gbInventory";
            this.gbInventory.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gbInventory.Size = new System.Drawing.Size(702, 231);
            this.gbInventory.TabIndex = 32;
            this.gbInventory.TabStop = false;
            this.gbInventory.Text = "Inventory On Device";
            // 
            // busyImage
            // 
            this.busyImage.Image = ((System.Drawing.Image)(resources.GetObject("busyImage.Image")));
            this.busyImage.Location = new System.Drawing.Point(283, 23);
            this.busyImage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.busyImage.Name = "busyImage";
            this.busyImage.Size = new System.Drawing.Size(128, 128);
            this.busyImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.busyImage.TabIndex = 35;
            this.busyImage.TabStop = false;
            // 
            // lblError
            // 
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(2, 160);
            this.lblError.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(693, 66);
            this.lblError.TabIndex = 34;
            this.lblError.Text = "Inventory failed.";
            this.lblError.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lblStatus.Location = new System.Drawing.Point(10, 92);
            this.lblStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(682, 68);
            this.lblStatus.TabIndex = 32;
            this.lblStatus.Text = "Inventory is initiated on SystemName. After completion, details will be availabl" +
    "e in the Resource Explorer.\r\n";
            // 
            // Inventory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(235)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(738, 303);
            this.Controls.Add(this.gbInventory);
            this.Controls.Add(this.btnhelp);
            this.Controls.Add(this.btnOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "Inventory";
            this.ShowInTaskbar = true;
            this.Text = "Inventory";
            this.Title = "Inventory";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Inventory_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Inventory_FormClosed);
            this.Load += new System.EventHandler(this.Inventory_Load);
            this.gbInventory.ResumeLayout(false);
            this.gbInventory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.busyImage)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
