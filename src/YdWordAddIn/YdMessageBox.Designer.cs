namespace YdWordAddIn
{
    partial class YdMessageBox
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

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.MessageLabel = new System.Windows.Forms.Label();
            this.ExportButton = new System.Windows.Forms.Button();
            this.BackButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // MessageLabel
            // 
            this.MessageLabel.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.MessageLabel.Location = new System.Drawing.Point(20, 20);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new System.Drawing.Size(320, 48);
            this.MessageLabel.TabIndex = 0;
            this.MessageLabel.Text = "译文已支付，关闭翻译窗口前是否导出译文？";
            // 
            // ExportButton
            // 
            this.ExportButton.BackgroundImage = global::YdWordAddIn.Properties.Resources.MbBtn;
            this.ExportButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ExportButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ExportButton.FlatAppearance.BorderSize = 0;
            this.ExportButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ExportButton.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.ExportButton.Location = new System.Drawing.Point(120, 84);
            this.ExportButton.Name = "ExportButton";
            this.ExportButton.Size = new System.Drawing.Size(100, 32);
            this.ExportButton.TabIndex = 1;
            this.ExportButton.Text = "导出文档";
            this.ExportButton.UseVisualStyleBackColor = true;
            this.ExportButton.MouseEnter += new System.EventHandler(this.MbButton_MouseEnter);
            this.ExportButton.MouseLeave += new System.EventHandler(this.MbButton_MouseLeave);
            // 
            // BackButton
            // 
            this.BackButton.BackgroundImage = global::YdWordAddIn.Properties.Resources.MbBtn;
            this.BackButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BackButton.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.BackButton.FlatAppearance.BorderSize = 0;
            this.BackButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BackButton.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.BackButton.Location = new System.Drawing.Point(236, 84);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(100, 32);
            this.BackButton.TabIndex = 2;
            this.BackButton.Text = "返回";
            this.BackButton.UseVisualStyleBackColor = true;
            this.BackButton.MouseEnter += new System.EventHandler(this.MbButton_MouseEnter);
            this.BackButton.MouseLeave += new System.EventHandler(this.MbButton_MouseLeave);
            // 
            // YdMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(360, 136);
            this.Controls.Add(this.MessageLabel);
            this.Controls.Add(this.ExportButton);
            this.Controls.Add(this.BackButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "YdMessageBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "云帆翻译";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label MessageLabel;
        private System.Windows.Forms.Button ExportButton;
        private System.Windows.Forms.Button BackButton;
    }
}
