namespace DaldaDor
{
    partial class Form1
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
        private System.Windows.Forms.PictureBox üstlogo;
        private System.Windows.Forms.Panel altkaplama;
        private System.Windows.Forms.Panel logoaltçizgi;
        private System.Windows.Forms.PictureBox oyunfotosu;
        private System.Windows.Forms.Label Başlık;
        private System.Windows.Forms.Panel başlıkaltçizgisi;
        private System.Windows.Forms.Button dosyaseç;
        private System.Windows.Forms.TextBox dosyakonumu;
        private System.Windows.Forms.PictureBox kapatmabutonresmi;
        private System.Windows.Forms.PictureBox altaalmabutonresmi;
        private System.Windows.Forms.PictureBox discordlogo;
        private System.Windows.Forms.Label Discordbilgiyazı;
        private System.Windows.Forms.PictureBox solüstlogo;
        private System.Windows.Forms.Label oyunaçıklaması;
        private System.Windows.Forms.Button steamButton;
        private System.Windows.Forms.Button gamepassButton;
        private System.Windows.Forms.Button epicButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox youtubelogo;
        private System.Windows.Forms.PictureBox sitelogo;
        private System.Windows.Forms.PictureBox sponsorPictureBox;
        private System.Windows.Forms.ProgressBar progressBar1;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.üstlogo = new System.Windows.Forms.PictureBox();
            this.altkaplama = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.youtubelogo = new System.Windows.Forms.PictureBox();
            this.sitelogo = new System.Windows.Forms.PictureBox();
            this.oyunfotosu = new System.Windows.Forms.PictureBox();
            this.gamepassButton = new System.Windows.Forms.Button();
            this.epicButton = new System.Windows.Forms.Button();
            this.steamButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.Discordbilgiyazı = new System.Windows.Forms.Label();
            this.discordlogo = new System.Windows.Forms.PictureBox();
            this.dosyakonumu = new System.Windows.Forms.TextBox();
            this.dosyaseç = new System.Windows.Forms.Button();
            this.oyunaçıklaması = new System.Windows.Forms.Label();
            this.başlıkaltçizgisi = new System.Windows.Forms.Panel();
            this.Başlık = new System.Windows.Forms.Label();
            this.logoaltçizgi = new System.Windows.Forms.Panel();
            this.kapatmabutonresmi = new System.Windows.Forms.PictureBox();
            this.altaalmabutonresmi = new System.Windows.Forms.PictureBox();
            this.solüstlogo = new System.Windows.Forms.PictureBox();
            this.sponsorPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.üstlogo)).BeginInit();
            this.altkaplama.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.youtubelogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sitelogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oyunfotosu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.discordlogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kapatmabutonresmi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.altaalmabutonresmi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.solüstlogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sponsorPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // üstlogo
            // 
            this.üstlogo.BackColor = System.Drawing.Color.Transparent;
            this.üstlogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.üstlogo.Image = ((System.Drawing.Image)(resources.GetObject("üstlogo.Image")));
            this.üstlogo.Location = new System.Drawing.Point(363, -54);
            this.üstlogo.Name = "üstlogo";
            this.üstlogo.Size = new System.Drawing.Size(341, 136);
            this.üstlogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.üstlogo.TabIndex = 1;
            this.üstlogo.TabStop = false;
            // 
            // altkaplama
            // 
            this.altkaplama.BackColor = System.Drawing.Color.Transparent;
            this.altkaplama.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("altkaplama.BackgroundImage")));
            this.altkaplama.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.altkaplama.Controls.Add(this.progressBar1);
            this.altkaplama.Controls.Add(this.youtubelogo);
            this.altkaplama.Controls.Add(this.sitelogo);
            this.altkaplama.Controls.Add(this.oyunfotosu);
            this.altkaplama.Controls.Add(this.gamepassButton);
            this.altkaplama.Controls.Add(this.epicButton);
            this.altkaplama.Controls.Add(this.steamButton);
            this.altkaplama.Controls.Add(this.label1);
            this.altkaplama.Controls.Add(this.Discordbilgiyazı);
            this.altkaplama.Controls.Add(this.discordlogo);
            this.altkaplama.Controls.Add(this.dosyakonumu);
            this.altkaplama.Controls.Add(this.dosyaseç);
            this.altkaplama.Controls.Add(this.oyunaçıklaması);
            this.altkaplama.Controls.Add(this.başlıkaltçizgisi);
            this.altkaplama.Controls.Add(this.Başlık);
            this.altkaplama.Controls.Add(this.logoaltçizgi);
            this.altkaplama.Location = new System.Drawing.Point(0, 33);
            this.altkaplama.Name = "altkaplama";
            this.altkaplama.Size = new System.Drawing.Size(1075, 596);
            this.altkaplama.TabIndex = 4;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(426, 337);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(521, 20);
            this.progressBar1.TabIndex = 15;
            this.progressBar1.Visible = false;
            // 
            // youtubelogo
            // 
            this.youtubelogo.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None));
            this.youtubelogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.youtubelogo.Image = ((System.Drawing.Image)(resources.GetObject("youtubelogo.Image")));
            this.youtubelogo.Location = new System.Drawing.Point(868, 529);
            this.youtubelogo.Name = "youtubelogo";
            this.youtubelogo.Size = new System.Drawing.Size(48, 48);
            this.youtubelogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.youtubelogo.TabIndex = 14;
            this.youtubelogo.TabStop = false;
            this.youtubelogo.Click += new System.EventHandler(this.youtubelogo_Click);
            // 
            // sitelogo
            // 
            this.sitelogo.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None));
            this.sitelogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.sitelogo.Image = global::DaldaDor.Properties.Resources.SolmevoSplash;
            this.sitelogo.Location = new System.Drawing.Point(933, 529);
            this.sitelogo.Name = "sitelogo";
            this.sitelogo.Size = new System.Drawing.Size(48, 48);
            this.sitelogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.sitelogo.TabIndex = 13;
            this.sitelogo.TabStop = false;
            this.sitelogo.Click += new System.EventHandler(this.sitelogo_Click);
            // 
            // oyunfotosu
            // 
            this.oyunfotosu.BackColor = System.Drawing.Color.FromArgb(49, 49, 49);
            this.oyunfotosu.Image = ((System.Drawing.Image)(resources.GetObject("oyunfotosu.Image")));
            this.oyunfotosu.Location = new System.Drawing.Point(0, 3);
            this.oyunfotosu.Name = "oyunfotosu";
            this.oyunfotosu.Size = new System.Drawing.Size(357, 590);
            this.oyunfotosu.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.oyunfotosu.TabIndex = 1;
            this.oyunfotosu.TabStop = false;
            // 
            // gamepassButton
            // 
            this.gamepassButton.BackColor = System.Drawing.Color.FromArgb(29, 29, 29);
            this.gamepassButton.BackgroundImage = global::DaldaDor.Properties.Resources.epic_games;
            this.gamepassButton.FlatAppearance.BorderSize = 0;
            this.gamepassButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gamepassButton.Font = new System.Drawing.Font("Bahnschrift SemiBold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.gamepassButton.ForeColor = System.Drawing.Color.LightGray;
            this.gamepassButton.Location = new System.Drawing.Point(426, 476);
            this.gamepassButton.Name = "gamepassButton";
            this.gamepassButton.Size = new System.Drawing.Size(591, 35);
            this.gamepassButton.TabIndex = 12;
            this.gamepassButton.Text = "Y  Ü  K  L  E";
            this.gamepassButton.UseVisualStyleBackColor = false;
            this.gamepassButton.Click += new System.EventHandler(this.gamepassButton_Click);
            // 
            // epicButton
            // 
            this.epicButton.BackColor = System.Drawing.Color.FromArgb(29, 29, 29);
            this.epicButton.BackgroundImage = global::DaldaDor.Properties.Resources.epicyeni;
            this.epicButton.FlatAppearance.BorderSize = 0;
            this.epicButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.epicButton.Font = new System.Drawing.Font("Bahnschrift SemiBold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.epicButton.ForeColor = System.Drawing.Color.LightGray;
            this.epicButton.Location = new System.Drawing.Point(426, 426);
            this.epicButton.Name = "epicButton";
            this.epicButton.Size = new System.Drawing.Size(591, 35);
            this.epicButton.TabIndex = 11;
            this.epicButton.Text = "Y  Ü  K  L  E";
            this.epicButton.UseVisualStyleBackColor = false;
            this.epicButton.Click += new System.EventHandler(this.epicButton_Click);
            // 
            // steamButton
            // 
            this.steamButton.BackColor = System.Drawing.Color.FromArgb(29, 29, 29);
            this.steamButton.BackgroundImage = global::DaldaDor.Properties.Resources.steamyeni;
            this.steamButton.FlatAppearance.BorderSize = 0;
            this.steamButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.steamButton.Font = new System.Drawing.Font("Bahnschrift SemiBold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.steamButton.ForeColor = System.Drawing.Color.LightGray;
            this.steamButton.Location = new System.Drawing.Point(426, 375);
            this.steamButton.Name = "steamButton";
            this.steamButton.Size = new System.Drawing.Size(591, 35);
            this.steamButton.TabIndex = 10;
            this.steamButton.Text = "Y  Ü  K  L  E";
            this.steamButton.UseVisualStyleBackColor = false;
            this.steamButton.Click += new System.EventHandler(this.steamButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Bahnschrift SemiCondensed", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(509, 599);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(571, 38);
            this.label1.TabIndex = 9;
            this.label1.Text = "Bizlere destek olmak isterseniz Discord üzerinden \"ZendeDex\" ile iletişime geçeb" +
    "ilirsiniz. \r\nDiscord sunucumuza yandaki Discord ikonuna tıklayarak katılabilirs" +
    "iniz.";
            // 
            // Discordbilgiyazı
            // 
            this.Discordbilgiyazı.BackColor = System.Drawing.Color.Transparent;
            this.Discordbilgiyazı.Font = new System.Drawing.Font("Bahnschrift SemiCondensed", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.Discordbilgiyazı.ForeColor = System.Drawing.Color.White;
            this.Discordbilgiyazı.Location = new System.Drawing.Point(424, 529);
            this.Discordbilgiyazı.Name = "Discordbilgiyazı";
            this.Discordbilgiyazı.Size = new System.Drawing.Size(444, 85);
            this.Discordbilgiyazı.TabIndex = 9;
            this.Discordbilgiyazı.Text = "Yandaki butonlara basarak youtube kanalımıza, sitemize ve discord sunucumuza gele" +
    "bilirsiniz.";
            // 
            // discordlogo
            // 
            this.discordlogo.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None));
            this.discordlogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.discordlogo.Image = ((System.Drawing.Image)(resources.GetObject("discordlogo.Image")));
            this.discordlogo.Location = new System.Drawing.Point(997, 529);
            this.discordlogo.Name = "discordlogo";
            this.discordlogo.Size = new System.Drawing.Size(48, 48);
            this.discordlogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.discordlogo.TabIndex = 8;
            this.discordlogo.TabStop = false;
            this.discordlogo.Click += new System.EventHandler(this.discordlogo_Click);
            // 
            // dosyakonumu
            // 
            this.dosyakonumu.Location = new System.Drawing.Point(426, 337);
            this.dosyakonumu.Name = "dosyakonumu";
            this.dosyakonumu.Size = new System.Drawing.Size(521, 20);
            this.dosyakonumu.TabIndex = 7;
            this.dosyakonumu.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // dosyaseç
            // 
            this.dosyaseç.Location = new System.Drawing.Point(954, 335);
            this.dosyaseç.Name = "dosyaseç";
            this.dosyaseç.Size = new System.Drawing.Size(88, 23);
            this.dosyaseç.TabIndex = 6;
            this.dosyaseç.Text = "Dosya Seç";
            this.dosyaseç.UseVisualStyleBackColor = true;
            this.dosyaseç.Click += new System.EventHandler(this.dosyaseç_Click);
            // 
            // oyunaçıklaması
            // 
            this.oyunaçıklaması.AutoSize = true;
            this.oyunaçıklaması.BackColor = System.Drawing.Color.Transparent;
            this.oyunaçıklaması.Font = new System.Drawing.Font("Bahnschrift SemiCondensed", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.oyunaçıklaması.ForeColor = System.Drawing.Color.White;
            this.oyunaçıklaması.Location = new System.Drawing.Point(419, 75);
            this.oyunaçıklaması.Name = "oyunaçıklaması";
            this.oyunaçıklaması.Size = new System.Drawing.Size(646, 247);
            this.oyunaçıklaması.TabIndex = 4;
            this.oyunaçıklaması.Text = resources.GetString("oyunaçıklaması.Text");
            // 
            // başlıkaltçizgisi
            // 
            this.başlıkaltçizgisi.BackColor = System.Drawing.Color.FromArgb(198, 0, 0);
            this.başlıkaltçizgisi.Location = new System.Drawing.Point(513, 62);
            this.başlıkaltçizgisi.Name = "başlıkaltçizgisi";
            this.başlıkaltçizgisi.Size = new System.Drawing.Size(424, 1);
            this.başlıkaltçizgisi.TabIndex = 3;
            // 
            // Başlık
            // 
            this.Başlık.AutoSize = true;
            this.Başlık.BackColor = System.Drawing.Color.Transparent;
            this.Başlık.Font = new System.Drawing.Font("Bahnschrift SemiCondensed", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.Başlık.ForeColor = System.Drawing.Color.White;
            this.Başlık.Location = new System.Drawing.Point(580, 32);
            this.Başlık.Name = "Başlık";
            this.Başlık.Size = new System.Drawing.Size(288, 29);
            this.Başlık.TabIndex = 2;
            this.Başlık.Text = "Türkçe Yama Kurulum Notları";
            this.Başlık.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // logoaltçizgi
            // 
            this.logoaltçizgi.BackColor = System.Drawing.Color.FromArgb(198, 0, 0);
            this.logoaltçizgi.Location = new System.Drawing.Point(3, 0);
            this.logoaltçizgi.Name = "logoaltçizgi";
            this.logoaltçizgi.Size = new System.Drawing.Size(1073, 1);
            this.logoaltçizgi.TabIndex = 0;
            // 
            // kapatmabutonresmi
            // 
            this.kapatmabutonresmi.BackColor = System.Drawing.Color.Transparent;
            this.kapatmabutonresmi.Image = ((System.Drawing.Image)(resources.GetObject("kapatmabutonresmi.Image")));
            this.kapatmabutonresmi.Location = new System.Drawing.Point(1037, 6);
            this.kapatmabutonresmi.Name = "kapatmabutonresmi";
            this.kapatmabutonresmi.Size = new System.Drawing.Size(21, 21);
            this.kapatmabutonresmi.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.kapatmabutonresmi.TabIndex = 6;
            this.kapatmabutonresmi.TabStop = false;
            this.kapatmabutonresmi.Click += new System.EventHandler(this.kapatmabutonresmi_Click);
            // 
            // altaalmabutonresmi
            // 
            this.altaalmabutonresmi.BackColor = System.Drawing.Color.Transparent;
            this.altaalmabutonresmi.Image = ((System.Drawing.Image)(resources.GetObject("altaalmabutonresmi.Image")));
            this.altaalmabutonresmi.Location = new System.Drawing.Point(1008, 6);
            this.altaalmabutonresmi.Name = "altaalmabutonresmi";
            this.altaalmabutonresmi.Size = new System.Drawing.Size(21, 21);
            this.altaalmabutonresmi.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.altaalmabutonresmi.TabIndex = 7;
            this.altaalmabutonresmi.TabStop = false;
            this.altaalmabutonresmi.Click += new System.EventHandler(this.altaalmabutonresmi_Click);
            // 
            // solüstlogo
            // 
            this.solüstlogo.Image = ((System.Drawing.Image)(resources.GetObject("solüstlogo.Image")));
            this.solüstlogo.Location = new System.Drawing.Point(-1, -1);
            this.solüstlogo.Name = "solüstlogo";
            this.solüstlogo.Size = new System.Drawing.Size(36, 31);
            this.solüstlogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.solüstlogo.TabIndex = 10;
            this.solüstlogo.TabStop = false;
            // 
            // sponsorPictureBox
            // 
            this.sponsorPictureBox.Location = new System.Drawing.Point(1073, -1);
            this.sponsorPictureBox.Name = "sponsorPictureBox";
            this.sponsorPictureBox.Size = new System.Drawing.Size(266, 627);
            this.sponsorPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.sponsorPictureBox.TabIndex = 11;
            this.sponsorPictureBox.TabStop = false;
            this.sponsorPictureBox.Click += new System.EventHandler(this.sponsorPictureBox_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1340, 625);
            this.ControlBox = false;
            this.Controls.Add(this.sponsorPictureBox);
            this.Controls.Add(this.solüstlogo);
            this.Controls.Add(this.kapatmabutonresmi);
            this.Controls.Add(this.altkaplama);
            this.Controls.Add(this.altaalmabutonresmi);
            this.Controls.Add(this.üstlogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.üstlogo)).EndInit();
            this.altkaplama.ResumeLayout(false);
            this.altkaplama.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.youtubelogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sitelogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oyunfotosu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.discordlogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kapatmabutonresmi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.altaalmabutonresmi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.solüstlogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sponsorPictureBox)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
