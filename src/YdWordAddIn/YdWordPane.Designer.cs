namespace YdWordAddIn
{
    partial class YdWordPane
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

        #region Component Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.TableLayoutPanel TopLayout;
            this.RetranslateButton = new System.Windows.Forms.Button();
            this.ExportDocButton = new System.Windows.Forms.Button();
            this.TranslateMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.TranslateResultWnd = new System.Windows.Forms.WebBrowser();
            this.Separator = new System.Windows.Forms.Button();
            TopLayout = new System.Windows.Forms.TableLayoutPanel();
            TopLayout.SuspendLayout();
            this.TranslateMainLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // TopLayout
            // 
            TopLayout.ColumnCount = 5;
            TopLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            TopLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 98F));
            TopLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            TopLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 98F));
            TopLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            TopLayout.Controls.Add(this.RetranslateButton, 1, 0);
            TopLayout.Controls.Add(this.ExportDocButton, 3, 0);
            TopLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            TopLayout.Location = new System.Drawing.Point(3, 3);
            TopLayout.Name = "TopLayout";
            TopLayout.RowCount = 1;
            TopLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            TopLayout.Size = new System.Drawing.Size(397, 42);
            TopLayout.TabIndex = 4;
            // 
            // RetranslateButton
            // 
            this.RetranslateButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RetranslateButton.FlatAppearance.BorderSize = 0;
            this.RetranslateButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RetranslateButton.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.RetranslateButton.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.RetranslateButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RetranslateButton.Location = new System.Drawing.Point(10, 0);
            this.RetranslateButton.Margin = new System.Windows.Forms.Padding(0);
            this.RetranslateButton.Name = "RetranslateButton";
            this.RetranslateButton.Size = new System.Drawing.Size(98, 42);
            this.RetranslateButton.TabIndex = 0;
            this.RetranslateButton.Text = "重新翻译";
            this.RetranslateButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.RetranslateButton.UseVisualStyleBackColor = true;
            this.RetranslateButton.Click += new System.EventHandler(this.RetranslateButton_Click);
            // 
            // ExportDocButton
            // 
            this.ExportDocButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ExportDocButton.FlatAppearance.BorderSize = 0;
            this.ExportDocButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ExportDocButton.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.ExportDocButton.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ExportDocButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ExportDocButton.Location = new System.Drawing.Point(138, 0);
            this.ExportDocButton.Margin = new System.Windows.Forms.Padding(0);
            this.ExportDocButton.Name = "ExportDocButton";
            this.ExportDocButton.Size = new System.Drawing.Size(98, 42);
            this.ExportDocButton.TabIndex = 1;
            this.ExportDocButton.Text = "导出文档";
            this.ExportDocButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ExportDocButton.UseVisualStyleBackColor = true;
            this.ExportDocButton.Click += new System.EventHandler(this.ExportDocButton_Click);
            // 
            // TranslateMainLayout
            // 
            this.TranslateMainLayout.ColumnCount = 1;
            this.TranslateMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TranslateMainLayout.Controls.Add(this.TranslateResultWnd, 0, 2);
            this.TranslateMainLayout.Controls.Add(this.Separator, 0, 1);
            this.TranslateMainLayout.Controls.Add(TopLayout, 0, 0);
            this.TranslateMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TranslateMainLayout.Location = new System.Drawing.Point(0, 0);
            this.TranslateMainLayout.Name = "TranslateMainLayout";
            this.TranslateMainLayout.RowCount = 3;
            this.TranslateMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.TranslateMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.TranslateMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TranslateMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TranslateMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TranslateMainLayout.Size = new System.Drawing.Size(403, 573);
            this.TranslateMainLayout.TabIndex = 0;
            // 
            // TranslateResultWnd
            // 
            this.TranslateResultWnd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TranslateResultWnd.Location = new System.Drawing.Point(3, 52);
            this.TranslateResultWnd.MinimumSize = new System.Drawing.Size(20, 20);
            this.TranslateResultWnd.Name = "TranslateResultWnd";
            this.TranslateResultWnd.Size = new System.Drawing.Size(397, 518);
            this.TranslateResultWnd.TabIndex = 1;
            this.TranslateResultWnd.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.TranslateResultWnd_DocumentCompleted);
            // 
            // Separator
            // 
            this.Separator.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.Separator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Separator.FlatAppearance.BorderSize = 0;
            this.Separator.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Separator.Location = new System.Drawing.Point(12, 51);
            this.Separator.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.Separator.Name = "Separator";
            this.Separator.Size = new System.Drawing.Size(388, 1);
            this.Separator.TabIndex = 2;
            this.Separator.UseVisualStyleBackColor = false;
            // 
            // YdWordPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.TranslateMainLayout);
            this.Name = "YdWordPane";
            this.Size = new System.Drawing.Size(403, 573);
            TopLayout.ResumeLayout(false);
            this.TranslateMainLayout.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel TranslateMainLayout;
        private System.Windows.Forms.WebBrowser TranslateResultWnd;
        private System.Windows.Forms.Button Separator;
        private System.Windows.Forms.Button RetranslateButton;
        private System.Windows.Forms.Button ExportDocButton;
    }
}
