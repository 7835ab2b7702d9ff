/*
 * One test for each of the window's jobs, through its controls and against the simulated
 * keypad.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Alien_apps.Tests
{
	/// <summary>
	/// Tests each job of the window end to end, and every test runs its body through Banco.Su on a
	/// separate STA thread. A test that needs the keypad starts it with a brand, model and version,
	/// picks COM7 and raises the control events. It then compares what the keypad logged (command,
	/// length and mask per transfer, in order of arrival), the payloads it saved and the message
	/// box texts. completa: true builds FinestraCompleta, which has the brand lists and every page,
	/// while the default window keeps only the update page.
	/// </summary>
	public class LavoriTest
	{
		[Theory]
		[InlineData("ITA", "Aggiornamento tastiera", "Aggiornamento firmware\n release 5.12 ", "Porta COM di comunicazione")]
		[InlineData("ENG", "Update keyboard", "Update firmware\n release 5.12 ", "Communication COM port")]
		public void Avvio_MostraLeDicitureDellaLinguaESoloLaPaginaDiAggiornamento(string lingua, string titolo, string firmware, string porta)
		{
			Banco.Su(b =>
			{
				Assert.Equal(titolo, b.Finestra.Text);
				Assert.Equal(firmware, b.Controllo<Button>("btnAggiornaFirmware").Text);
				Assert.Equal(porta, b.Controllo<Label>("label6").Text);
				Assert.Equal(porta, b.Controllo<Label>("lblPortaSeriale1").Text);
				TabControl schede = b.Controllo<TabControl>("tabControl1");
				// Comparing against a one-element array checks that tabPage3 is the only page
				// left, not just that it is present.
				Assert.Equal(new[] { b.Controllo<TabPage>("tabPage3") }, schede.TabPages.Cast<TabPage>());
			}, lingua: lingua);
		}

		[Fact]
		public void ListePorte_MostranoCOM7_SiRiempionoColRefresh_ESceltaVaAlloScambioSuccessivo()
		{
			Banco.Su(b =>
			{
				b.Tastiera();
				// Each list is emptied first, so finding COM7 afterwards shows that its own
				// refresh button filled it, and each choice must land in the one shared gsPort
				// field.
				foreach (var (lista, refresh) in new[] { ("cbPorte", "btnRefreshSerialPort"), ("cbPorte1", "btnRefreshSerialPort1"), ("cmbPorte", "button7") })
				{
					ComboBox cmb = b.Controllo<ComboBox>(lista);
					cmb.Items.Clear();
					b.Click(refresh);
					Assert.Contains("COM7", cmb.Items.Cast<string>());
					b.Scegli(lista, "COM7");
					Assert.Equal("COM7", b.Campo("gsPort"));
				}
				// No port is chosen again, so this read goes through the COM7 that the loop's last
				// choice set.
				b.Scegli("cbComandi", 5);
				b.Click("button3");
				// The version text "Alien S" in hexadecimal, the view chosen at start.
				Assert.StartsWith("41 6C 69 65 6E 20 53 ", b.Controllo<TextBox>("txtRes").Text);
			}, completa: true);
		}
		/// <summary>
		/// These commands appear in ascending order after 92 in the firmware and brand-conversion
		/// sequences, while the icon upload sends the same numbers in another order.
		/// </summary>
		static readonly int[] NuoviFile = { 93, 94, 95, 96, 97, 98, 99, 100, 101, 102 };

		[Fact]
		public void AggiornamentoFirmware_TastieraRiconosciuta_SequenzaCompletaEMessaggioDiSuccesso()
		{
			Banco.Su(b =>
			{
				b.Tastiera(0, "S", "5.12");
				b.Porta();
				b.Click("btnAggiornaFirmware");
				// The keypad accepts 65530 and 65529 as transfer openers like any command up to
				// 102, so they are logged like the file commands.
				Assert.Equal(new[] { 65530, 0, 1, 65530, 92, 65529 }.Concat(NuoviFile), b.Comandi());
				// Both firmware parts exceed one packet, so their exact lengths survive and can be
				// checked.
				Assert.Equal(1000, b.Dati(0).Length);
				Assert.Equal(2000, b.Dati(1).Length);
				Assert.Equal(File.ReadAllBytes("stringhe_alien.bin"), b.Dati(92));
				Assert.Equal(File.ReadAllBytes("25_siaip_nexus.bmp"), b.Dati(95));
				Assert.Equal(new[] { "AGGIORNAMENTO COMPLETATO CON SUCCESSO!" }, b.Messaggi);
			});
		}

		[Fact]
		public void InviaLogo_IlFileScelto_VaComeComandi19_38_57_PoiReset()
		{
			Banco.Su(b =>
			{
				b.Tastiera();
				b.Porta();
				b.FileDaScegliere = Path.Combine(Banco.Cartella, "Skins", "Skin1", "1_dk.jpg");
				b.Click("button4");
				Assert.Equal(new[] { 19, 38, 57, 65529 }, b.Comandi());
				// The file is compared without ComeRicevuto, which works only because 1_dk.jpg is
				// at least 512 bytes and arrives whole.
				Assert.Equal(File.ReadAllBytes(b.FileDaScegliere), b.Dati(57));
				// This message appears only when all three skin sends return true.
				Assert.Equal(new[] { "Logo inviato con successo!" }, b.Messaggi);
			});
		}

		[Fact]
		public void ConversioneMarchio_DaZeroASei_FirmwareConMaschera0_StringheEFileConMaschera137()
		{
			Banco.Su(b =>
			{
				// The keypad switches to brand 6 after saving command 1, and Salva logs before
				// switching, so commands 0 and 1 show mask 0 and everything after shows 137.
				b.Tastiera(0, "S", "5.12", dopo: 6);
				b.Porta();
				b.Scegli("comboBox2", 6);
				b.Click("button1");
				var ricevuti = b.Ricevuti();
				Assert.Equal(new[] { 0, 1, 65530, 92 }.Concat(NuoviFile), ricevuti.Select(r => r[0]));
				Assert.Equal(new[] { 0, 0 }, ricevuti.Take(2).Select(r => r[2]));
				Assert.All(ricevuti.Skip(2), r => Assert.Equal(137, r[2]));
				Assert.Equal(1500, b.Dati(0).Length);
				Assert.Equal(2500, b.Dati(1).Length);
				Assert.Equal(File.ReadAllBytes("stringhe_alien_SIM.bin"), b.Dati(92));
				Assert.Equal(new[] { "AGGIORNAMENTO COMPLETATO CON SUCCESSO!" }, b.Messaggi);

				// Brand 2 has no G images: a G keypad is refused, nothing is sent and the mask
				// stays the one before the click.
				b.Tastiera(1, "G");
				b.Scegli("comboBox2", 2);
				b.Click("button1");
				Assert.Equal("ERRORE! Conversione impossibile!", b.Messaggi.Last());
				Assert.Empty(b.Comandi());
				Assert.Equal((byte)0, b.Campo("USB_XOR"));
			}, completa: true);
		}

		[Fact]
		public void SceltaMarchio_LaMascheraScelta_ELaQuelloCheUsaLoScambioSuccessivo()
		{
			Banco.Su(b =>
			{
				// The keypad only understands mask 137, and a packet sent under another key fails
				// its header or checksum test and is dropped. Every logged transfer with 137
				// therefore shows that each exchange used the key set by the combo changed last
				// before it.
				b.Tastiera(6);
				b.Porta();
				b.Scegli("comboBox5", 6);
				b.FileDaScegliere = Path.Combine(Banco.Cartella, "Icons", "caldaia.gif");
				b.Click("button4");
				b.Scegli("comboBox4", 0);
				b.Scegli("comboBox3", 6);
				b.Click("btnFont1");
				b.Scegli("comboBox5", 0);
				b.Scegli("comboBox4", 6);
				b.Scegli("cbComandi", 5);
				b.Click("button3");
				var ricevuti = b.Ricevuti();
				Assert.Equal(new[] { 19, 38, 57, 65529, 59, 62, 65529 }, ricevuti.Select(r => r[0]));
				Assert.All(ricevuti, r => Assert.Equal(137, r[2]));
				// "ProTouch" in hexadecimal: the read arrived with brand 6's mask.
				Assert.StartsWith("50 72 6F 54 6F 75 63 68 ", b.Controllo<TextBox>("txtRes").Text);
			}, completa: true);
		}

		/// <summary>
		/// Writes a red square JPEG of the given side into the test folder, overwriting any earlier
		/// one, so the chosen image differs from the skin's default.
		/// </summary>
		static string ImmaginePropria(int lato)
		{
			string file = Path.Combine(Banco.Cartella, "propria" + lato + ".jpg");
			using (Bitmap bmp = new Bitmap(lato, lato))
			{
				using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.Red);
				bmp.Save(file, ImageFormat.Jpeg);
			}
			return file;
		}

		[Fact]
		public void ModificaSkin_ModelloSkinDoppioClickDefaultCancellaSfondo()
		{
			Banco.Su(b =>
			{
				b.Scegli("cmbModello", 1);
				Assert.True(b.Controllo<Panel>("pnlAlien_G").Visible && !b.Controllo<Panel>("pnlAlien_S").Visible);
				b.Scegli("cmbModello", 0);
				Assert.True(b.Controllo<Panel>("pnlAlien_S").Visible && !b.Controllo<Panel>("pnlAlien_G").Visible);
				b.Scegli("cmbSkin", 1);
				byte[] predefinita = File.ReadAllBytes(Path.Combine("Skins", "Skin2", "2_b3.jpg"));
				Assert.Equal(predefinita, b.Finestra.imgSelect3);
				Assert.Equal(File.ReadAllBytes(Path.Combine("Skins", "Skin2", "2_in.gif")), b.Finestra.imgSelect8_GIF);

				Panel pannello = b.Controllo<Panel>("pnlAlien_S");
				// Index 0 is the top of the WinForms z-order, so btnSfondo brings the background
				// to the front, and btnTutto sends it to the back.
				b.Click("btnSfondo");
				Assert.Equal(0, pannello.Controls.GetChildIndex(b.Controllo<PictureBox>("pbSfondo")));
				b.Click("btnTutto");
				Assert.Equal(pannello.Controls.Count - 1, pannello.Controls.GetChildIndex(b.Controllo<PictureBox>("pbSfondo")));

				b.Click("btnClear");
				Assert.Null(b.Finestra.imgSelect3);
				// btnClear must also reset every section flag, not just the image.
				Assert.DoesNotContain(true, b.Finestra.MonitorSezioni);
				b.Click("btnDefault");
				Assert.Equal(predefinita, b.Finestra.imgSelect3);

				b.FileDaScegliere = ImmaginePropria(40);
				// The double click opens the file dialog, where the timer in Banco types
				// FileDaScegliere and presses Open.
				b.DoppioClick("pbB3");
				byte[] propria = b.Finestra.imgSelect3;
				Assert.NotEqual(predefinita, propria);
				b.Tastiera();
				b.Porta("cbPorte");
				b.Click("btnInvia");
				// A section image goes out as command 24, and ComeRicevuto covers both sizes:
				// whole from 512 bytes, otherwise padded to 500.
				Assert.Equal(Banco.ComeRicevuto(propria), b.Dati(24));
				Assert.Empty(b.Messaggi);
			}, completa: true);
		}

		[Fact]
		public void InviaSkin_SezioniConGif_PoiSdEInDellaSkin_PoiReset_PerSeG()
		{
			Banco.Su(b =>
			{
				b.Tastiera();
				b.Porta("cbPorte");
				b.Scegli("cmbSkin", 1);
				b.Click("btnInvia");
				// For n from 0 to 8 the order is 21+n then 30+n, for example 21, 30, 22, 31
				// through 29, 38, then 39, then 38 again and the reset. Dati(38) therefore holds
				// the last of the two sends.
				int[] attesi = Enumerable.Range(0, 9).SelectMany(n => new[] { 21 + n, 30 + n }).Concat(new[] { 39, 38, 65529 }).ToArray();
				Assert.Equal(attesi, b.Comandi());
				Assert.Equal(Banco.ComeRicevuto(File.ReadAllBytes(Path.Combine("Skins", "Skin2", "2_sd.gif"))), b.Dati(39));
				Assert.Equal(File.ReadAllBytes(Path.Combine("Skins", "Skin2", "2_dk.jpg")), b.Dati(29));

				b.Scegli("cmbModello", 1);
				b.Scegli("cmbSkin", 2);
				b.Click("btnInvia_G");
				// The keypad is not restarted, so the G commands, each 19 higher than the S ones,
				// are appended to the first list.
				attesi = attesi.Concat(Enumerable.Range(0, 9).SelectMany(n => new[] { 40 + n, 49 + n })).Concat(new[] { 58, 57, 65529 }).ToArray();
				Assert.Equal(attesi, b.Comandi());
				Assert.Equal(Banco.ComeRicevuto(File.ReadAllBytes(Path.Combine("Skins", "Skin3_G", "3_sd.gif"))), b.Dati(58));
				Assert.Equal(File.ReadAllBytes(Path.Combine("Skins", "Skin3_G", "3_dk.jpg")), b.Dati(48));
			}, completa: true);
		}

		[Fact]
		public void InviaFont_EuropeoEGrecoDiOgniFont_PoiReset()
		{
			Banco.Su(b =>
			{
				b.Tastiera();
				b.Porta("cbPorte");
				b.Click("btnFont1");
				b.Click("btnFont2");
				b.Click("btnFont3");
				// Each font button sends two files, such as 59 with 62 for the first, then a
				// reset.
				Assert.Equal(new[] { 59, 62, 65529, 60, 63, 65529, 61, 64, 65529 }, b.Comandi());
				Assert.Equal(Banco.ComeRicevuto(File.ReadAllBytes(Path.Combine("Font", "f3_gr.sif"))), b.Dati(64));
			}, completa: true);
		}

		[Fact]
		public void InviaStringhe_CsvDelMarchioConVirgoletteEVirgoleAZero_Comando92_PoiReset()
		{
			Banco.Su(b =>
			{
				// A brand 1 keypad with comboBox3 index 1 makes the window's key match the
				// keypad's mask, otherwise nothing would be logged.
				b.Tastiera(1);
				b.Porta("cbPorte");
				b.Scegli("comboBox3", 1);
				b.Click("btnLingua");
				Assert.Equal(new[] { 92, 65529 }, b.Comandi());
				byte[] atteso = File.ReadAllBytes(Path.Combine("Lingue", "stringhe_alien_LORVIVO.csv"))
					.Select(x => x == '"' || x == ',' ? (byte)0 : x).ToArray();
				Assert.Equal(atteso, b.Dati(92));
			}, completa: true);
		}

		[Fact]
		public void GeneraBin_AccantoAlCsv_VirgoletteEVirgoleANul_UnaRigaPerRiga()
		{
			Banco.Su(b =>
			{
				string bin = Path.Combine("Lingue", "stringhe_alien_SIM.bin");
				// Deleting the file first makes the comparison prove that the button wrote it
				// anew.
				File.Delete(bin);
				b.Scegli("comboBox3", 6);
				b.Click("btnTrasfLingua");
				// ReadAllLines drops the line ends, so the expected text ends each row with a bare
				// newline.
				string atteso = string.Concat(File.ReadAllLines(Path.Combine("Lingue", "stringhe_alien_SIM.csv"))
					.Select(r => r.Replace('"', '\0').Replace(',', '\0') + "\n"));
				Assert.Equal(atteso, File.ReadAllText(bin));
			}, completa: true);
		}

		[Fact]
		public void InviaAltreIcone_I37FileSottoIloroComandi_PoiReset()
		{
			Banco.Su(b =>
			{
				b.Tastiera();
				b.Porta("cbPorte");
				b.Click("btnIcone");
				// 27 commands from 65 to 91 come first, then ten more in this fixed order and the
				// reset.
				int[] attesi = Enumerable.Range(65, 27).Concat(new[] { 95, 96, 97, 98, 93, 94, 99, 100, 101, 102, 65529 }).ToArray();
				Assert.Equal(attesi, b.Comandi());
				Assert.Equal(File.ReadAllBytes(Path.Combine("Icons", "01_rispondi.bmp")), b.Dati(68));
				Assert.Equal(File.ReadAllBytes(Path.Combine("Icons", "24_ledinser_blnk.bmp")), b.Dati(91));
			}, completa: true);
		}

		[Fact]
		public void ConsoleServizio_ScritturaPoiLettura_InEsadecimaleDecimaleETesto()
		{
			Banco.Su(b =>
			{
				b.Tastiera();
				b.Porta("cbPorte1");
				// Key 0 matches the brand 0 keypad, which starts with mask 0.
				b.Scegli("comboBox4", 0);
				b.Scegli("cbComandi", 9);
				b.Controllo<TextBox>("txtAddress").Text = "0x10";
				b.Controllo<TextBox>("txtByteLen").Text = "16";
				b.Click("button3");
				b.Scegli("cbComandi", 1);
				b.Controllo<TextBox>("txtAddress").Text = "16";
				// Address 16 equals the 0x10 written above, and an alignment of 8 splits the 16
				// bytes into two lines of 8.
				b.Controllo<TextBox>("txtAllineamento").Text = "8";
				string riga(string x) { return string.Concat(Enumerable.Repeat(x, 8)); }
				foreach (var (vista, atteso) in new[] { ("rbEsa", riga("37 ")), ("rbDec", riga("055 ")), ("rbAscii", riga("7")) })
				{
					b.Controllo<RadioButton>(vista).Checked = true;
					b.Click("button3");
					Assert.Equal(atteso + "\n" + atteso, b.Controllo<TextBox>("txtRes").Text.Replace("\r\n", "\n"));
				}
				// Only the write appears, because the keypad logs memory writes and file transfers
				// but not reads.
				Assert.Equal(new[] { 0x8401 }, b.Comandi());
				Assert.Empty(b.Messaggi);
			}, completa: true);
		}
	}
}
