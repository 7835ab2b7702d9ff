/*
 * STAND-IN for the touch keypad: a plain device that answers the program's serial protocol on a
 * pseudo-terminal, so that the program's code runs from end to end on a machine with no keypad.
 * It is not part of the program, which reaches it only through ClassComUSB.
 *
 * Usage: Tastiera.exe PTY OUTPUT_FOLDER BRAND(0-6) MODEL(S|G) VERSION(e.g. 5.12) [BRAND_AFTER]
 * Every finished transfer is saved in OUTPUT_FOLDER as <command>.bin and written to log.txt as
 * "<command> <length> <mask>", in order of arrival.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

class Tastiera
{
	const int pktLen = 512;
	const int USBCOM_ACK = 0xFFFB;
	const int USBCOM_TERMINATED = 0xFFFD;
	const int USBCOM_CONTINUE = 0xFFFE;

	static FileStream porta;
	static string uscita;
	static int marchio, marchioDopo;
	static string modello, versione;
	static byte maschera;
	static readonly Dictionary<uint, byte> memoria = new Dictionary<uint, byte>();

	// Transfer in progress: the first packet and, when more follow, the data of the next ones.
	static byte[] primo = null;
	static int comandoAperto;
	static List<byte> datiMulti = null;

	static byte MascheraDi(int m)
	{
		switch (m)
		{
			case 1: return 90;
			case 2: return 150;
			case 5: return 165;
			case 6: return 137;
			default: return 0;
		}
	}

	static void Main(string[] args)
	{
		uscita = args[1];
		marchio = int.Parse(args[2]);
		modello = args[3];
		versione = args[4];
		marchioDopo = (args.Length > 5) ? int.Parse(args[5]) : marchio;
		maschera = MascheraDi(marchio);
		Directory.CreateDirectory(uscita);
		porta = new FileStream(args[0], FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);

		// A thread reads the bytes from the pty; the main loop gathers them into packets and, after
		// one second with no data, closes the single-packet transfer still pending.
		BlockingCollection<byte> coda = new BlockingCollection<byte>();
		new Thread(() =>
		{
			byte[] b = new byte[4096];
			int n;
			while ((n = porta.Read(b, 0, b.Length)) > 0)
				for (int i = 0; i < n; i++) coda.Add(b[i]);
		}) { IsBackground = true }.Start();

		File.WriteAllText(Path.Combine(uscita, "pronta"), "");
		byte[] pacchetto = new byte[pktLen];
		int ricevuti = 0;
		while (true)
		{
			byte x;
			if (!coda.TryTake(out x, 1000))
			{
				ricevuti = 0;
				ChiudiSingolo();
				continue;
			}
			pacchetto[ricevuti++] = (byte)(x ^ maschera);
			if (ricevuti == pktLen)
			{
				ricevuti = 0;
				Gestisci(pacchetto);
			}
		}
	}

	static uint Leggi32(byte[] b, int i)
	{
		return (uint)(b[i] | (b[i + 1] << 8) | (b[i + 2] << 16) | (b[i + 3] << 24));
	}

	static void Gestisci(byte[] p)
	{
		// Header 0x0080 and checksum computed with bytes 8-11 as zero.
		uint somma = 0;
		for (int i = 0; i < pktLen; i++)
			if (i < 8 || i > 11) somma += p[i];
		if (p[0] != 0x80 || p[1] != 0 || somma != Leggi32(p, 8))
			return;
		int cmd = p[2] | (p[3] << 8);
		uint blocco = Leggi32(p, 4);

		if ((cmd == USBCOM_CONTINUE || cmd == USBCOM_TERMINATED) && primo != null)
		{
			if (datiMulti == null)
			{
				datiMulti = new List<byte>();
				for (int i = 16; i < pktLen; i++) datiMulti.Add(primo[i]);
			}
			for (int i = 12; i < 12 + blocco && i < pktLen; i++) datiMulti.Add(p[i]);
			Rispondi(new byte[0]);
			if (cmd == USBCOM_TERMINATED)
			{
				Salva(comandoAperto, datiMulti.ToArray());
				primo = null;
				datiMulti = null;
			}
			return;
		}
		ChiudiSingolo();
		if (cmd <= 102 || cmd == 0xFFF9 || cmd == 0xFFFA)
		{
			primo = (byte[])p.Clone();
			comandoAperto = cmd;
			Rispondi(new byte[0]);
		}
		else if (cmd >= 0x8000 && cmd <= 0x8008)
		{
			byte[] r = new byte[blocco];
			if (cmd == 0x8005)
				Versione(r);
			else
				for (uint i = 0; i < blocco; i++)
				{
					byte v;
					memoria.TryGetValue(Leggi32(p, 12) + i, out v);
					r[i] = v;
				}
			Rispondi(r);
		}
		else if (cmd >= 0x8400 && cmd <= 0x8404)
		{
			uint indirizzo = Leggi32(p, 12);
			for (uint i = 0; i < blocco && 16 + i < pktLen; i++)
				memoria[indirizzo + i] = p[16 + i];
			File.AppendAllText(Path.Combine(uscita, "log.txt"), cmd + " " + blocco + " " + maschera + "\n");
			Rispondi(BitConverter.GetBytes(indirizzo));
		}
	}

	// A transfer with no CONTINUE/TERMINATED packets was a single packet: 500 bytes from byte 12.
	static void ChiudiSingolo()
	{
		if (primo != null && datiMulti == null)
		{
			byte[] d = new byte[pktLen - 12];
			Array.Copy(primo, 12, d, 0, d.Length);
			primo = null;
			Salva(comandoAperto, d);
		}
	}

	static void Salva(int cmd, byte[] dati)
	{
		File.WriteAllBytes(Path.Combine(uscita, cmd + ".bin"), dati);
		File.AppendAllText(Path.Combine(uscita, "log.txt"), cmd + " " + dati.Length + " " + maschera + "\n");
		// At the end of the firmware the keypad restarts with the brand it has after the update.
		if (cmd == 1)
		{
			marchio = marchioDopo;
			maschera = MascheraDi(marchio);
		}
	}

	// The version text, at the positions where Read_Alien_brand looks for brand, model and digits.
	static void Versione(byte[] r)
	{
		// A model other than S and G goes as it is into the model mark: a keypad that the program
		// cannot identify.
		string v = versione.Replace(".", "");
		string segno = (modello == "G") ? "7" : (modello == "S") ? " " : modello;
		string testo;
		int cifre;
		if (maschera == 150) { testo = "PROGRESS"; cifre = 11; }
		else if (maschera == 90) { testo = "Q_Touch " + segno; cifre = 12; }
		else if (maschera == 137) { testo = "ProTouch " + segno; cifre = 13; }
		else { testo = "Alien " + modello; cifre = 10; }
		byte[] t = Encoding.ASCII.GetBytes(testo.PadRight(cifre) + v[0] + "." + v[1] + v[2]);
		Array.Copy(t, r, Math.Min(t.Length, r.Length));
	}

	static void Rispondi(byte[] dati)
	{
		byte[] r = new byte[dati.Length + 2];
		dati.CopyTo(r, 0);
		r[dati.Length] = (byte)(USBCOM_ACK & 0xFF);
		r[dati.Length + 1] = (byte)(USBCOM_ACK >> 8);
		for (int i = 0; i < r.Length; i++) r[i] ^= maschera;
		porta.Write(r, 0, r.Length);
		porta.Flush();
	}
}
