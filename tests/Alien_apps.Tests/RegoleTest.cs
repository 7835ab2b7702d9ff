/*
 * The rules the jobs rest on: identifying the keypad in the update, splitting transfers into
 * packets and the input checks of the service console.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Alien_apps.Tests
{
	public class RegoleTest
	{
		/// <summary>
		/// The ten values that the update tests expect after the fixed opening commands, in this
		/// order.
		/// </summary>
		static readonly int[] NuoviFile = { 93, 94, 95, 96, 97, 98, 99, 100, 101, 102 };

		// Every mask leads to its brand and model (seen from the images sent); version 2.00 takes
		// the delete_all updater, a version below 2.00 adds the memory command.
		[Theory]
		[InlineData(1, "G", "1.99", 90, 1110, 2110, true)]
		[InlineData(2, "S", "5.12", 150, 1600, 2600, false)]
		[InlineData(5, "G", "2.00", 165, 1030, 2410, false)]
		[InlineData(6, "S", "5.12", 137, 1500, 2500, false)]
		public void Aggiornamento_RiconosceMarchioModelloEVersione(int marchio, string modello, string versione, int maschera, int updater, int firmware, bool memoria)
		{
			Banco.Su(b =>
			{
				b.Tastiera(marchio, modello, versione);
				b.Porta();
				b.Scegli("comboBox5", marchio);
				b.Click("btnAggiornaFirmware");
				var ricevuti = b.Ricevuti();
				// Six fixed values, then 0x8404 only when memoria is true, then NuoviFile; the
				// first row expects 17 values and the other rows expect 16.
				int[] attesi = new[] { 65530, 0, 1, 65530, 92, 65529 }.Concat(memoria ? new[] { 0x8404 } : new int[0]).Concat(NuoviFile).ToArray();
				Assert.Equal(attesi, ricevuti.Select(r => r[0]));
				// Every received record must carry the mask of the identified keypad at index 2,
				// not only the first one.
				Assert.All(ricevuti, r => Assert.Equal(maschera, r[2]));
				// The two data blocks are checked by length alone: block 0 against updater and
				// block 1 against firmware.
				Assert.Equal(updater, b.Dati(0).Length);
				Assert.Equal(firmware, b.Dati(1).Length);
				Assert.Equal(new[] { "AGGIORNAMENTO COMPLETATO CON SUCCESSO!" }, b.Messaggi);
			});
		}

		// Brand 0 identified (same mask as 4) but 4 chosen.
		[Fact]
		public void Aggiornamento_TastieraDiAltroMarchio_RifiutataColSuoMessaggio()
		{
			Banco.Su(b =>
			{
				b.Tastiera(0, "S");
				b.Porta();
				b.Scegli("comboBox5", 4);
				b.Click("btnAggiornaFirmware");
				Assert.Equal(new[] { "ATTENZIONE! Marchio di tastiera non congruente. Impossibile aggiornare." }, b.Messaggi);
				// Only the first command goes out: after the brand mismatch nothing else is sent.
				Assert.Equal(new[] { 65530 }, b.Comandi());
			});
		}

		/// <summary>
		/// Covers a two-click flow: the first click cannot identify the model, and the second click
		/// updates the model picked by hand.
		/// </summary>
		[Fact]
		public void Aggiornamento_TastieraNonRiconosciuta_SceltaManuale_IlClicSuccessivoAggiornaIlModelloScelto()
		{
			Banco.Su(b =>
			{
				b.Tastiera(0, "X");
				b.Porta();
				b.Click("btnAggiornaFirmware");
				Assert.StartsWith("ATTENZIONE! Non è possibile determinare", b.Messaggi.Single());
				// The first click must show both the model combo box and its label, so the user
				// can choose.
				Assert.True(b.Controllo<ComboBox>("comboBox1").Visible && b.Controllo<Label>("lblModello").Visible);
				b.Scegli("comboBox1", 1);
				b.Click("btnAggiornaFirmware");
				// Index 1 gives the same full sequence as the 1.99 row, with the memory command
				// 0x8404.
				Assert.Equal(new[] { 65530, 0, 1, 65530, 92, 65529, 0x8404 }.Concat(NuoviFile), b.Comandi());
				Assert.Equal(1010, b.Dati(0).Length);
				Assert.Equal(2010, b.Dati(1).Length);
				Assert.Equal("AGGIORNAMENTO COMPLETATO CON SUCCESSO!", b.Messaggi.Last());
				// The model combo box is hidden again once the update ends.
				Assert.False(b.Controllo<ComboBox>("comboBox1").Visible);
			});
		}

		// A file that ends exactly on a packet boundary (996 + 4 = 2 x 500) and one a byte past
		// it arrive whole.
		[Fact]
		public void Trasferimento_FineSulConfineEUnByteOltre_ArrivanoInteri()
		{
			Banco.Su(b =>
			{
				b.Tastiera();
				b.Porta();
				// 996 fills exactly two packets; 997 + 4 = 1001, so one byte spills into a third
				// packet.
				foreach (int lunghezza in new[] { 996, 997 })
				{
					// The cast wraps modulo 256, so the bytes vary and any lost or misplaced byte
					// fails the comparison; for example i = 37 gives 259, which becomes 3.
					byte[] dati = Enumerable.Range(0, lunghezza).Select(i => (byte)(i * 7)).ToArray();
					b.FileDaScegliere = Path.Combine(Banco.Cartella, "logo" + lunghezza);
					File.WriteAllBytes(b.FileDaScegliere, dati);
					b.Click("button4");
					b.Ricevuti();
					Assert.Equal(dati, b.Dati(19));
				}
			});
		}

		[Fact]
		public void Trasferimento_FileOltreIlLimite_RifiutatoPrimaDiInviare_EPortaNonApribile()
		{
			Banco.Su(b =>
			{
				b.Tastiera();
				b.Porta();
				b.FileDaScegliere = Path.Combine(Banco.Cartella, "logo20477");
				File.WriteAllBytes(b.FileDaScegliere, new byte[20477]);
				b.Click("button4");
				// The oversized file gets exactly this one message and nothing else.
				Assert.Equal(new[] { "Il file è troppo grande" }, b.Messaggi);

				// An image that, once re-encoded, is over a button's 15000 bytes.
				using (var grande = new System.Drawing.Bitmap(400, 400))
				{
					// i % 400 is the column and i / 400 the row; the channel values change from
					// pixel to pixel, so JPEG compresses the image poorly.
					for (int i = 0; i < 400 * 400; i++) grande.SetPixel(i % 400, i / 400, System.Drawing.Color.FromArgb((i * 7919) & 255, (i * 131) & 255, i & 255));
					b.FileDaScegliere = Path.Combine(Banco.Cartella, "grande.jpg");
					grande.Save(b.FileDaScegliere, System.Drawing.Imaging.ImageFormat.Jpeg);
				}
				// The reference is kept so the check can show the rejected image did not replace
				// the current one.
				byte[] valida = b.Finestra.imgSelect0;
				b.DoppioClick("pbB0");
				Assert.StartsWith("_La dimensione del file supera", b.Messaggi.Last());
				Assert.Same(valida, b.Finestra.imgSelect0);
				// No command is sent for the rejected image.
				Assert.Empty(b.Comandi());

				// With the keypad stopped, a valid file still fails, this time on opening the
				// serial port.
				b.FermaTastiera();
				b.FileDaScegliere = Path.Combine("Icons", "caldaia.gif");
				b.Click("button4");
				Assert.Equal("Impossibile aprire la porta seriale. Verificare che sia selezionata correttamente.", b.Messaggi.Last());
			});
		}

		[Fact]
		public void ConsoleServizio_FiltriDeiTasti()
		{
			Banco.Su(b =>
			{
				// Tasto gives false for 'x', 'F', '0' and backspace in the address box, and true
				// for 'g' and '-'.
				Assert.False(b.Tasto("txtAddress", 'x') || b.Tasto("txtAddress", 'F') || b.Tasto("txtAddress", '0') || b.Tasto("txtAddress", '\b'));
				Assert.True(b.Tasto("txtAddress", 'g') && b.Tasto("txtAddress", '-'));
				// The length and alignment boxes give false for digits and true for letters and
				// '.'.
				Assert.False(b.Tasto("txtByteLen", '5') || b.Tasto("txtAllineamento", '9'));
				Assert.True(b.Tasto("txtByteLen", 'a') && b.Tasto("txtAllineamento", 'x') && b.Tasto("txtByteLen", '.'));
			}, completa: true);
		}

		[Fact]
		public void ConsoleServizio_CampiVuotiAZero_LunghezzaTagliataA500_LetturaFallitaColMessaggio()
		{
			Banco.Su(b =>
			{
				b.Tastiera();
				b.Porta("cbPorte1");
				b.Scegli("cbComandi", 1);
				b.Controllo<TextBox>("txtAllineamento").Text = "";
				// After this click all three parameter boxes read "0", including the alignment box
				// that was just emptied.
				b.Click("button3");
				Assert.Equal("0", b.Controllo<TextBox>("txtAddress").Text);
				Assert.Equal("0", b.Controllo<TextBox>("txtByteLen").Text);
				Assert.Equal("0", b.Controllo<TextBox>("txtAllineamento").Text);
				b.Controllo<TextBox>("txtByteLen").Text = "600";
				b.Click("button3");
				// 600 is written back as 500.
				Assert.Equal("500", b.Controllo<TextBox>("txtByteLen").Text);
				// Once line breaks are removed, the result holds three characters per byte: 500 ×
				// 3 = 1500.
				Assert.Equal(500 * 3, b.Controllo<TextBox>("txtRes").Text.Replace("\r", "").Replace("\n", "").Length);
				// Hex digits in lower case, as the address box's filter lets them in.
				b.Controllo<TextBox>("txtAddress").Text = "0x1f";
				b.Click("button3");
				Assert.Empty(b.Messaggi);
				string errore = "Errore di lettura. Verificare i parametri e la porta seriale selezionata.";
				// A digit that is not hex stops the command with the same message.
				b.Controllo<TextBox>("txtAddress").Text = "0x1G";
				b.Click("button3");
				Assert.Equal(new[] { errore }, b.Messaggi);
				b.Controllo<TextBox>("txtAddress").Text = "0";
				b.Scegli("comboBox4", 6);
				b.Click("button3");
				// Messages pile up: command index 6 adds a second copy of the same error.
				Assert.Equal(new[] { errore, errore }, b.Messaggi);
			}, completa: true);
		}
	}
}
