namespace YdWordAddIn
{
    partial class YdToast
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
            System.Windows.Forms.TableLayoutPanel MainLayout;
            System.Windows.Forms.TableLayoutPanel ContentLayout;
            this.YdToastMessage = new System.Windows.Forms.Label();
            MainLayout = new System.Windows.Forms.TableLayoutPanel();
            ContentLayout = new System.Windows.Forms.TableLayoutPanel();
            MainLayout.SuspendLayout();
            ContentLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainLayout
            // 
            MainLayout.ColumnCount = 1;
            MainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            MainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            MainLayout.Controls.Add(ContentLayout, 0, 1);
            MainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            MainLayout.Location = new System.Drawing.Point(0, 0);
            MainLayout.Margin = new System.Windows.Forms.Padding(0);
            MainLayout.Name = "MainLayout";
            MainLayout.RowCount = 3;
            MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            MainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            MainLayout.Size = new System.Drawing.Size(284, 46);
            MainLayout.TabIndex = 0;
            // 
            // ContentLayout
            // 
            ContentLayout.ColumnCount = 3;
            ContentLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            ContentLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            ContentLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            ContentLayout.Controls.Add(this.YdToastMessage, 1, 0);
            ContentLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            ContentLayout.Location = new System.Drawing.Point(0, 16);
            ContentLayout.Margin = new System.Windows.Forms.Padding(0);
            ContentLayout.Name = "ContentLayout";
            ContentLayout.RowCount = 1;
            ContentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            ContentLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ContentLayout.Size = new System.Drawing.Size(284, 14);
            ContentLayout.TabIndex = 0;
            // 
            // YdToastMessage
            // 
            this.YdToastMessage.AutoSize = true;
            this.YdToastMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.YdToastMessage.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.YdToastMessage.ForeColor = System.Drawing.Color.White;
            this.YdToastMessage.Location = new System.Drawing.Point(16, 0);
            this.YdToastMessage.Margin = new System.Windows.Forms.Padding(0);
            this.YdToastMessage.Name = "YdToastMessage";
            this.YdToastMessage.Size = new System.Drawing.Size(252, 14);
            this.YdToastMessage.TabIndex = 0;
            this.YdToastMessage.Text = "Toast消息";
            this.YdToastMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // YdToast
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(61)))), ((int)(((byte)(61)))));
            this.ClientSize = new System.Drawing.Size(284, 46);
            this.Controls.Add(MainLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "YdToast";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "YdToast";
            MainLayout.ResumeLayout(false);
            ContentLayout.ResumeLayout(false);
            ContentLayout.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label YdToastMessage;
    }
}
