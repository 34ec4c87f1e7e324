using System.Drawing;
using System.Windows.Forms;

namespace SELTARIX.Mobile
{
    partial class ProductosFormTree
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
            this.selectProductUserControl1 = new SELTARIX.Mobile.SelectProductUserControl();
            this.SuspendLayout();
            // 
            // selectProductUserControl1
            // 
            this.selectProductUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectProductUserControl1.Location = new System.Drawing.Point(0, 0);
            this.selectProductUserControl1.Name = "selectProductUserControl1";
            this.selectProductUserControl1.Size = new System.Drawing.Size(238, 215);
            this.selectProductUserControl1.TabIndex = 0;
            this.selectProductUserControl1.ButtonClick += new SELTARIX.Mobile.SelectProductUserControl.ButtonClickEventhandler(this.selectProductUserControl1_ButtonClick);

            // 
            // ProductosFormTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(238, 215);
            this.Controls.Add(this.selectProductUserControl1);
            this.Name = "ProductosFormTree";
            this.Text = "SELTARIX Mobile";
            this.Load += new System.EventHandler(this.ProductosForm_Load);
            this.Activated += new System.EventHandler(this.ProductosForm_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ProductosForm_Closing);

            this.ResumeLayout(false);

        }

        #endregion

        private SelectProductUserControl selectProductUserControl1;
    }
}
