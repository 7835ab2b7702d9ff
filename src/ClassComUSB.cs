/*
 * Serial link with the keypad over the USB virtual port. Every packet travels with all of its
 * bytes XORed with the brand's mask (USB_XOR), the same in both directions: Write applies it to
 * what it sends, Read removes it from what it receives.
 */
using System;
using System.IO.Ports;

namespace Alien_apps
{
	public class ClassComUSB
	{
		private SerialPort porta = null;

		// The code passes the port prefix ("COM"); the actual port arrives with Open.
		public ClassComUSB(string _prefisso)
		{
		}

		/// <summary>
		/// Opens the named port, for example "COM7"; false when it cannot be opened.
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
		/// Sends the whole packet, every byte XORed with xor.
		/// </summary>
		public void Write(byte[] buffer, byte xor)
		{
			byte[] codificato = new byte[buffer.Length];
			for (int i = 0; i < buffer.Length; i++)
				codificato[i] = (byte)(buffer[i] ^ xor);
			porta.Write(codificato, 0, codificato.Length);
		}

		/// <summary>
		/// Waits up to timeoutMs milliseconds for len bytes, decodes them into buffer and puts their
		/// count in read; true only when all of them have arrived.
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
