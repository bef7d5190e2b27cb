namespace ClearTaxpayerData
{
    partial class Returns2BeDeleted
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
            this.listofReturns4Del = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(317, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "These are the non IRS accepted, non Training User returns in the";
            // 
            // okContinue
            // 
            this.okContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okContinue.Location = new System.Drawing.Point(319, 268);
            this.okContinue.Name = "okContinue";
            this.okContinue.Size = new System.Drawing.Size(101, 23);
            this.okContinue.TabIndex = 0;
            this.okContinue.Text = "Continue";
            this.okContinue.UseVisualStyleBackColor = true;
            this.okContinue.Click += new System.EventHandler(this.OnClickOK);
            // 
            // Exit
            // 
            this.Exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Exit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Exit.Location = new System.Drawing.Point(112, 267);
            this.Exit.Name = "Exit";
            this.Exit.Size = new System.Drawing.Size(75, 23);
            this.Exit.TabIndex = 1;
            this.Exit.Text = "Exit";
            this.Exit.UseVisualStyleBackColor = true;
            this.Exit.Click += new System.EventHandler(this.OnClickExit);
            // 
            // listofReturns4Del
            // 
            this.listofReturns4Del.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listofReturns4Del.ColumnWidth = 220;
            this.listofReturns4Del.FormattingEnabled = true;
            this.listofReturns4Del.Location = new System.Drawing.Point(15, 52);
            this.listofReturns4Del.MultiColumn = true;
            this.listofReturns4Del.Name = "listofReturns4Del";
            this.listofReturns4Del.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listofReturns4Del.Size = new System.Drawing.Size(454, 199);
            this.listofReturns4Del.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(330, 26);
            this.label2.TabIndex = 5;
            this.label2.Text = "installation. Are you sure you do not want to backup any returns to a \r\nflash drive (off this computer) to avoid deletion?";
            // 
            // Returns2BeDeleted
            // 
            this.AcceptButton = this.okContinue;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.Exit;
            this.ClientSize = new System.Drawing.Size(481, 303);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.listofReturns4Del);
            this.Controls.Add(this.Exit);
            this.Controls.Add(this.okContinue);
            this.Controls.Add(this.label1);
            this.Name = "Returns2BeDeleted";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Returns to be Deleted";
            this.Load += new System.EventHandler(this.Returns2BeDeleted_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button okContinue;
        private System.Windows.Forms.Button Exit;
        private System.Windows.Forms.ListBox listofReturns4Del;
        private System.Windows.Forms.Label label2;
    }
}
