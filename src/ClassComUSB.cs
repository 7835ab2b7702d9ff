/*
 * Collegamento seriale con la tastiera sulla porta virtuale USB. Ogni pacchetto viaggia con tutti
 * i byte in XOR con la maschera del marchio (USB_XOR), la stessa nei due sensi: Write la applica a
 * quanto invia, Read la toglie da quanto riceve.
 */
using System;
using System.IO.Ports;

namespace Alien_apps
{
	public class ClassComUSB
	{
		private SerialPort porta = null;

		// Il codice passa il prefisso delle porte ("COM"); la porta vera arriva con Open.
		public ClassComUSB(string _prefisso)
		{
		}

		/// <summary>
		/// Apre la porta indicata, per esempio "COM7"; false quando non si può aprire.
		/// </summary>
		public bool Open(string port)
		{
			try
			{
				porta = new SerialPort(port, 115200, Parity.None, 8, StopBits.One);
				porta.Open();
				porta.DiscardInBuffer();
				return true;
			}
			catch
			{
				porta = null;
				return false;
			}
		}

		/// <summary>
		/// Invia tutto il pacchetto, ogni byte in XOR con xor.
		/// </summary>
		public void Write(byte[] buffer, byte xor)
		{
			byte[] codificato = new byte[buffer.Length];
			for (int i = 0; i < buffer.Length; i++)
				codificato[i] = (byte)(buffer[i] ^ xor);
			porta.Write(codificato, 0, codificato.Length);
		}

		/// <summary>
		/// Attende fino a timeoutMs millisecondi len byte, li decodifica in buffer e ne mette il
		/// numero in read; true solo quando sono arrivati tutti.
		/// </summary>
		public bool Read(int timeoutMs, int len, ref byte[] buffer, ref int read, byte xor)
		{
			read = 0;
			DateTime scadenza = DateTime.Now.AddMilliseconds(timeoutMs);
			try
			{
				while (read < len)
				{
					int rimasti = (int)(scadenza - DateTime.Now).TotalMilliseconds;
					if (rimasti <= 0) break;
					porta.ReadTimeout = rimasti;
					read += porta.Read(buffer, read, len - read);
				}
			}
			catch (TimeoutException) { }
			for (int i = 0; i < read; i++)
				buffer[i] = (byte)(buffer[i] ^ xor);
			return read == len;
		}

		public void Close()
		{
			if (porta != null)
			{
				if (porta.IsOpen) porta.Close();
				porta = null;
			}
		}
	}
}
