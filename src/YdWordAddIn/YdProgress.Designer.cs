namespace YdWordAddIn
{
    partial class YdProgress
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
            this.InfoLabel = new System.Windows.Forms.Label();
            this.ProgressBar = new System.Windows.Forms.ProgressBar();
            this.ProgressCancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // InfoLabel
            // 
            this.InfoLabel.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.InfoLabel.Location = new System.Drawing.Point(20, 16);
            this.InfoLabel.Name = "InfoLabel";
            this.InfoLabel.Size = new System.Drawing.Size(300, 24);
            this.InfoLabel.TabIndex = 0;
            this.InfoLabel.Text = "正在上传文档...";
            // 
            // ProgressBar
            // 
            this.ProgressBar.Location = new System.Drawing.Point(20, 52);
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new System.Drawing.Size(300, 12);
            this.ProgressBar.TabIndex = 1;
            // 
            // ProgressCancelButton
            // 
            this.ProgressCancelButton.FlatAppearance.BorderSize = 0;
            this.ProgressCancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ProgressCancelButton.Image = global::YdWordAddIn.Properties.Resources.ProgressCancel;
            this.ProgressCancelButton.Location = new System.Drawing.Point(332, 42);
            this.ProgressCancelButton.Name = "ProgressCancelButton";
            this.ProgressCancelButton.Size = new System.Drawing.Size(32, 32);
            this.ProgressCancelButton.TabIndex = 2;
            this.ProgressCancelButton.UseVisualStyleBackColor = true;
            this.ProgressCancelButton.Click += new System.EventHandler(this.ProgressCancelButton_Click);
            this.ProgressCancelButton.MouseEnter += new System.EventHandler(this.ProgressCancelButton_MouseEnter);
            this.ProgressCancelButton.MouseLeave += new System.EventHandler(this.ProgressCancelButton_MouseLeave);
            // 
            // YdProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(384, 96);
            this.Controls.Add(this.InfoLabel);
            this.Controls.Add(this.ProgressBar);
            this.Controls.Add(this.ProgressCancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "YdProgress";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "YdProgress";
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label InfoLabel;
        private System.Windows.Forms.ProgressBar ProgressBar;
        private System.Windows.Forms.Button ProgressCancelButton;
    }
}
