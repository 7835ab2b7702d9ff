/*
 * Builds the window's controls, in the style of the Windows Forms designer: every control
 * declared in Living_Alien.cs is created, placed, added to its container and wired to its event
 * handlers.
 */
namespace Alien_apps
{
    partial class Living_Alien
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.lblPortaSeriale = new System.Windows.Forms.Label();
            this.cbPorte = new System.Windows.Forms.ComboBox();
            this.btnRefreshSerialPort = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbModello = new System.Windows.Forms.ComboBox();
            this.lblSkin = new System.Windows.Forms.Label();
            this.cmbSkin = new System.Windows.Forms.ComboBox();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.btnFont1 = new System.Windows.Forms.Button();
            this.btnFont2 = new System.Windows.Forms.Button();
            this.btnFont3 = new System.Windows.Forms.Button();
            this.btnLingua = new System.Windows.Forms.Button();
            this.btnTrasfLingua = new System.Windows.Forms.Button();
            this.btnIcone = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.pnlAlien_S = new System.Windows.Forms.Panel();
            this.pbSfondo = new System.Windows.Forms.PictureBox();
            this.pbB0 = new System.Windows.Forms.PictureBox();
            this.pbB1 = new System.Windows.Forms.PictureBox();
            this.pbB2 = new System.Windows.Forms.PictureBox();
            this.pbB3 = new System.Windows.Forms.PictureBox();
            this.pbB4 = new System.Windows.Forms.PictureBox();
            this.pbB5 = new System.Windows.Forms.PictureBox();
            this.pbB6 = new System.Windows.Forms.PictureBox();
            this.pbB7 = new System.Windows.Forms.PictureBox();
            this.btnSfondo = new System.Windows.Forms.Button();
            this.btnTutto = new System.Windows.Forms.Button();
            this.btnDefault = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnInvia = new System.Windows.Forms.Button();
            this.pnlAlien_G = new System.Windows.Forms.Panel();
            this.pbSfondo_G = new System.Windows.Forms.PictureBox();
            this.pbB0_G = new System.Windows.Forms.PictureBox();
            this.pbB1_G = new System.Windows.Forms.PictureBox();
            this.pbB2_G = new System.Windows.Forms.PictureBox();
            this.pbB3_G = new System.Windows.Forms.PictureBox();
            this.pbB4_G = new System.Windows.Forms.PictureBox();
            this.pbB5_G = new System.Windows.Forms.PictureBox();
            this.pbB6_G = new System.Windows.Forms.PictureBox();
            this.pbB7_G = new System.Windows.Forms.PictureBox();
            this.btnSfondo_G = new System.Windows.Forms.Button();
            this.btnTutto_G = new System.Windows.Forms.Button();
            this.btnDefault_G = new System.Windows.Forms.Button();
            this.btnClear_G = new System.Windows.Forms.Button();
            this.btnInvia_G = new System.Windows.Forms.Button();
            this.lblPortaSeriale1 = new System.Windows.Forms.Label();
            this.cbPorte1 = new System.Windows.Forms.ComboBox();
            this.btnRefreshSerialPort1 = new System.Windows.Forms.Button();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbComandi = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtByteLen = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbAscii = new System.Windows.Forms.RadioButton();
            this.rbDec = new System.Windows.Forms.RadioButton();
            this.rbEsa = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.txtAllineamento = new System.Windows.Forms.TextBox();
            this.txtRes = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbPorte = new System.Windows.Forms.ComboBox();
            this.button7 = new System.Windows.Forms.Button();
            this.btnAggiornaFirmware = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblModello = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.progressBar4 = new System.Windows.Forms.ProgressBar();
            this.progressBar5 = new System.Windows.Forms.ProgressBar();
            this.button4 = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.comboBox5 = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.pnlAlien_S.SuspendLayout();
            this.pnlAlien_G.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSfondo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSfondo_G)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB0_G)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB1_G)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB2_G)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB3_G)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB4_G)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB5_G)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB6_G)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB7_G)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(800, 560);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lblPortaSeriale);
            this.tabPage1.Controls.Add(this.cbPorte);
            this.tabPage1.Controls.Add(this.btnRefreshSerialPort);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.cmbModello);
            this.tabPage1.Controls.Add(this.lblSkin);
            this.tabPage1.Controls.Add(this.cmbSkin);
            this.tabPage1.Controls.Add(this.comboBox3);
            this.tabPage1.Controls.Add(this.btnFont1);
            this.tabPage1.Controls.Add(this.btnFont2);
            this.tabPage1.Controls.Add(this.btnFont3);
            this.tabPage1.Controls.Add(this.btnLingua);
            this.tabPage1.Controls.Add(this.btnTrasfLingua);
            this.tabPage1.Controls.Add(this.btnIcone);
            this.tabPage1.Controls.Add(this.progressBar1);
            this.tabPage1.Controls.Add(this.progressBar2);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.pnlAlien_S);
            this.tabPage1.Controls.Add(this.pnlAlien_G);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(792, 534);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Configuratore grafico";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.lblPortaSeriale1);
            this.tabPage2.Controls.Add(this.cbPorte1);
            this.tabPage2.Controls.Add(this.btnRefreshSerialPort1);
            this.tabPage2.Controls.Add(this.comboBox4);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.cbComandi);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.txtAddress);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.txtByteLen);
            this.tabPage2.Controls.Add(this.button3);
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.txtAllineamento);
            this.tabPage2.Controls.Add(this.txtRes);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(792, 534);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Servizio";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label6);
            this.tabPage3.Controls.Add(this.cmbPorte);
            this.tabPage3.Controls.Add(this.button7);
            this.tabPage3.Controls.Add(this.btnAggiornaFirmware);
            this.tabPage3.Controls.Add(this.label7);
            this.tabPage3.Controls.Add(this.label8);
            this.tabPage3.Controls.Add(this.label12);
            this.tabPage3.Controls.Add(this.lblModello);
            this.tabPage3.Controls.Add(this.comboBox1);
            this.tabPage3.Controls.Add(this.txtInfo);
            this.tabPage3.Controls.Add(this.progressBar4);
            this.tabPage3.Controls.Add(this.progressBar5);
            this.tabPage3.Controls.Add(this.button4);
            this.tabPage3.Controls.Add(this.label15);
            this.tabPage3.Controls.Add(this.comboBox5);
            this.tabPage3.Controls.Add(this.label9);
            this.tabPage3.Controls.Add(this.comboBox2);
            this.tabPage3.Controls.Add(this.button1);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(792, 534);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Aggiornamento tastiera";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // lblPortaSeriale
            // 
            this.lblPortaSeriale.Location = new System.Drawing.Point(10, 10);
            this.lblPortaSeriale.Name = "lblPortaSeriale";
            this.lblPortaSeriale.Size = new System.Drawing.Size(240, 20);
            this.lblPortaSeriale.TabIndex = 0;
            this.lblPortaSeriale.Text = "Porta COM";
            // 
            // cbPorte
            // 
            this.cbPorte.FormattingEnabled = true;
            this.cbPorte.Location = new System.Drawing.Point(10, 32);
            this.cbPorte.Name = "cbPorte";
            this.cbPorte.Size = new System.Drawing.Size(150, 21);
            this.cbPorte.TabIndex = 1;
            this.cbPorte.SelectedIndexChanged += new System.EventHandler(this.cbPorte_SelectedIndexChanged);
            // 
            // btnRefreshSerialPort
            // 
            this.btnRefreshSerialPort.Location = new System.Drawing.Point(170, 30);
            this.btnRefreshSerialPort.Name = "btnRefreshSerialPort";
            this.btnRefreshSerialPort.Size = new System.Drawing.Size(80, 25);
            this.btnRefreshSerialPort.TabIndex = 2;
            this.btnRefreshSerialPort.Text = "Refresh";
            this.btnRefreshSerialPort.UseVisualStyleBackColor = true;
            this.btnRefreshSerialPort.Click += new System.EventHandler(this.btnRefreshSerialPort_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 62);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "Modello tastiera";
            // 
            // cmbModello
            // 
            this.cmbModello.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModello.FormattingEnabled = true;
            this.cmbModello.Location = new System.Drawing.Point(10, 84);
            this.cmbModello.Name = "cmbModello";
            this.cmbModello.Size = new System.Drawing.Size(150, 21);
            this.cmbModello.TabIndex = 4;
            this.cmbModello.SelectedIndexChanged += new System.EventHandler(this.cmbModello_SelectedIndexChanged);
            // 
            // lblSkin
            // 
            this.lblSkin.Location = new System.Drawing.Point(10, 114);
            this.lblSkin.Name = "lblSkin";
            this.lblSkin.Size = new System.Drawing.Size(240, 20);
            this.lblSkin.TabIndex = 5;
            this.lblSkin.Text = "Skin disponibili";
            // 
            // cmbSkin
            // 
            this.cmbSkin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSkin.FormattingEnabled = true;
            this.cmbSkin.Location = new System.Drawing.Point(10, 136);
            this.cmbSkin.Name = "cmbSkin";
            this.cmbSkin.Size = new System.Drawing.Size(150, 21);
            this.cmbSkin.TabIndex = 6;
            this.cmbSkin.SelectedIndexChanged += new System.EventHandler(this.cmbSkin_SelectedIndexChanged);
            // 
            // comboBox3
            // 
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Location = new System.Drawing.Point(10, 166);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(150, 21);
            this.comboBox3.TabIndex = 7;
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged);
            // 
            // btnFont1
            // 
            this.btnFont1.Location = new System.Drawing.Point(10, 200);
            this.btnFont1.Name = "btnFont1";
            this.btnFont1.Size = new System.Drawing.Size(240, 28);
            this.btnFont1.TabIndex = 8;
            this.btnFont1.Text = "Invia font 1";
            this.btnFont1.UseVisualStyleBackColor = true;
            this.btnFont1.Click += new System.EventHandler(this.btnFont1_Click);
            // 
            // btnFont2
            // 
            this.btnFont2.Location = new System.Drawing.Point(10, 232);
            this.btnFont2.Name = "btnFont2";
            this.btnFont2.Size = new System.Drawing.Size(240, 28);
            this.btnFont2.TabIndex = 9;
            this.btnFont2.Text = "Invia font 2";
            this.btnFont2.UseVisualStyleBackColor = true;
            this.btnFont2.Click += new System.EventHandler(this.btnFont2_Click);
            // 
            // btnFont3
            // 
            this.btnFont3.Location = new System.Drawing.Point(10, 264);
            this.btnFont3.Name = "btnFont3";
            this.btnFont3.Size = new System.Drawing.Size(240, 28);
            this.btnFont3.TabIndex = 10;
            this.btnFont3.Text = "Invia font 3";
            this.btnFont3.UseVisualStyleBackColor = true;
            this.btnFont3.Click += new System.EventHandler(this.btnFont3_Click);
            // 
            // btnLingua
            // 
            this.btnLingua.Location = new System.Drawing.Point(10, 296);
            this.btnLingua.Name = "btnLingua";
            this.btnLingua.Size = new System.Drawing.Size(240, 28);
            this.btnLingua.TabIndex = 11;
            this.btnLingua.Text = "Invia stringhe (da file .csv)";
            this.btnLingua.UseVisualStyleBackColor = true;
            this.btnLingua.Click += new System.EventHandler(this.btnLingua_Click);
            // 
            // btnTrasfLingua
            // 
            this.btnTrasfLingua.Location = new System.Drawing.Point(10, 328);
            this.btnTrasfLingua.Name = "btnTrasfLingua";
            this.btnTrasfLingua.Size = new System.Drawing.Size(240, 28);
            this.btnTrasfLingua.TabIndex = 12;
            this.btnTrasfLingua.Text = "Genera file .bin stringhe";
            this.btnTrasfLingua.UseVisualStyleBackColor = true;
            this.btnTrasfLingua.Click += new System.EventHandler(this.btnTrasfLingua_Click);
            // 
            // btnIcone
            // 
            this.btnIcone.Location = new System.Drawing.Point(10, 360);
            this.btnIcone.Name = "btnIcone";
            this.btnIcone.Size = new System.Drawing.Size(240, 28);
            this.btnIcone.TabIndex = 13;
            this.btnIcone.Text = "Invia altre icone";
            this.btnIcone.UseVisualStyleBackColor = true;
            this.btnIcone.Click += new System.EventHandler(this.btnIcone_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(10, 400);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(240, 15);
            this.progressBar1.TabIndex = 14;
            // 
            // progressBar2
            // 
            this.progressBar2.Location = new System.Drawing.Point(10, 420);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(240, 15);
            this.progressBar2.TabIndex = 15;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(10, 445);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(240, 20);
            this.label10.TabIndex = 16;
            this.label10.Text = "";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(10, 468);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(240, 20);
            this.label11.TabIndex = 17;
            this.label11.Text = "";
            // 
            // pnlAlien_S
            // 
            this.pnlAlien_S.Controls.Add(this.btnInvia);
            this.pnlAlien_S.Controls.Add(this.btnClear);
            this.pnlAlien_S.Controls.Add(this.btnDefault);
            this.pnlAlien_S.Controls.Add(this.btnTutto);
            this.pnlAlien_S.Controls.Add(this.btnSfondo);
            this.pnlAlien_S.Controls.Add(this.pbB7);
            this.pnlAlien_S.Controls.Add(this.pbB6);
            this.pnlAlien_S.Controls.Add(this.pbB5);
            this.pnlAlien_S.Controls.Add(this.pbB4);
            this.pnlAlien_S.Controls.Add(this.pbB3);
            this.pnlAlien_S.Controls.Add(this.pbB2);
            this.pnlAlien_S.Controls.Add(this.pbB1);
            this.pnlAlien_S.Controls.Add(this.pbB0);
            this.pnlAlien_S.Controls.Add(this.pbSfondo);
            this.pnlAlien_S.Location = new System.Drawing.Point(270, 10);
            this.pnlAlien_S.Name = "pnlAlien_S";
            this.pnlAlien_S.Size = new System.Drawing.Size(510, 340);
            this.pnlAlien_S.TabIndex = 18;
            // 
            // pbSfondo
            // 
            this.pbSfondo.Tag = "8";
            this.pbSfondo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSfondo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbSfondo.Location = new System.Drawing.Point(5, 5);
            this.pbSfondo.Name = "pbSfondo";
            this.pbSfondo.Size = new System.Drawing.Size(480, 272);
            this.pbSfondo.TabStop = false;
            this.pbSfondo.DoubleClick += new System.EventHandler(this.pb_DblClick);
            // 
            // pbB0
            // 
            this.pbB0.Tag = "0";
            this.pbB0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbB0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbB0.Location = new System.Drawing.Point(25, 30);
            this.pbB0.Name = "pbB0";
            this.pbB0.Size = new System.Drawing.Size(100, 100);
            this.pbB0.TabStop = false;
            this.pbB0.DoubleClick += new System.EventHandler(this.pb_DblClick);
            // 
            // pbB1
            // 
            this.pbB1.Tag = "1";
            this.pbB1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbB1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbB1.Location = new System.Drawing.Point(140, 30);
            this.pbB1.Name = "pbB1";
            this.pbB1.Size = new System.Drawing.Size(100, 100);
            this.pbB1.TabStop = false;
            this.pbB1.DoubleClick += new System.EventHandler(this.pb_DblClick);
            // 
            // pbB2
            // 
            this.pbB2.Tag = "2";
            this.pbB2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbB2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbB2.Location = new System.Drawing.Point(255, 30);
            this.pbB2.Name = "pbB2";
            this.pbB2.Size = new System.Drawing.Size(100, 100);
            this.pbB2.TabStop = false;
            this.pbB2.DoubleClick += new System.EventHandler(this.pb_DblClick);
            // 
            // pbB3
            // 
            this.pbB3.Tag = "3";
            this.pbB3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbB3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbB3.Location = new System.Drawing.Point(370, 30);
            this.pbB3.Name = "pbB3";
            this.pbB3.Size = new System.Drawing.Size(100, 100);
            this.pbB3.TabStop = false;
            this.pbB3.DoubleClick += new System.EventHandler(this.pb_DblClick);
            // 
            // pbB4
            // 
            this.pbB4.Tag = "4";
            this.pbB4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbB4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbB4.Location = new System.Drawing.Point(25, 150);
            this.pbB4.Name = "pbB4";
            this.pbB4.Size = new System.Drawing.Size(100, 100);
            this.pbB4.TabStop = false;
            this.pbB4.DoubleClick += new System.EventHandler(this.pb_DblClick);
            // 
            // pbB5
            // 
            this.pbB5.Tag = "5";
            this.pbB5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbB5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbB5.Location = new System.Drawing.Point(140, 150);
            this.pbB5.Name = "pbB5";
            this.pbB5.Size = new System.Drawing.Size(100, 100);
            this.pbB5.TabStop = false;
            this.pbB5.DoubleClick += new System.EventHandler(this.pb_DblClick);
            // 
            // pbB6
            // 
            this.pbB6.Tag = "6";
            this.pbB6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbB6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbB6.Location = new System.Drawing.Point(255, 150);
            this.pbB6.Name = "pbB6";
            this.pbB6.Size = new System.Drawing.Size(100, 100);
            this.pbB6.TabStop = false;
            this.pbB6.DoubleClick += new System.EventHandler(this.pb_DblClick);
            // 
            // pbB7
            // 
            this.pbB7.Tag = "7";
            this.pbB7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbB7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbB7.Location = new System.Drawing.Point(370, 150);
            this.pbB7.Name = "pbB7";
            this.pbB7.Size = new System.Drawing.Size(100, 100);
            this.pbB7.TabStop = false;
            this.pbB7.DoubleClick += new System.EventHandler(this.pb_DblClick);
            // 
            // btnSfondo
            // 
            this.btnSfondo.Location = new System.Drawing.Point(5, 290);
            this.btnSfondo.Name = "btnSfondo";
            this.btnSfondo.Size = new System.Drawing.Size(94, 28);
            this.btnSfondo.TabIndex = 9;
            this.btnSfondo.Text = "Sfondo";
            this.btnSfondo.UseVisualStyleBackColor = true;
            this.btnSfondo.Click += new System.EventHandler(this.btnSfondo_Click);
            // 
            // btnTutto
            // 
            this.btnTutto.Location = new System.Drawing.Point(103, 290);
            this.btnTutto.Name = "btnTutto";
            this.btnTutto.Size = new System.Drawing.Size(94, 28);
            this.btnTutto.TabIndex = 10;
            this.btnTutto.Text = "Tutto";
            this.btnTutto.UseVisualStyleBackColor = true;
            this.btnTutto.Click += new System.EventHandler(this.btnTutto_Click);
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new System.Drawing.Point(201, 290);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(94, 28);
            this.btnDefault.TabIndex = 11;
            this.btnDefault.Text = "Default";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(299, 290);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(94, 28);
            this.btnClear.TabIndex = 12;
            this.btnClear.Text = "Cancella";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnInvia
            // 
            this.btnInvia.Location = new System.Drawing.Point(397, 290);
            this.btnInvia.Name = "btnInvia";
            this.btnInvia.Size = new System.Drawing.Size(94, 28);
            this.btnInvia.TabIndex = 13;
            this.btnInvia.Text = "Invia skin";
            this.btnInvia.UseVisualStyleBackColor = true;
            this.btnInvia.Click += new System.EventHandler(this.btnInvia_Click);
            // 
            // pnlAlien_G
            // 
            this.pnlAlien_G.Controls.Add(this.btnInvia_G);
            this.pnlAlien_G.Controls.Add(this.btnClear_G);
            this.pnlAlien_G.Controls.Add(this.btnDefault_G);
            this.pnlAlien_G.Controls.Add(this.btnTutto_G);
            this.pnlAlien_G.Controls.Add(this.btnSfondo_G);
            this.pnlAlien_G.Controls.Add(this.pbB7_G);
            this.pnlAlien_G.Controls.Add(this.pbB6_G);
            this.pnlAlien_G.Controls.Add(this.pbB5_G);
            this.pnlAlien_G.Controls.Add(this.pbB4_G);
            this.pnlAlien_G.Controls.Add(this.pbB3_G);
            this.pnlAlien_G.Controls.Add(this.pbB2_G);
            this.pnlAlien_G.Controls.Add(this.pbB1_G);
            this.pnlAlien_G.Controls.Add(this.pbB0_G);
            this.pnlAlien_G.Controls.Add(this.pbSfondo_G);
            this.pnlAlien_G.Location = new System.Drawing.Point(270, 10);
            this.pnlAlien_G.Name = "pnlAlien_G";
            this.pnlAlien_G.Size = new System.Drawing.Size(510, 340);
            this.pnlAlien_G.TabIndex = 19;
            this.pnlAlien_G.Visible = false;
            // 
            // pbSfondo_G
            // 
            this.pbSfondo_G.Tag = "8";
            this.pbSfondo_G.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSfondo_G.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbSfondo_G.Location = new System.Drawing.Point(5, 5);
            this.pbSfondo_G.Name = "pbSfondo_G";
            this.pbSfondo_G.Size = new System.Drawing.Size(480, 272);
            this.pbSfondo_G.TabStop = false;
            this.pbSfondo_G.DoubleClick += new System.EventHandler(this.pb_DblClick);
            // 
            // pbB0_G
            // 
            this.pbB0_G.Tag = "0";
            this.pbB0_G.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbB0_G.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbB0_G.Location = new System.Drawing.Point(25, 30);
            this.pbB0_G.Name = "pbB0_G";
            this.pbB0_G.Size = new System.Drawing.Size(100, 100);
            this.pbB0_G.TabStop = false;
            this.pbB0_G.DoubleClick += new System.EventHandler(this.pb_DblClick);
            // 
            // pbB1_G
            // 
            this.pbB1_G.Tag = "1";
            this.pbB1_G.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbB1_G.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbB1_G.Location = new System.Drawing.Point(140, 30);
            this.pbB1_G.Name = "pbB1_G";
            this.pbB1_G.Size = new System.Drawing.Size(100, 100);
            this.pbB1_G.TabStop = false;
            this.pbB1_G.DoubleClick += new System.EventHandler(this.pb_DblClick);
            // 
            // pbB2_G
            // 
            this.pbB2_G.Tag = "2";
            this.pbB2_G.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbB2_G.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbB2_G.Location = new System.Drawing.Point(255, 30);
            this.pbB2_G.Name = "pbB2_G";
            this.pbB2_G.Size = new System.Drawing.Size(100, 100);
            this.pbB2_G.TabStop = false;
            this.pbB2_G.DoubleClick += new System.EventHandler(this.pb_DblClick);
            // 
            // pbB3_G
            // 
            this.pbB3_G.Tag = "3";
            this.pbB3_G.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbB3_G.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbB3_G.Location = new System.Drawing.Point(370, 30);
            this.pbB3_G.Name = "pbB3_G";
            this.pbB3_G.Size = new System.Drawing.Size(100, 100);
            this.pbB3_G.TabStop = false;
            this.pbB3_G.DoubleClick += new System.EventHandler(this.pb_DblClick);
            // 
            // pbB4_G
            // 
            this.pbB4_G.Tag = "4";
            this.pbB4_G.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbB4_G.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbB4_G.Location = new System.Drawing.Point(25, 150);
            this.pbB4_G.Name = "pbB4_G";
            this.pbB4_G.Size = new System.Drawing.Size(100, 100);
            this.pbB4_G.TabStop = false;
            this.pbB4_G.DoubleClick += new System.EventHandler(this.pb_DblClick);
            // 
            // pbB5_G
            // 
            this.pbB5_G.Tag = "5";
            this.pbB5_G.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbB5_G.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbB5_G.Location = new System.Drawing.Point(140, 150);
            this.pbB5_G.Name = "pbB5_G";
            this.pbB5_G.Size = new System.Drawing.Size(100, 100);
            this.pbB5_G.TabStop = false;
            this.pbB5_G.DoubleClick += new System.EventHandler(this.pb_DblClick);
            // 
            // pbB6_G
            // 
            this.pbB6_G.Tag = "6";
            this.pbB6_G.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbB6_G.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbB6_G.Location = new System.Drawing.Point(255, 150);
            this.pbB6_G.Name = "pbB6_G";
            this.pbB6_G.Size = new System.Drawing.Size(100, 100);
            this.pbB6_G.TabStop = false;
            this.pbB6_G.DoubleClick += new System.EventHandler(this.pb_DblClick);
            // 
            // pbB7_G
            // 
            this.pbB7_G.Tag = "7";
            this.pbB7_G.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbB7_G.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbB7_G.Location = new System.Drawing.Point(370, 150);
            this.pbB7_G.Name = "pbB7_G";
            this.pbB7_G.Size = new System.Drawing.Size(100, 100);
            this.pbB7_G.TabStop = false;
            this.pbB7_G.DoubleClick += new System.EventHandler(this.pb_DblClick);
            // 
            // btnSfondo_G
            // 
            this.btnSfondo_G.Location = new System.Drawing.Point(5, 290);
            this.btnSfondo_G.Name = "btnSfondo_G";
            this.btnSfondo_G.Size = new System.Drawing.Size(94, 28);
            this.btnSfondo_G.TabIndex = 9;
            this.btnSfondo_G.Text = "Sfondo";
            this.btnSfondo_G.UseVisualStyleBackColor = true;
            this.btnSfondo_G.Click += new System.EventHandler(this.btnSfondo_G_Click);
            // 
            // btnTutto_G
            // 
            this.btnTutto_G.Location = new System.Drawing.Point(103, 290);
            this.btnTutto_G.Name = "btnTutto_G";
            this.btnTutto_G.Size = new System.Drawing.Size(94, 28);
            this.btnTutto_G.TabIndex = 10;
            this.btnTutto_G.Text = "Tutto";
            this.btnTutto_G.UseVisualStyleBackColor = true;
            this.btnTutto_G.Click += new System.EventHandler(this.btnTutto_G_Click);
            // 
            // btnDefault_G
            // 
            this.btnDefault_G.Location = new System.Drawing.Point(201, 290);
            this.btnDefault_G.Name = "btnDefault_G";
            this.btnDefault_G.Size = new System.Drawing.Size(94, 28);
            this.btnDefault_G.TabIndex = 11;
            this.btnDefault_G.Text = "Default";
            this.btnDefault_G.UseVisualStyleBackColor = true;
            this.btnDefault_G.Click += new System.EventHandler(this.btnDefault_G_Click);
            // 
            // btnClear_G
            // 
            this.btnClear_G.Location = new System.Drawing.Point(299, 290);
            this.btnClear_G.Name = "btnClear_G";
            this.btnClear_G.Size = new System.Drawing.Size(94, 28);
            this.btnClear_G.TabIndex = 12;
            this.btnClear_G.Text = "Cancella";
            this.btnClear_G.UseVisualStyleBackColor = true;
            this.btnClear_G.Click += new System.EventHandler(this.btnClear_G_Click);
            // 
            // btnInvia_G
            // 
            this.btnInvia_G.Location = new System.Drawing.Point(397, 290);
            this.btnInvia_G.Name = "btnInvia_G";
            this.btnInvia_G.Size = new System.Drawing.Size(94, 28);
            this.btnInvia_G.TabIndex = 13;
            this.btnInvia_G.Text = "Invia skin";
            this.btnInvia_G.UseVisualStyleBackColor = true;
            this.btnInvia_G.Click += new System.EventHandler(this.btnInvia_G_Click);
            // 
            // lblPortaSeriale1
            // 
            this.lblPortaSeriale1.Location = new System.Drawing.Point(10, 10);
            this.lblPortaSeriale1.Name = "lblPortaSeriale1";
            this.lblPortaSeriale1.Size = new System.Drawing.Size(240, 20);
            this.lblPortaSeriale1.TabIndex = 0;
            this.lblPortaSeriale1.Text = "Porta COM";
            // 
            // cbPorte1
            // 
            this.cbPorte1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPorte1.FormattingEnabled = true;
            this.cbPorte1.Location = new System.Drawing.Point(10, 32);
            this.cbPorte1.Name = "cbPorte1";
            this.cbPorte1.Size = new System.Drawing.Size(150, 21);
            this.cbPorte1.TabIndex = 1;
            this.cbPorte1.SelectedIndexChanged += new System.EventHandler(this.cbPorte1_SelectedIndexChanged);
            // 
            // btnRefreshSerialPort1
            // 
            this.btnRefreshSerialPort1.Location = new System.Drawing.Point(170, 30);
            this.btnRefreshSerialPort1.Name = "btnRefreshSerialPort1";
            this.btnRefreshSerialPort1.Size = new System.Drawing.Size(80, 25);
            this.btnRefreshSerialPort1.TabIndex = 2;
            this.btnRefreshSerialPort1.Text = "Refresh";
            this.btnRefreshSerialPort1.UseVisualStyleBackColor = true;
            this.btnRefreshSerialPort1.Click += new System.EventHandler(this.btnRefreshSerialPort1_Click);
            // 
            // comboBox4
            // 
            this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.Location = new System.Drawing.Point(10, 66);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(150, 21);
            this.comboBox4.TabIndex = 3;
            this.comboBox4.SelectedIndexChanged += new System.EventHandler(this.comboBox4_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(10, 98);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(300, 20);
            this.label4.TabIndex = 4;
            this.label4.Text = "Comando";
            // 
            // cbComandi
            // 
            this.cbComandi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbComandi.FormattingEnabled = true;
            this.cbComandi.Location = new System.Drawing.Point(10, 120);
            this.cbComandi.Name = "cbComandi";
            this.cbComandi.Size = new System.Drawing.Size(300, 21);
            this.cbComandi.TabIndex = 5;
            this.cbComandi.SelectedIndexChanged += new System.EventHandler(this.cbComandi_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 152);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(150, 20);
            this.label2.TabIndex = 6;
            this.label2.Text = "Indirizzo";
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(10, 174);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(150, 20);
            this.txtAddress.TabIndex = 7;
            this.txtAddress.Text = "";
            this.txtAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAddress_KeyPress);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(170, 152);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 20);
            this.label3.TabIndex = 8;
            this.label3.Text = "Num. bytes";
            // 
            // txtByteLen
            // 
            this.txtByteLen.Location = new System.Drawing.Point(170, 174);
            this.txtByteLen.Name = "txtByteLen";
            this.txtByteLen.Size = new System.Drawing.Size(100, 20);
            this.txtByteLen.TabIndex = 9;
            this.txtByteLen.Text = "";
            this.txtByteLen.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtByteLen_KeyPress);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(290, 172);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(100, 25);
            this.button3.TabIndex = 10;
            this.button3.Text = "Esegui";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbEsa);
            this.groupBox1.Controls.Add(this.rbDec);
            this.groupBox1.Controls.Add(this.rbAscii);
            this.groupBox1.Location = new System.Drawing.Point(420, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 105);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.Text = "Visualizzazione dati";
            // 
            // rbAscii
            // 
            this.rbAscii.Location = new System.Drawing.Point(10, 20);
            this.rbAscii.Name = "rbAscii";
            this.rbAscii.Size = new System.Drawing.Size(170, 22);
            this.rbAscii.TabIndex = 0;
            this.rbAscii.Text = "ASCII";
            this.rbAscii.UseVisualStyleBackColor = true;
            // 
            // rbDec
            // 
            this.rbDec.Location = new System.Drawing.Point(10, 46);
            this.rbDec.Name = "rbDec";
            this.rbDec.Size = new System.Drawing.Size(170, 22);
            this.rbDec.TabIndex = 1;
            this.rbDec.Text = "Decimale";
            this.rbDec.UseVisualStyleBackColor = true;
            // 
            // rbEsa
            // 
            this.rbEsa.Checked = true;
            this.rbEsa.Location = new System.Drawing.Point(10, 72);
            this.rbEsa.Name = "rbEsa";
            this.rbEsa.Size = new System.Drawing.Size(170, 22);
            this.rbEsa.TabIndex = 2;
            this.rbEsa.Text = "Esadecimale";
            this.rbEsa.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(420, 122);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 20);
            this.label5.TabIndex = 12;
            this.label5.Text = "Allineamento";
            // 
            // txtAllineamento
            // 
            this.txtAllineamento.Location = new System.Drawing.Point(540, 120);
            this.txtAllineamento.Name = "txtAllineamento";
            this.txtAllineamento.Size = new System.Drawing.Size(80, 20);
            this.txtAllineamento.TabIndex = 13;
            this.txtAllineamento.Text = "16";
            this.txtAllineamento.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAllineamento_KeyPress);
            // 
            // txtRes
            // 
            this.txtRes.Multiline = true;
            this.txtRes.ReadOnly = true;
            this.txtRes.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtRes.Font = new System.Drawing.Font("Courier New", 9F);
            this.txtRes.Location = new System.Drawing.Point(10, 210);
            this.txtRes.Name = "txtRes";
            this.txtRes.Size = new System.Drawing.Size(770, 310);
            this.txtRes.TabIndex = 14;
            this.txtRes.Text = "";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(10, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(240, 20);
            this.label6.TabIndex = 0;
            this.label6.Text = "Porta COM di comunicazione";
            // 
            // cmbPorte
            // 
            this.cmbPorte.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPorte.FormattingEnabled = true;
            this.cmbPorte.Location = new System.Drawing.Point(10, 32);
            this.cmbPorte.Name = "cmbPorte";
            this.cmbPorte.Size = new System.Drawing.Size(150, 21);
            this.cmbPorte.TabIndex = 1;
            this.cmbPorte.SelectedIndexChanged += new System.EventHandler(this.cmbPorte_SelectedIndexChanged);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(170, 30);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(80, 25);
            this.button7.TabIndex = 2;
            this.button7.Text = "Aggiorna";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // btnAggiornaFirmware
            // 
            this.btnAggiornaFirmware.Location = new System.Drawing.Point(10, 66);
            this.btnAggiornaFirmware.Name = "btnAggiornaFirmware";
            this.btnAggiornaFirmware.Size = new System.Drawing.Size(240, 50);
            this.btnAggiornaFirmware.TabIndex = 3;
            this.btnAggiornaFirmware.Text = "Aggiornamento firmware";
            this.btnAggiornaFirmware.UseVisualStyleBackColor = true;
            this.btnAggiornaFirmware.Click += new System.EventHandler(this.btnAggiornaFirmware_Click);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(270, 10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(400, 20);
            this.label7.TabIndex = 4;
            this.label7.Text = "";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(270, 36);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(500, 36);
            this.label8.TabIndex = 5;
            this.label8.Text = "";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(270, 78);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(500, 36);
            this.label12.TabIndex = 6;
            this.label12.Text = "";
            // 
            // lblModello
            // 
            this.lblModello.Location = new System.Drawing.Point(10, 126);
            this.lblModello.Name = "lblModello";
            this.lblModello.Size = new System.Drawing.Size(150, 20);
            this.lblModello.TabIndex = 7;
            this.lblModello.Text = "Modello tastiera";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(170, 124);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(150, 21);
            this.comboBox1.TabIndex = 8;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // txtInfo
            // 
            this.txtInfo.Multiline = true;
            this.txtInfo.ReadOnly = true;
            this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtInfo.Location = new System.Drawing.Point(10, 156);
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.Size = new System.Drawing.Size(500, 240);
            this.txtInfo.TabIndex = 9;
            this.txtInfo.Text = "";
            // 
            // progressBar4
            // 
            this.progressBar4.Location = new System.Drawing.Point(10, 406);
            this.progressBar4.Name = "progressBar4";
            this.progressBar4.Size = new System.Drawing.Size(500, 15);
            this.progressBar4.TabIndex = 10;
            // 
            // progressBar5
            // 
            this.progressBar5.Location = new System.Drawing.Point(10, 428);
            this.progressBar5.Name = "progressBar5";
            this.progressBar5.Size = new System.Drawing.Size(500, 15);
            this.progressBar5.TabIndex = 11;
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(530, 156);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(240, 45);
            this.button4.TabIndex = 12;
            this.button4.Text = "Invia logo";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(530, 212);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(240, 20);
            this.label15.TabIndex = 13;
            this.label15.Text = "Marchio";
            // 
            // comboBox5
            // 
            this.comboBox5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox5.FormattingEnabled = true;
            this.comboBox5.Location = new System.Drawing.Point(530, 234);
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.Size = new System.Drawing.Size(150, 21);
            this.comboBox5.TabIndex = 14;
            this.comboBox5.SelectedIndexChanged += new System.EventHandler(this.comboBox5_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(530, 266);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(240, 36);
            this.label9.TabIndex = 15;
            this.label9.Text = "";
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(530, 306);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(150, 21);
            this.comboBox2.TabIndex = 16;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(530, 336);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(150, 28);
            this.button1.TabIndex = 17;
            this.button1.Text = "Converti";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // Living_Alien
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 560);
            this.Controls.Add(this.tabControl1);
            this.Name = "Living_Alien";
            this.Text = "Living_Alien";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Living_Alien_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pbSfondo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSfondo_G)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB0_G)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB1_G)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB2_G)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB3_G)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB4_G)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB5_G)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB6_G)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB7_G)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlAlien_G.ResumeLayout(false);
            this.pnlAlien_S.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
