/*
 * Sets up the keypad service form. It defines the numeric command codes for the serial protocol,
 * the brand codes with their USB_XOR masks, and the shared buffers and settings, then builds the
 * form at start. The constructor stores the language, builds the controls, fills the port,
 * command, model and skin lists, and then picks the USB_XOR mask and the brand label from
 * costruttore. Order matters because CaricaComboModello and the brand branches both read
 * costruttore, and the command list only fills for ITA or ENG. VerificaPortaSeriale and IsNumeric
 * together turn each system port name into a COM-plus-number string for the port lists.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO.Ports;

namespace Alien_apps
{
	public partial class Living_Alien : Form
	{
		/// <summary>
		/// Write command codes run without gaps from 0 to 102. Each of the three skins takes a
		/// block of 19 codes (eight main buttons, one desktop, eight GIF buttons and two more GIFs)
		/// starting at 2 + 19 × skin. So MAIN_BUTTON_0 is 2, 21 and 40 for skins 0, 1 and 2, and
		/// the last skin block ends at 58.
		/// </summary>
		const int USBCOM_WRITE_BOOTLOADER = 0;
		const int USBCOM_WRITE_NEW_FIRMWARE = 1;
		const int USBCOM_WRITE_MAIN_BUTTON_0_SKIN_0 = 2;
		const int USBCOM_WRITE_MAIN_BUTTON_1_SKIN_0 = 3;
		const int USBCOM_WRITE_MAIN_BUTTON_2_SKIN_0 = 4;
		const int USBCOM_WRITE_MAIN_BUTTON_3_SKIN_0 = 5;
		const int USBCOM_WRITE_MAIN_BUTTON_4_SKIN_0 = 6;
		const int USBCOM_WRITE_MAIN_BUTTON_5_SKIN_0 = 7;
		const int USBCOM_WRITE_MAIN_BUTTON_6_SKIN_0 = 8;
		const int USBCOM_WRITE_MAIN_BUTTON_7_SKIN_0 = 9;
		const int USBCOM_WRITE_DESKTOP_SKIN_0 = 10;
		const int USBCOM_WRITE_GIF_BUTTON_0_SKIN_0 = 11;
		const int USBCOM_WRITE_GIF_BUTTON_1_SKIN_0 = 12;
		const int USBCOM_WRITE_GIF_BUTTON_2_SKIN_0 = 13;
		const int USBCOM_WRITE_GIF_BUTTON_3_SKIN_0 = 14;
		const int USBCOM_WRITE_GIF_BUTTON_4_SKIN_0 = 15;
		const int USBCOM_WRITE_GIF_BUTTON_5_SKIN_0 = 16;
		const int USBCOM_WRITE_GIF_BUTTON_6_SKIN_0 = 17;
		const int USBCOM_WRITE_GIF_BUTTON_7_SKIN_0 = 18;
		const int USBCOM_WRITE_GIF_INIM_SKIN_0 = 19;
		const int USBCOM_WRITE_GIF_SDCARD_SKIN_0 = 20;
		const int USBCOM_WRITE_MAIN_BUTTON_0_SKIN_1 = 21;
		const int USBCOM_WRITE_MAIN_BUTTON_1_SKIN_1 = 22;
		const int USBCOM_WRITE_MAIN_BUTTON_2_SKIN_1 = 23;
		const int USBCOM_WRITE_MAIN_BUTTON_3_SKIN_1 = 24;
		const int USBCOM_WRITE_MAIN_BUTTON_4_SKIN_1 = 25;
		const int USBCOM_WRITE_MAIN_BUTTON_5_SKIN_1 = 26;
		const int USBCOM_WRITE_MAIN_BUTTON_6_SKIN_1 = 27;
		const int USBCOM_WRITE_MAIN_BUTTON_7_SKIN_1 = 28;
		const int USBCOM_WRITE_DESKTOP_SKIN_1 = 29;
		const int USBCOM_WRITE_GIF_BUTTON_0_SKIN_1 = 30;
		const int USBCOM_WRITE_GIF_BUTTON_1_SKIN_1 = 31;
		const int USBCOM_WRITE_GIF_BUTTON_2_SKIN_1 = 32;
		const int USBCOM_WRITE_GIF_BUTTON_3_SKIN_1 = 33;
		const int USBCOM_WRITE_GIF_BUTTON_4_SKIN_1 = 34;
		const int USBCOM_WRITE_GIF_BUTTON_5_SKIN_1 = 35;
		const int USBCOM_WRITE_GIF_BUTTON_6_SKIN_1 = 36;
		const int USBCOM_WRITE_GIF_BUTTON_7_SKIN_1 = 37;
		const int USBCOM_WRITE_GIF_INIM_SKIN_1 = 38;
		const int USBCOM_WRITE_GIF_SDCARD_SKIN_1 = 39;
		const int USBCOM_WRITE_MAIN_BUTTON_0_SKIN_2 = 40;
		const int USBCOM_WRITE_MAIN_BUTTON_1_SKIN_2 = 41;
		const int USBCOM_WRITE_MAIN_BUTTON_2_SKIN_2 = 42;
		const int USBCOM_WRITE_MAIN_BUTTON_3_SKIN_2 = 43;
		const int USBCOM_WRITE_MAIN_BUTTON_4_SKIN_2 = 44;
		const int USBCOM_WRITE_MAIN_BUTTON_5_SKIN_2 = 45;
		const int USBCOM_WRITE_MAIN_BUTTON_6_SKIN_2 = 46;
		const int USBCOM_WRITE_MAIN_BUTTON_7_SKIN_2 = 47;
		const int USBCOM_WRITE_DESKTOP_SKIN_2 = 48;
		const int USBCOM_WRITE_GIF_BUTTON_0_SKIN_2 = 49;
		const int USBCOM_WRITE_GIF_BUTTON_1_SKIN_2 = 50;
		const int USBCOM_WRITE_GIF_BUTTON_2_SKIN_2 = 51;
		const int USBCOM_WRITE_GIF_BUTTON_3_SKIN_2 = 52;
		const int USBCOM_WRITE_GIF_BUTTON_4_SKIN_2 = 53;
		const int USBCOM_WRITE_GIF_BUTTON_5_SKIN_2 = 54;
		const int USBCOM_WRITE_GIF_BUTTON_6_SKIN_2 = 55;
		const int USBCOM_WRITE_GIF_BUTTON_7_SKIN_2 = 56;
		const int USBCOM_WRITE_GIF_INIM_SKIN_2 = 57;
		const int USBCOM_WRITE_GIF_SDCARD_SKIN_2 = 58;
		/// <summary>
		/// Fonts, icons, languages and extra images follow the skin blocks from 59 on, one code per
		/// name. Each BLINK image sits 12 codes after its steady one, for example RISPONDIT at 68
		/// and RISPONDIT_BLINK at 80, or ALL_INSER at 79 and ALL_INSER_BLINK at 91.
		/// </summary>
		const int USBCOM_WRITE_FONT_1 = 59;
		const int USBCOM_WRITE_FONT_2 = 60;
		const int USBCOM_WRITE_FONT_3 = 61;
		const int USBCOM_WRITE_FONT_1_GREEK = 62;
		const int USBCOM_WRITE_FONT_2_GREEK = 63;
		const int USBCOM_WRITE_FONT_3_GREEK = 64;
		const int USBCOM_WRITE_CALDAIA_ON = 65;
		const int USBCOM_WRITE_CALDO = 66;
		const int USBCOM_WRITE_CLIMA_FREDDO = 67;
		const int USBCOM_WRITE_BMP_RISPONDIT = 68;
		const int USBCOM_WRITE_BMP_TELEASS = 69;
		const int USBCOM_WRITE_BMP_ANTENNA_GSM = 70;
		const int USBCOM_WRITE_BMP_CHIAVE_FALSA = 71;
		const int USBCOM_WRITE_BMP_LINEA_TELEF = 72;
		const int USBCOM_WRITE_BMP_SABOT_CENTRALE = 73;
		const int USBCOM_WRITE_BMP_SABOT_PERIF = 74;
		const int USBCOM_WRITE_BMP_SCOMP_PERIF = 75;
		const int USBCOM_WRITE_BMP_MAINS_AC = 76;
		const int USBCOM_WRITE_BMP_ZONE_OK = 77;
		const int USBCOM_WRITE_BMP_GUASTI = 78;
		const int USBCOM_WRITE_BMP_ALL_INSER = 79;
		const int USBCOM_WRITE_BMP_RISPONDIT_BLINK = 80;
		const int USBCOM_WRITE_BMP_TELEASS_BLINK = 81;
		const int USBCOM_WRITE_BMP_ANTENNA_GSM_BLINK = 82;
		const int USBCOM_WRITE_BMP_CHIAVE_FALSA_BLINK = 83;
		const int USBCOM_WRITE_BMP_LINEA_TELEF_BLINK = 84;
		const int USBCOM_WRITE_BMP_SABOT_CENTRALE_BLINK = 85;
		const int USBCOM_WRITE_BMP_SABOT_PERIF_BLINK = 86;
		const int USBCOM_WRITE_BMP_SCOMP_PERIF_BLINK = 87;
		const int USBCOM_WRITE_BMP_MAINS_AC_BLINK = 88;
		const int USBCOM_WRITE_BMP_ZONE_OK_BLINK = 89;
		const int USBCOM_WRITE_BMP_GUASTI_BLINK = 90;
		const int USBCOM_WRITE_BMP_ALL_INSER_BLINK = 91;
		const int USBCOM_WRITE_LANGUAGES = 92;
		const int USBCOM_WRITE_GIF_TAST_LOCKED = 93;
		const int USBCOM_WRITE_GIF_PROXI_LOCKED = 94;
		const int USBCOM_WRITE_BMP_SIAIP_NEXUS = 95;
		const int USBCOM_WRITE_BMP_SMS_OUTGOING = 96;
		const int USBCOM_WRITE_BMP_CALL_NEXUS = 97;
		const int USBCOM_WRITE_BMP_CALL_ON_LAN = 98;
		const int USBCOM_WRITE_GIF_MACCH_FOTOGR = 99;
		const int USBCOM_WRITE_GIF_NOTA_MUSICALE = 100;
		const int USBCOM_WRITE_GIF_SELEZIONATO = 101;
		const int USBCOM_WRITE_GIF_ANNULLATO = 102;

		/// <summary>
		/// Memory and identity commands sit in a high range, well apart from the 0–102 codes above:
		/// reads start at 0x8000, writes at 0x8400 and SD card transfers at 0x8500.
		/// </summary>
		const int USBCOM_READ_SERIAL_PRODUZ = 0x8000;
		const int USBCOM_READ_GENERAL_RAM = 0x8001;
		const int USBCOM_READ_GENERAL_EEPROM = 0x8002;
		const int USBCOM_READ_GENERAL_MICRO_FLASH = 0x8003;
		const int USBCOM_READ_GENERAL_SERIAL_FLASH = 0x8004;
		const int USBCOM_READ_ALIEN_VERSIONE = 0x8005;
		const int USBCOM_READ_TASK_STACK_DATA = 0x8006;
		const int USBCOM_READ_TIPO_HARDWARE = 0x8007;
		const int USBCOM_READ_ALIEN_PROXI_ADDRESS = 0x8008;
		const int USBCOM_WRITE_SERIAL_PRODUZ = 0x8400;
		const int USBCOM_WRITE_GENERAL_RAM = 0x8401;
		const int USBCOM_WRITE_GENERAL_EEPROM = 0x8402;
		const int USBCOM_WRITE_GENERAL_SERIAL_FLASH = 0x8403;
		const int USBCOM_WRITE_RESET_SVMEMO = 0x8404;
		const int USBCOM_WRITE_FILE_TO_SDCARD = 0x8500;
		const int USBCOM_READ_FILE_FROM_SDCARD = 0x8501;

		/// <summary>
		/// Control and handshake codes fill the top of the 16-bit range, 0xFFF8 to 0xFFFF, with
		/// USBCOM_VOID at the highest value.
		/// </summary>
		const int USBCOM_STOP_TASK_DISPLY = 0xFFF8;
		const int USBCOM_RESET_ALIEN = 0xFFF9;
		const int USBCOM_KNOCK_KNOCK = 0xFFFA;
		const int USBCOM_ACK = 0xFFFB;
		const int USBCOM_NACK = 0xFFFC;
		const int USBCOM_TERMINATED = 0xFFFD;
		const int USBCOM_CONTINUE = 0xFFFE;
		const int USBCOM_VOID = 0xFFFF;

		/// <summary>
		/// Brand codes 0 to 6 are the values costruttore is compared with. They are also the item
		/// positions in comboBox2 to comboBox5, which list the brands in this order. BRAND_VOID
		/// lies outside that range.
		/// </summary>
		const byte BRAND_VOID = 0xFF;
		const byte BRAND_INIM = 0;
		const byte BRAND_LORVIVO = 1;
		const byte BRAND_BRIROLIX = 2;
		const byte BRAND_NESS = 3;
		const byte BRAND_EM4100 = 4;
		const byte BRAND_BRIRAREN = 5;
		const byte BRAND_SIM = 6;

		/// <summary>
		/// There is one mask per brand. The constructor copies the matching constant into USB_XOR
		/// for codes 1, 2, 5 and 6, sets a literal 0 for codes 0, 3 and 4, and uses USB_XOR_VOID
		/// for anything else. Several brands share the value 0.
		/// </summary>
		const byte USB_XOR_INIM = 0;
		const byte USB_XOR_LORVIVO = 90;
		const byte USB_XOR_BRIROLIX = 150;
		const byte USB_XOR_NESS = 0;
		const byte USB_XOR_EM4100 = 0;
		const byte USB_XOR_BRIRAREN = 165;
		const byte USB_XOR_SIM = 137;
		const byte USB_XOR_VOID = 255;

		private const Int32 pktLen = 512;

		/// <summary>
		/// These are paired byte buffers for nine positions, 0 to 8, each with a plain and a _GIF
		/// array. They are public and start null, since nothing in this file allocates them.
		/// </summary>
		public byte[] imgSelect0;
		public byte[] imgSelect0_GIF;
		public byte[] imgSelect1;
		public byte[] imgSelect1_GIF;
		public byte[] imgSelect2;
		public byte[] imgSelect2_GIF;
		public byte[] imgSelect3;
		public byte[] imgSelect3_GIF;
		public byte[] imgSelect4;
		public byte[] imgSelect4_GIF;
		public byte[] imgSelect5;
		public byte[] imgSelect5_GIF;
		public byte[] imgSelect6;
		public byte[] imgSelect6_GIF;
		public byte[] imgSelect7;
		public byte[] imgSelect7_GIF;
		public byte[] imgSelect8;
		public byte[] imgSelect8_GIF;
		/// <summary>
		/// The constructor gives MonitorSezioni nine entries, the same count as the imgSelect
		/// pairs.
		/// </summary>
		public bool[] MonitorSezioni;
		/// <summary>
		/// costruttore starts at 0. Nothing in this file changes it before the constructor reads
		/// it, so the first brand branch runs and USB_XOR ends at 0, unless a method called earlier
		/// in the constructor sets costruttore.
		/// </summary>
		public byte costruttore = 0;
		public byte USB_XOR = 0;
		public byte TO_BE_EM4100 = 0;
		/// <summary>
		/// With versione_sito at 1, the constructor removes tabPage1 and tabPage2 and hides the
		/// conversion controls. Any other value keeps them and fills all four brand lists.
		/// </summary>
		public byte versione_sito = 1;
		public byte sel_tastiera_manuale = 0;

		public string version = " release 5.12 ";

		public byte[] vect_uncrit = { 0xF1, 0xF2, 0x06, 0x07, 0xBD,
	0x9B, 0x9C, 0x9D, 0x9E, 0x9F, 0xB7, 0xB8, 0xB9, 0x08,
	0x03, 0xD7, 0xD8, 0xD9, 0x1E, 0x1F, 0x26, 0x27, 0xDA, 0xDB,
	0x13, 0x14, 0x17, 0x18, 0xE0, 0xE2, 0xE3, 0x00, 0x01, 0x0F,
	0x10, 0x11, 0x12, 0x04, 0x05, 0x20, 0x21, 0x22, 0xDF, 0x23,
	0x2D, 0x24, 0x25, 0x28, 0x29, 0x2A, 0x2B, 0xE1, 0x2C, 0x30,
	0x31, 0x3F, 0x40, 0x15, 0x8F, 0x90, 0x91, 0xA0, 0xA1, 0xA2,
	0x16, 0x41, 0x60, 0x45, 0x61, 0x62, 0x63, 0x5A, 0x5B, 0x5C,
	0x5D, 0x5E, 0x6C, 0x6D, 0x4A, 0x4B, 0x64, 0x65, 0x69, 0x2E,
	0x2F, 0x6A, 0x6B, 0x67, 0x68, 0x39, 0x3A, 0x3B, 0x32, 0x33,
	0x66, 0x34, 0x35, 0x36, 0x37, 0x38, 0x7F, 0x80, 0x78, 0x79,
	0x7B, 0x7C, 0x7D, 0x7E, 0x87, 0x88, 0x89, 0x8A, 0x71, 0x82,
	0x83, 0x84, 0x7A, 0x85, 0x86, 0x8B, 0x92, 0x93, 0x94, 0x95,
	0x6E, 0x6F, 0x72, 0x73, 0x77, 0x8C, 0x81, 0x8D, 0x8E, 0xA3,
	0xA4, 0xA8, 0xA9, 0xAA, 0xAB, 0xAC, 0x74, 0x75, 0x76, 0xAD,
	0xAE, 0xAF, 0xB0, 0xB1, 0xB2, 0xB3, 0xA5, 0x09, 0x02, 0xA6,
	0xA7, 0xB4, 0xB5, 0xB6, 0x96, 0x97, 0x98, 0x99, 0xC2, 0x9A,
	0x4D, 0x46, 0x47, 0x48, 0x4E, 0x4F, 0x53, 0x52, 0x58, 0xBC,
	0xBA, 0xBB, 0xD1, 0xC8, 0xCB, 0xC3, 0xC4, 0xC5, 0x70, 0xC1,
	0xCD, 0xCE, 0xCF, 0xC6, 0xC7, 0xBE, 0xBF, 0xC0, 0xCC, 0xD2,
	0xD3, 0xC9, 0xCA, 0xD5, 0xD6, 0x0A, 0x0B, 0x0C, 0x0D, 0xD0,
	0x0E, 0xE6, 0xE7, 0xE8, 0xE9, 0xEC, 0xED, 0xEE, 0xEF, 0x42,
	0x43, 0x3C, 0x3D, 0x44, 0x3E, 0x49, 0x4C, 0x59, 0x5F, 0xF0,
	0xF3, 0xD4, 0xF8, 0xF9, 0xDC, 0xDD, 0x19, 0x1A, 0x1B, 0x1C,
	0x1D, 0xDE, 0xE4, 0xE5, 0xEA, 0xEB, 0xFA, 0xFB, 0xF4, 0xF5,
	0xF6, 0xF7, 0xFC, 0xFD, 0xFE, 0x54, 0x55, 0x56, 0x57, 0x50,
	0x51, 0xFF
		};

		#region Member Variables

		private System.Windows.Forms.Button btnRefreshSerialPort;
		private System.Windows.Forms.Label lblPortaSeriale;
		private System.Windows.Forms.ComboBox cbPorte;
		private System.Windows.Forms.Button btnFont3;
		private System.Windows.Forms.Button btnFont2;
		private System.Windows.Forms.Button btnFont1;
		private System.Windows.Forms.Label lblSkin;
		private System.Windows.Forms.ComboBox cmbSkin;
		private System.Windows.Forms.Panel pnlAlien_S;
		private System.Windows.Forms.PictureBox pbB7;
		private System.Windows.Forms.PictureBox pbB6;
		private System.Windows.Forms.PictureBox pbB5;
		private System.Windows.Forms.PictureBox pbB4;
		private System.Windows.Forms.PictureBox pbB3;
		private System.Windows.Forms.PictureBox pbB2;
		private System.Windows.Forms.PictureBox pbB1;
		private System.Windows.Forms.PictureBox pbB0;
		private System.Windows.Forms.PictureBox pbSfondo;
		private System.Windows.Forms.Button btnInvia;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.Button btnDefault;
		private System.Windows.Forms.Button btnTutto;
		private System.Windows.Forms.Button btnSfondo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbModello;
		private System.Windows.Forms.PictureBox pbSfondo_G;
		private System.Windows.Forms.PictureBox pbB0_G;
		private System.Windows.Forms.PictureBox pbB1_G;
		private System.Windows.Forms.PictureBox pbB2_G;
		private System.Windows.Forms.PictureBox pbB3_G;
		private System.Windows.Forms.PictureBox pbB4_G;
		private System.Windows.Forms.PictureBox pbB5_G;
		private System.Windows.Forms.PictureBox pbB6_G;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.ProgressBar progressBar2;
		private System.Windows.Forms.PictureBox pbB7_G;
		private System.Windows.Forms.Button btnSfondo_G;
		private System.Windows.Forms.Button btnTutto_G;
		private System.Windows.Forms.Button btnDefault_G;
		private System.Windows.Forms.Button btnClear_G;
		private System.Windows.Forms.Button btnInvia_G;
		private System.Windows.Forms.Panel pnlAlien_G;
		private System.Windows.Forms.Button btnLingua;
		private System.Windows.Forms.ProgressBar progressBar3;
		private System.Windows.Forms.Label lblInfo_S;
		private System.Windows.Forms.Label lblInfo_G;
		private System.Windows.Forms.Button btnIcone;

		private int iSkin = 0;
		private System.Windows.Forms.Button btnTrasfLingua;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Button btnRefreshSerialPort1;
		private System.Windows.Forms.Label lblPortaSeriale1;
		private System.Windows.Forms.ComboBox cbPorte1;
		private System.Windows.Forms.TextBox txtRes;
		private System.Windows.Forms.TextBox txtByteLen;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtAddress;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cbComandi;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rbEsa;
		private System.Windows.Forms.RadioButton rbDec;
		private System.Windows.Forms.RadioButton rbAscii;
		private System.Windows.Forms.TextBox txtAllineamento;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TextBox txtInfo;
		private System.Windows.Forms.Button btnAggiornaFirmware;
		private System.Windows.Forms.ProgressBar progressBar4;
		private System.Windows.Forms.ProgressBar progressBar5;
		private System.Windows.Forms.ComboBox cmbPorte;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lblModello;
		private System.Windows.Forms.Button button7;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox comboBox2;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.ComboBox comboBox3;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.ComboBox comboBox4;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.ComboBox comboBox5;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// The constructor argument replaces this default. CaricaComboComandi recognises only ITA
		/// and ENG.
		/// </summary>
		private string gsLanguage = "ITA";
		/// <summary>
		/// The message strings start empty, so any one shown before it is assigned displays as
		/// blank text.
		/// </summary>
		private string sMsgInviaNuovoFW = "";
		private string sMsgAttesaRisposta = "";
		private string sMsgDispNonRisponde = "";
		private string sMsgRispostaArrivata = "";
		private string sMsgErroreComunicazione = "";
		private string sMsgErroreApPortaSerile = "";
		private string sMsgNuoviFilesNOTOK = "";
		private string sMsgProceduraOk = "";
		private string sMsgErrSelezioneTast = "";
		private string sMsgErrTastieraNonAggiornabile = "";
		private string sMsgLogoInviato = "";
		private string sMsgFileStringheNOTOK = "";
		private string sMsgConversioneTastiera = "";
		private string sMsgErroreConversioneTastiera = "";
		private string gsPort = "";
		private int Sleep_Blocchi = 20;
		private int Sleep_File = 200;

		#endregion
		/// <summary>
		/// Costruttore della classe.
		/// </summary>
		public Living_Alien(string _language)
		{
			// The language has to be stored before the combo loaders and ImpostaLingua run,
			// because CaricaComboComandi switches on it.
			gsLanguage = _language;
			InitializeComponent();
			// The array is allocated here, before ClearMonitorSezioni, so that call has nine
			// entries to work on.
			MonitorSezioni = new bool[] { false, false, false, false, false, false, false, false, false };
			ClearMonitorSezioni();
			// Both port lists come from the same system port names, each passed through
			// VerificaPortaSeriale.
			CaricaPorteSeriali(cbPorte);
			CaricaPorteSeriali(cbPorte1);
			CaricaComboComandi(cbComandi);
			// Both model lists are built from costruttore as it stands at this point. The
			// versione_sito branch below rebuilds cmbModello once more.
			CaricaComboModello(cmbModello);
			CaricaComboModello(
				this.comboBox1);
			CaricaComboSkin(cmbSkin);
			ImpostaLingua();
			// Index 0 needs at least one command in the list. Only ITA and ENG add any, so with
			// another language the list is empty and this setter throws
			// ArgumentOutOfRangeException.
			cbComandi.SelectedIndex = 0;
			lblModello.Hide();
			comboBox1.Hide();
			// Maps the brand code to a mask and a label. Codes 0, 3 and 4 share a zero mask and
			// differ only in label; 1, 2, 5 and 6 each take their own USB_XOR constant; any other
			// code gets USB_XOR_VOID and an error label. For example, costruttore 5 gives USB_XOR
			// 165 and costruttore 1 gives 90.
			if ((costruttore == 0) || (costruttore == 3) || (costruttore == 4))
			{
				USB_XOR = 0;
				if (costruttore == 0) label7.Text = "ZENTRIX"; else if (costruttore == 3) label7.Text = "KORVEX"; else label7.Text = "EM4100";
			}
			else if (costruttore == 2)
			{
				USB_XOR = USB_XOR_BRIROLIX;
				label7.Text = "BRIROLIX";
			}
			else if (costruttore == 1)
			{
				USB_XOR = USB_XOR_LORVIVO;
				label7.Text = "LORVIVO";
			}
			else if (costruttore == 5)
			{
				USB_XOR = USB_XOR_BRIRAREN;
				label7.Text = "ALL_SYSTEM";
			}
			else if (costruttore == 6)
			{
				USB_XOR = USB_XOR_SIM;
				label7.Text = "SIM";
			}
			else
			{
				USB_XOR = USB_XOR_VOID;
				label7.Text = "ERRORE COSTRUTTORE!!";
			}
			// When versione_sito is 1, two tabs are dropped, the conversion controls are hidden
			// and comboBox5 shows the brand fixed by costruttore. Otherwise all four brand combos
			// are filled and each starts at brand code 0.
			if (versione_sito == 1)
			{
				tabControl1.TabPages.Remove(tabPage1);
				tabControl1.TabPages.Remove(tabPage2);
				label9.Hide(); comboBox2.Hide(); button1.Hide(); comboBox5.Hide(); label15.Hide();
				comboBox5.Items.Clear();
				comboBox5.Items.Add("ZENTRIX");
				comboBox5.Items.Add("LORVIVO");
				comboBox5.Items.Add("BRIROLIX");
				comboBox5.Items.Add("KORVEX");
				comboBox5.Items.Add("EM4100");
				comboBox5.Items.Add("BRIRAREN");
				comboBox5.Items.Add("SIM");
				// The items were added in brand-code order, so the index equals costruttore. The
				// setter needs costruttore between 0 and 6 and throws ArgumentOutOfRangeException
				// for anything else.
				comboBox5.SelectedIndex = costruttore;
				if (costruttore == 0) comboBox5.SelectedIndex = 0;
				else if (costruttore == 2) comboBox5.SelectedIndex = 2;
				else if (costruttore == 1) comboBox5.SelectedIndex = 1;
				else if (costruttore == 3) comboBox5.SelectedIndex = 3;
				else if (costruttore == 4) comboBox5.SelectedIndex = 4;
				else if (costruttore == 5) comboBox5.SelectedIndex = 5;
				else if (costruttore == 6) comboBox5.SelectedIndex = 6;
				// Rebuilds cmbModello from costruttore. CaricaComboModello clears the list first,
				// so a second call leaves no duplicate entries.
				CaricaComboModello(cmbModello);
			}
			else
			{
				// label9 takes sMsgConversioneTastiera, which stays blank unless something earlier
				// in the constructor assigned it.
				label9.Text = sMsgConversioneTastiera;
				// comboBox2, comboBox3, comboBox4 and comboBox5 each get the same seven brand
				// names in brand-code order, so an item's index is its brand code.
				comboBox2.Items.Clear();
				comboBox2.Items.Add("ZENTRIX");
				comboBox2.Items.Add("LORVIVO");
				comboBox2.Items.Add("BRIROLIX");
				comboBox2.Items.Add("KORVEX");
				comboBox2.Items.Add("EM4100");
				comboBox2.Items.Add("BRIRAREN");
				comboBox2.Items.Add("SIM");
				comboBox2.SelectedIndex = 0;
				comboBox3.Items.Clear();
				comboBox3.Items.Add("ZENTRIX");
				comboBox3.Items.Add("LORVIVO");
				comboBox3.Items.Add("BRIROLIX");
				comboBox3.Items.Add("KORVEX");
				comboBox3.Items.Add("EM4100");
				comboBox3.Items.Add("BRIRAREN");
				comboBox3.Items.Add("SIM");
				comboBox3.SelectedIndex = 0;
				comboBox4.Items.Clear();
				comboBox4.Items.Add("ZENTRIX");
				comboBox4.Items.Add("LORVIVO");
				comboBox4.Items.Add("BRIROLIX");
				comboBox4.Items.Add("KORVEX");
				comboBox4.Items.Add("EM4100");
				comboBox4.Items.Add("BRIRAREN");
				comboBox4.Items.Add("SIM");
				comboBox4.SelectedIndex = 0;
				comboBox5.Items.Clear();
				comboBox5.Items.Add("ZENTRIX");
				comboBox5.Items.Add("LORVIVO");
				comboBox5.Items.Add("BRIROLIX");
				comboBox5.Items.Add("KORVEX");
				comboBox5.Items.Add("EM4100");
				comboBox5.Items.Add("BRIRAREN");
				comboBox5.Items.Add("SIM");
				comboBox5.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Fills the command list in the language held by gsLanguage. Both branches add the same
		/// thirteen commands in the same order, so a given SelectedIndex means the same command in
		/// either language. Any other language leaves the list cleared and empty.
		/// </summary>
		private void CaricaComboComandi(ComboBox cmb)
		{
			cmb.Items.Clear();
			switch (gsLanguage)
			{
				case "ITA":
					cmb.Items.Add("Lettura seriale Produzione");
					cmb.Items.Add("Lettura RAM/SDRAM");
					cmb.Items.Add("Lettura EEPROM");
					cmb.Items.Add("Lettura MICRO_FLASH");
					cmb.Items.Add("Lettura SERIAL_FLASH");
					cmb.Items.Add("Lettura versione e Tipo Tastiera");
					cmb.Items.Add("Lettura stack tasks");
					cmb.Items.Add("Lettura tipo hardware");
					cmb.Items.Add("Scrittura #seriale");
					cmb.Items.Add("Scrittura RAM/SDRAM");
					cmb.Items.Add("Scrittura EEPROM");
					cmb.Items.Add("Scrittura SERIAL_FLASH");
					cmb.Items.Add("Lettura indirizzo tastiera e lettore");
					break;
				case "ENG":
					cmb.Items.Add("Read serial Production #");
					cmb.Items.Add("Read RAM/SDRAM");
					cmb.Items.Add("Read EEPROM");
					cmb.Items.Add("Read MICRO_FLASH");
					cmb.Items.Add("Read SERIAL_FLASH");
					cmb.Items.Add("Read keypad type and version");
					cmb.Items.Add("Read task stack data");
					cmb.Items.Add("Read hardware type");
					cmb.Items.Add("Write #serial");
					cmb.Items.Add("Write RAM/SDRAM");
					cmb.Items.Add("Write EEPROM");
					cmb.Items.Add("Write SERIAL_FLASH");
					cmb.Items.Add("Read keypad and proxi address");
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Returns true when the whole string parses as a float under the current culture; the
		/// parsed value is discarded. VerificaPortaSeriale calls it one character at a time to keep
		/// only the numeric characters.
		/// </summary>
		public static bool IsNumeric(string s)
		{
			float output;
			return float.TryParse(s, out output);
		}

		/// <summary>
		/// Normalises a port name to COM plus a number. It drops the first three characters, keeps
		/// the characters IsNumeric accepts and rebuilds the name from their byte value; for
		/// example, COM07 gives "07", then 7, so COM7. A name of three characters or fewer, or one
		/// with no numeric characters after the prefix, gives the default COM1. So does one whose
		/// number exceeds 255, because Convert.ToByte throws and the empty catch swallows it. A
		/// null name throws on Length inside the try and also gives COM1.
		/// </summary>
		public string VerificaPortaSeriale(string seriale)
		{
			string res="1";
			string resultNumber = "";
			string seriale_temp="";
			try
			{
				if ((seriale != "") && (seriale.Length > 3))
				{
					seriale_temp = seriale.Substring(3);
					// Each character is tested on its own and the kept ones are concatenated, so
					// separate digit runs join: COM1a2 keeps "12" and becomes COM12.
					for (byte i = 0; i < seriale_temp.Length; i++)
					{
						if (IsNumeric(seriale_temp.Substring(i, 1))) resultNumber += seriale_temp.Substring(i, 1);
					}
					seriale_temp = resultNumber;
					if (seriale_temp != "") res = Convert.ToByte(seriale_temp).ToString();
				}
			}
			catch { }
			return "COM" + res;
		}

		/// <summary>
		/// Fills the combo with every port name the system reports, each normalised first. The list
		/// is cleared beforehand and stays empty when there are no ports. Two names that normalise
		/// to the same string are both added.
		/// </summary>
		private void CaricaPorteSeriali(System.Windows.Forms.ComboBox cmb)
		{
			cmb.Items.Clear();
			string[] lista = SerialPort.GetPortNames();
			foreach (string porta in lista)
			{
				cmb.Items.Add(VerificaPortaSeriale(porta));
			}
		}

		/// <summary>
		/// Lists the keypad models for the current costruttore. Codes 0, 3, 4 and 5 share two
		/// models, codes 1 and 6 each get two of their own, and code 2 gets one. Brand 5 shares the
		/// model list of 0, 3 and 4 even though the constructor gives it its own mask.
		/// </summary>
		private void CaricaComboModello(System.Windows.Forms.ComboBox cmb)
		{
			cmb.Items.Clear();
			if ((costruttore == 0) || (costruttore == 3) || (costruttore == 4) || (costruttore == 5))
			{
				cmb.Items.Add("Alien S");
				cmb.Items.Add("Alien G");
			}
			else if (costruttore == 1)
			{
				cmb.Items.Add("Q_Touch piccola");
				cmb.Items.Add("Q_Touch grande");
			}
			else if (costruttore == 2)
			{
				cmb.Items.Add("PROGRESS");
			}
			else if (costruttore == 6)
			{
				cmb.Items.Add("ProTouch piccola");
				cmb.Items.Add("ProTouch grande");
			}
			// Index 0 needs a non-empty list, so costruttore must be one of the codes handled
			// above. Any other value leaves the list empty and this setter throws
			// ArgumentOutOfRangeException.
			cmb.SelectedIndex = 0;
		}

		/// <summary>
		/// Offers three skins at positions 0 to 2 and always starts on the first. The list is
		/// cleared first, so repeated calls leave no duplicate entries.
		/// </summary>
		private void CaricaComboSkin(System.Windows.Forms.ComboBox cmb)
		{
			cmb.Items.Clear();
			cmb.Items.Add("Skin1"); //0
			cmb.Items.Add("Skin2"); //1
			cmb.Items.Add("Skin3"); //2
			cmb.SelectedIndex = 0;
		}
	}
}
