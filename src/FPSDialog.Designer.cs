namespace _1ncoder
{
    partial class FPSDialog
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
            this.labelFrom = new System.Windows.Forms.Label();
            this.numericUpDownFrom = new System.Windows.Forms.NumericUpDown();
            this.labelTo = new System.Windows.Forms.Label();
            this.numericUpDownTo = new System.Windows.Forms.NumericUpDown();
            this.labelDir = new System.Windows.Forms.Label();
            this.textBoxDir = new System.Windows.Forms.TextBox();
            this.labelFps = new System.Windows.Forms.Label();
            this.textBoxFps = new System.Windows.Forms.TextBox();
            this.labelWidth = new System.Windows.Forms.Label();
            this.textBoxWidth = new System.Windows.Forms.TextBox();
            this.labelAudio = new System.Windows.Forms.Label();
            this.textBoxAudio = new System.Windows.Forms.TextBox();
            this.checkBoxFlip = new System.Windows.Forms.CheckBox();
            this.checkBoxAlpha = new System.Windows.Forms.CheckBox();
            this.checkBoxPremultipliedAlpha = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTo)).BeginInit();
            this.SuspendLayout();
            // 
            // labelFrom
            // 
            this.labelFrom.AutoSize = true;
            this.labelFrom.Location = new System.Drawing.Point(12, 15);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.Size = new System.Drawing.Size(72, 13);
            this.labelFrom.TabIndex = 0;
            this.labelFrom.Text = "First frame:";
            // 
            // numericUpDownFrom
            // 
            this.numericUpDownFrom.Location = new System.Drawing.Point(100, 12);
            this.numericUpDownFrom.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownFrom.Name = "numericUpDownFrom";
            this.numericUpDownFrom.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownFrom.TabIndex = 1;
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.Location = new System.Drawing.Point(12, 43);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(66, 13);
            this.labelTo.TabIndex = 2;
            this.labelTo.Text = "Last frame:";
            // 
            // numericUpDownTo
            // 
            this.numericUpDownTo.Location = new System.Drawing.Point(100, 40);
            this.numericUpDownTo.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownTo.Name = "numericUpDownTo";
            this.numericUpDownTo.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownTo.TabIndex = 3;
            // 
            // labelDir
            // 
            this.labelDir.AutoSize = true;
            this.labelDir.Location = new System.Drawing.Point(12, 71);
            this.labelDir.Name = "labelDir";
            this.labelDir.Size = new System.Drawing.Size(42, 13);
            this.labelDir.TabIndex = 4;
            this.labelDir.Text = "Folder:";
            // 
            // textBoxDir
            // 
            this.textBoxDir.Location = new System.Drawing.Point(100, 68);
            this.textBoxDir.Name = "textBoxDir";
            this.textBoxDir.Size = new System.Drawing.Size(272, 20);
            this.textBoxDir.TabIndex = 5;
            // 
            // labelFps
            // 
            this.labelFps.AutoSize = true;
            this.labelFps.Location = new System.Drawing.Point(12, 99);
            this.labelFps.Name = "labelFps";
            this.labelFps.Size = new System.Drawing.Size(66, 13);
            this.labelFps.TabIndex = 6;
            this.labelFps.Text = "Frame rate:";
            // 
            // textBoxFps
            // 
            this.textBoxFps.Location = new System.Drawing.Point(100, 96);
            this.textBoxFps.Name = "textBoxFps";
            this.textBoxFps.Size = new System.Drawing.Size(272, 20);
            this.textBoxFps.TabIndex = 7;
            this.textBoxFps.Text = "24";
            // 
            // labelWidth
            // 
            this.labelWidth.AutoSize = true;
            this.labelWidth.Location = new System.Drawing.Point(12, 127);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.Size = new System.Drawing.Size(36, 13);
            this.labelWidth.TabIndex = 8;
            this.labelWidth.Text = "Width:";
            // 
            // textBoxWidth
            // 
            this.textBoxWidth.Location = new System.Drawing.Point(100, 124);
            this.textBoxWidth.Name = "textBoxWidth";
            this.textBoxWidth.Size = new System.Drawing.Size(272, 20);
            this.textBoxWidth.TabIndex = 9;
            this.textBoxWidth.Text = "1920";
            // 
            // labelAudio
            // 
            this.labelAudio.AutoSize = true;
            this.labelAudio.Location = new System.Drawing.Point(12, 155);
            this.labelAudio.Name = "labelAudio";
            this.labelAudio.Size = new System.Drawing.Size(60, 13);
            this.labelAudio.TabIndex = 10;
            this.labelAudio.Text = "WAV audio:";
            // 
            // textBoxAudio
            // 
            this.textBoxAudio.Location = new System.Drawing.Point(100, 152);
            this.textBoxAudio.Name = "textBoxAudio";
            this.textBoxAudio.Size = new System.Drawing.Size(272, 20);
            this.textBoxAudio.TabIndex = 11;
            // 
            // checkBoxFlip
            // 
            this.checkBoxFlip.AutoSize = true;
            this.checkBoxFlip.Location = new System.Drawing.Point(100, 180);
            this.checkBoxFlip.Name = "checkBoxFlip";
            this.checkBoxFlip.Size = new System.Drawing.Size(114, 17);
            this.checkBoxFlip.TabIndex = 12;
            this.checkBoxFlip.Text = "Flip vertically";
            this.checkBoxFlip.UseVisualStyleBackColor = true;
            // 
            // checkBoxAlpha
            // 
            this.checkBoxAlpha.AutoSize = true;
            this.checkBoxAlpha.Location = new System.Drawing.Point(100, 203);
            this.checkBoxAlpha.Name = "checkBoxAlpha";
            this.checkBoxAlpha.Size = new System.Drawing.Size(102, 17);
            this.checkBoxAlpha.TabIndex = 13;
            this.checkBoxAlpha.Text = "Alpha channel";
            this.checkBoxAlpha.UseVisualStyleBackColor = true;
            // 
            // checkBoxPremultipliedAlpha
            // 
            this.checkBoxPremultipliedAlpha.AutoSize = true;
            this.checkBoxPremultipliedAlpha.Location = new System.Drawing.Point(100, 226);
            this.checkBoxPremultipliedAlpha.Name = "checkBoxPremultipliedAlpha";
            this.checkBoxPremultipliedAlpha.Size = new System.Drawing.Size(138, 17);
            this.checkBoxPremultipliedAlpha.TabIndex = 14;
            this.checkBoxPremultipliedAlpha.Text = "Premultiplied alpha";
            this.checkBoxPremultipliedAlpha.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(297, 255);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 15;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // FPSDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 290);
            this.Controls.Add(this.labelFrom);
            this.Controls.Add(this.numericUpDownFrom);
            this.Controls.Add(this.labelTo);
            this.Controls.Add(this.numericUpDownTo);
            this.Controls.Add(this.labelDir);
            this.Controls.Add(this.textBoxDir);
            this.Controls.Add(this.labelFps);
            this.Controls.Add(this.textBoxFps);
            this.Controls.Add(this.labelWidth);
            this.Controls.Add(this.textBoxWidth);
            this.Controls.Add(this.labelAudio);
            this.Controls.Add(this.textBoxAudio);
            this.Controls.Add(this.checkBoxFlip);
            this.Controls.Add(this.checkBoxAlpha);
            this.Controls.Add(this.checkBoxPremultipliedAlpha);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FPSDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Image sequence";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelFrom;
        private System.Windows.Forms.NumericUpDown numericUpDownFrom;
        private System.Windows.Forms.Label labelTo;
        private System.Windows.Forms.NumericUpDown numericUpDownTo;
        private System.Windows.Forms.Label labelDir;
        private System.Windows.Forms.TextBox textBoxDir;
        private System.Windows.Forms.Label labelFps;
        private System.Windows.Forms.TextBox textBoxFps;
        private System.Windows.Forms.Label labelWidth;
        private System.Windows.Forms.TextBox textBoxWidth;
        private System.Windows.Forms.Label labelAudio;
        private System.Windows.Forms.TextBox textBoxAudio;
        private System.Windows.Forms.CheckBox checkBoxFlip;
        public System.Windows.Forms.CheckBox checkBoxAlpha;
        public System.Windows.Forms.CheckBox checkBoxPremultipliedAlpha;
        private System.Windows.Forms.Button buttonOK;
    }
}
