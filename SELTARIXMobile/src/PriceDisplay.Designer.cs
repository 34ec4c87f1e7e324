namespace SELTARIX.Mobile
{
    partial class PriceDisplay
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.digit10000 = new System.Windows.Forms.PictureBox();
            this.digit01000 = new System.Windows.Forms.PictureBox();
            this.digit00100 = new System.Windows.Forms.PictureBox();
            this.digit00010 = new System.Windows.Forms.PictureBox();
            this.digit00001 = new System.Windows.Forms.PictureBox();
            this.digitdecimal10 = new System.Windows.Forms.PictureBox();
            this.digitDecimal01 = new System.Windows.Forms.PictureBox();
            this.digitSS = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 15);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // digit10000
            // 
            this.digit10000.BackColor = System.Drawing.Color.White;
            this.digit10000.Location = new System.Drawing.Point(23, 10);
            this.digit10000.Name = "digit10000";
            this.digit10000.Size = new System.Drawing.Size(37, 40);
            this.digit10000.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // digit01000
            // 
            this.digit01000.BackColor = System.Drawing.Color.White;
            this.digit01000.Location = new System.Drawing.Point(47, 10);
            this.digit01000.Name = "digit01000";
            this.digit01000.Size = new System.Drawing.Size(37, 40);
            this.digit01000.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // digit00100
            // 
            this.digit00100.BackColor = System.Drawing.Color.White;
            this.digit00100.Location = new System.Drawing.Point(66, 10);
            this.digit00100.Name = "digit00100";
            this.digit00100.Size = new System.Drawing.Size(37, 40);
            this.digit00100.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // digit00010
            // 
            this.digit00010.BackColor = System.Drawing.Color.White;
            this.digit00010.Location = new System.Drawing.Point(92, 10);
            this.digit00010.Name = "digit00010";
            this.digit00010.Size = new System.Drawing.Size(37, 40);
            this.digit00010.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // digit00001
            // 
            this.digit00001.BackColor = System.Drawing.Color.White;
            this.digit00001.Location = new System.Drawing.Point(129, 10);
            this.digit00001.Name = "digit00001";
            this.digit00001.Size = new System.Drawing.Size(37, 40);
            this.digit00001.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // digitdecimal10
            // 
            this.digitdecimal10.BackColor = System.Drawing.Color.White;
            this.digitdecimal10.Location = new System.Drawing.Point(164, 10);
            this.digitdecimal10.Name = "digitdecimal10";
            this.digitdecimal10.Size = new System.Drawing.Size(21, 24);
            this.digitdecimal10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // digitDecimal01
            // 
            this.digitDecimal01.BackColor = System.Drawing.Color.White;
            this.digitDecimal01.Location = new System.Drawing.Point(184, 10);
            this.digitDecimal01.Name = "digitDecimal01";
            this.digitDecimal01.Size = new System.Drawing.Size(21, 24);
            this.digitDecimal01.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // digitSS
            // 
            this.digitSS.BackColor = System.Drawing.Color.White;
            this.digitSS.Location = new System.Drawing.Point(11, 17);
            this.digitSS.Name = "digitSS";
            this.digitSS.Size = new System.Drawing.Size(17, 24);
            this.digitSS.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // PriceDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.digitSS);
            this.Controls.Add(this.digitDecimal01);
            this.Controls.Add(this.digitdecimal10);
            this.Controls.Add(this.digit00001);
            this.Controls.Add(this.digit00010);
            this.Controls.Add(this.digit00100);
            this.Controls.Add(this.digit01000);
            this.Controls.Add(this.digit10000);
            this.Controls.Add(this.pictureBox1);
            this.Name = "PriceDisplay";
            this.Size = new System.Drawing.Size(210, 60);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox digit10000;
        private System.Windows.Forms.PictureBox digit01000;
        private System.Windows.Forms.PictureBox digit00100;
        private System.Windows.Forms.PictureBox digit00010;
        private System.Windows.Forms.PictureBox digit00001;
        private System.Windows.Forms.PictureBox digitdecimal10;
        private System.Windows.Forms.PictureBox digitDecimal01;
        private System.Windows.Forms.PictureBox digitSS;
    }
}
