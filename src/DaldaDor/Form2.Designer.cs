namespace DaldaDor
{
    partial class Form2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.Windows.Forms.PictureBox splashresmi;

        private void InitializeComponent()
        {
            this.splashresmi = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.splashresmi)).BeginInit();
            this.SuspendLayout();
            // 
            // splashresmi
            // 
            this.splashresmi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splashresmi.Image = global::DaldaDor.Properties.Resources.SolmevoSplash;
            this.splashresmi.Location = new System.Drawing.Point(0, 0);
            this.splashresmi.Name = "splashresmi";
            this.splashresmi.Size = new System.Drawing.Size(500, 300);
            this.splashresmi.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.splashresmi.TabIndex = 0;
            this.splashresmi.TabStop = false;
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(29, 29, 29);
            this.ClientSize = new System.Drawing.Size(500, 300);
            this.Controls.Add(this.splashresmi);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form2";
            ((System.ComponentModel.ISupportInitialize)(this.splashresmi)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
