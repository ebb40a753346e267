namespace YdWordAddIn
{
    partial class YdPay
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
            System.Windows.Forms.Label DocNameCaption;
            System.Windows.Forms.Label PriceCaption;
            this.PromptLabel = new System.Windows.Forms.Label();
            this.QRImage = new System.Windows.Forms.PictureBox();
            this.DocNameLabel = new System.Windows.Forms.Label();
            this.PriceLabel = new System.Windows.Forms.Label();
            this.PayCloseButton = new System.Windows.Forms.Button();
            DocNameCaption = new System.Windows.Forms.Label();
            PriceCaption = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.QRImage)).BeginInit();
            this.SuspendLayout();
            // 
            // PromptLabel
            // 
            this.PromptLabel.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.PromptLabel.Location = new System.Drawing.Point(24, 36);
            this.PromptLabel.Name = "PromptLabel";
            this.PromptLabel.Size = new System.Drawing.Size(312, 44);
            this.PromptLabel.TabIndex = 0;
            this.PromptLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // QRImage
            // 
            this.QRImage.Location = new System.Drawing.Point(80, 88);
            this.QRImage.Name = "QRImage";
            this.QRImage.Size = new System.Drawing.Size(200, 200);
            this.QRImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.QRImage.TabIndex = 1;
            this.QRImage.TabStop = false;
            // 
            // DocNameCaption
            // 
            DocNameCaption.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            DocNameCaption.Location = new System.Drawing.Point(24, 300);
            DocNameCaption.Name = "DocNameCaption";
            DocNameCaption.Size = new System.Drawing.Size(72, 24);
            DocNameCaption.TabIndex = 2;
            DocNameCaption.Text = "文档：";
            // 
            // DocNameLabel
            // 
            this.DocNameLabel.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.DocNameLabel.Location = new System.Drawing.Point(96, 300);
            this.DocNameLabel.Name = "DocNameLabel";
            this.DocNameLabel.Size = new System.Drawing.Size(240, 24);
            this.DocNameLabel.TabIndex = 3;
            // 
            // PriceCaption
            // 
            PriceCaption.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            PriceCaption.Location = new System.Drawing.Point(24, 328);
            PriceCaption.Name = "PriceCaption";
            PriceCaption.Size = new System.Drawing.Size(72, 24);
            PriceCaption.TabIndex = 4;
            PriceCaption.Text = "价格：";
            // 
            // PriceLabel
            // 
            this.PriceLabel.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.PriceLabel.ForeColor = System.Drawing.Color.OrangeRed;
            this.PriceLabel.Location = new System.Drawing.Point(96, 328);
            this.PriceLabel.Name = "PriceLabel";
            this.PriceLabel.Size = new System.Drawing.Size(240, 24);
            this.PriceLabel.TabIndex = 5;
            // 
            // PayCloseButton
            // 
            this.PayCloseButton.FlatAppearance.BorderSize = 0;
            this.PayCloseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PayCloseButton.Image = global::YdWordAddIn.Properties.Resources.Close;
            this.PayCloseButton.Location = new System.Drawing.Point(324, 4);
            this.PayCloseButton.Name = "PayCloseButton";
            this.PayCloseButton.Size = new System.Drawing.Size(32, 32);
            this.PayCloseButton.TabIndex = 6;
            this.PayCloseButton.UseVisualStyleBackColor = true;
            this.PayCloseButton.Click += new System.EventHandler(this.PayCloseButton_Click);
            // 
            // YdPay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(360, 368);
            this.Controls.Add(this.PromptLabel);
            this.Controls.Add(this.QRImage);
            this.Controls.Add(DocNameCaption);
            this.Controls.Add(this.DocNameLabel);
            this.Controls.Add(PriceCaption);
            this.Controls.Add(this.PriceLabel);
            this.Controls.Add(this.PayCloseButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "YdPay";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "YdPay";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.QRImage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label PromptLabel;
        private System.Windows.Forms.PictureBox QRImage;
        private System.Windows.Forms.Label DocNameLabel;
        private System.Windows.Forms.Label PriceLabel;
        private System.Windows.Forms.Button PayCloseButton;
    }
}
