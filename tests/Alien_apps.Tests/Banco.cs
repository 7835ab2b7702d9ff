/*
 * Test bench: builds the window with its constructor, starts the simulated keypad of stubs/ with
 * the test's settings, raises the controls' events (so the wiring of InitializeComponent is
 * exercised too), closes the modal windows and reads what the keypad received.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Alien_apps;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Alien_apps.Tests
{
	// Full edition: the constructor keeps every page and fills the brand lists when
	// versione_sito is not 1 (it reads it after ImpostaLingua has set the title).
	class FinestraCompleta : Living_Alien
	{
		public FinestraCompleta(string lingua) : base(lingua) { }
		protected override void OnTextChanged(EventArgs e)
		{
			versione_sito = 0;
			base.OnTextChanged(e);
		}
	}

	public class Banco : IDisposable
	{
		public static readonly string Cartella = AppDomain.CurrentDomain.BaseDirectory;
		public static readonly string Uscita = Path.Combine(Cartella, "tastiera");
		const BindingFlags Privati = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

		public Living_Alien Finestra;
		public List<string> Messaggi = new List<string>();
		// File to choose in the next open dialog.
		public string FileDaScegliere;
		System.Windows.Forms.Timer modali;
		int attesaDialogo;
		Process tastiera;

		// Runs the test's body on a UI thread of its own.
		public static void Su(Action<Banco> corpo, bool completa = false, string lingua = "ITA")
		{
			Exception errore = null;
			Thread t = new Thread(() =>
			{
				try
				{
					using (Banco b = new Banco(completa, lingua)) corpo(b);
				}
				catch (Exception e) { errore = e; }
			});
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
			t.Join();
			if (errore != null) ExceptionDispatchInfo.Capture(errore).Throw();
		}

		Banco(bool completa, string lingua)
		{
			Environment.CurrentDirectory = Cartella;
			Finestra = completa ? new FinestraCompleta(lingua) : new Living_Alien(lingua);
			Finestra.Show();
			modali = new System.Windows.Forms.Timer { Interval = 150 };
			modali.Tick += ChiudiModali;
			modali.Start();
		}

		// Reads and closes the message boxes; in the file dialog it types FileDaScegliere and
		// presses Open.
		void ChiudiModali(object sender, EventArgs e)
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
			{
				if (f == Finestra || !f.Visible) continue;
				FieldInfo testo = f.GetType().GetField("msgbox_text", Privati);
				if (testo != null)
				{
					Messaggi.Add((string)testo.GetValue(f));
					f.Close();
					continue;
				}
				List<Control> tutti = Discendenti(f).ToList();
				ComboBox nome = tutti.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
				Button apri = tutti.OfType<Button>().FirstOrDefault(c => c.Text.Replace("&", "") == (FileDaScegliere != null ? "Open" : "Cancel"));
				// The dialog makes the thumbnails of the folder's images in a thread of its own,
				// and closing it before that ends hangs it: it is left open for three seconds.
				if (nome == null || apri == null || ++attesaDialogo < 20) continue;
				attesaDialogo = 0;
				nome.Text = FileDaScegliere ?? "";
				// The click comes after this Tick: a message the dialog opens does not block it.
				f.BeginInvoke((Action)apri.PerformClick);
			}
		}

		static IEnumerable<Control> Discendenti(Control c)
		{
			foreach (Control x in c.Controls)
			{
				yield return x;
				foreach (Control y in Discendenti(x)) yield return y;
			}
		}

		public object Campo(string nome)
		{
			return typeof(Living_Alien).GetField(nome, Privati).GetValue(Finestra);
		}

		public T Controllo<T>(string nome) { return (T)Campo(nome); }

		void Alza(string nome, string metodo, EventArgs e)
		{
			object c = Campo(nome);
			try
			{
				c.GetType().GetMethod(metodo, Privati, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
			}
			catch (TargetInvocationException x) { ExceptionDispatchInfo.Capture(x.InnerException).Throw(); }
		}

		public void Click(string nome) { Alza(nome, "OnClick", EventArgs.Empty); }
		public void DoppioClick(string nome) { Alza(nome, "OnDoubleClick", EventArgs.Empty); }

		// True when the field's filter discards the key.
		public bool Tasto(string nome, char c)
		{
			KeyPressEventArgs e = new KeyPressEventArgs(c);
			Alza(nome, "OnKeyPress", e);
			return e.Handled;
		}

		public void Scegli(string nome, int indice) { Controllo<ComboBox>(nome).SelectedIndex = indice; }
		public void Scegli(string nome, string voce) { Controllo<ComboBox>(nome).SelectedItem = voce; }

		// Refreshes a port list with its button and chooses the keypad.
		public void Porta(string lista = "cmbPorte")
		{
			Click(lista == "cbPorte" ? "btnRefreshSerialPort" : lista == "cbPorte1" ? "btnRefreshSerialPort1" : "button7");
			Scegli(lista, "COM7");
			Assert.Equal("COM7", Campo("gsPort"));
		}

		public void Tastiera(int marchio = 0, string modello = "S", string versione = "5.12", int dopo = -1)
		{
			FermaTastiera();
			if (Directory.Exists(Uscita)) Directory.Delete(Uscita, true);
			string radice = Cartella;
			while (!Directory.Exists(Path.Combine(radice, "stubs"))) radice = Path.GetDirectoryName(radice.TrimEnd('/'));
			ProcessStartInfo avvio = new ProcessStartInfo("bash",
				$"\"{Path.Combine(radice, "stubs", "avvia_tastiera.sh")}\" \"{Cartella}\" {marchio} {modello} {versione} {(dopo < 0 ? marchio : dopo)}")
			{ UseShellExecute = false, RedirectStandardInput = true };
			tastiera = Process.Start(avvio);
			for (int i = 0; i < 600 && !File.Exists(Path.Combine(Uscita, "pronta")); i++) Thread.Sleep(100);
			Assert.True(File.Exists(Path.Combine(Uscita, "pronta")), "la tastiera simulata non è partita");
		}

		// What the keypad received, one entry (command, length, mask) per transfer, read once the
		// log has stayed unchanged for two seconds.
		public List<int[]> Ricevuti()
		{
			string log = Path.Combine(Uscita, "log.txt");
			string prima = null;
			while (true)
			{
				Thread.Sleep(2000);
				string ora = File.Exists(log) ? File.ReadAllText(log) : "";
				if (ora == prima)
					return ora.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)
						.Select(r => r.Split(' ').Select(int.Parse).ToArray()).ToList();
				prima = ora;
			}
		}

		public int[] Comandi() { return Ricevuti().Select(r => r[0]).ToArray(); }

		public byte[] Dati(int comando) { return File.ReadAllBytes(Path.Combine(Uscita, comando + ".bin")); }

		// What the keypad saves of a file: from 512 bytes up it arrives whole, a shorter one
		// travels in a single 500-byte packet (the file, then zeros).
		public static byte[] ComeRicevuto(byte[] dati)
		{
			if (dati.Length >= 512) return dati;
			byte[] r = new byte[500];
			Array.Copy(dati, r, Math.Min(dati.Length, 500));
			return r;
		}

		public void FermaTastiera()
		{
			if (tastiera == null) return;
			tastiera.StandardInput.Close();
			tastiera.WaitForExit(10000);
			tastiera = null;
		}

		public void Dispose()
		{
			modali.Stop();
			Finestra.Dispose();
			FermaTastiera();
		}
	}
}
