namespace ClearTaxpayerData
{
    partial class BuFilesForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.okContinue = new System.Windows.Forms.Button();
            this.Exit = new System.Windows.Forms.Button();
            this.listofBuFiles = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "These TaxWise backup files will be deleted:";
            // 
            // okContinue
            // 
            this.okContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okContinue.Location = new System.Drawing.Point(319, 268);
            this.okContinue.Name = "okContinue";
            this.okContinue.Size = new System.Drawing.Size(101, 23);
            this.okContinue.TabIndex = 0;
            this.okContinue.Text = "Continue";
            this.okContinue.UseVisualStyleBackColor = true;
            // 
            // Exit
            // 
            this.Exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Exit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Exit.Location = new System.Drawing.Point(112, 268);
            this.Exit.Name = "Exit";
            this.Exit.Size = new System.Drawing.Size(75, 23);
            this.Exit.TabIndex = 1;
            this.Exit.Text = "Exit";
            this.Exit.UseVisualStyleBackColor = true;
            // 
            // listofBuFiles
            // 
            this.listofBuFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listofBuFiles.FormattingEnabled = true;
            this.listofBuFiles.HorizontalScrollbar = true;
            this.listofBuFiles.Location = new System.Drawing.Point(15, 32);
            this.listofBuFiles.Name = "listofBuFiles";
            this.listofBuFiles.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listofBuFiles.Size = new System.Drawing.Size(454, 225);
            this.listofBuFiles.TabIndex = 2;
            // 
            // BuFilesForm
            // 
            this.AcceptButton = this.okContinue;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Exit;
            this.ClientSize = new System.Drawing.Size(481, 303);
            this.Controls.Add(this.listofBuFiles);
            this.Controls.Add(this.Exit);
            this.Controls.Add(this.okContinue);
            this.Controls.Add(this.label1);
            this.Name = "BuFilesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Backup Files to be Deleted";
            this.Load += new System.EventHandler(this.BuFilesForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button okContinue;
        private System.Windows.Forms.Button Exit;
        private System.Windows.Forms.ListBox listofBuFiles;
    }
}
