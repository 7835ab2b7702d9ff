/*
 * Encrypted firmware and updater images, one class per image with a single byte[] field.
 * PLACEHOLDER: the real images belong to the manufacturer and are not distributed with the
 * source. Every field is a block of zero bytes, with no text, of a length of its own (so a
 * transfer shows which image went out), within the limits of VerificaDimensioniFile (updater
 * 65532, firmware 524288) and over 512 bytes, so that it travels in several packets.
 */
namespace Alien_apps
{
	public class Class_fw_S_encrypt { public byte[] fw_S_encrypt = new byte[2000]; }
	public class Class_fw_G_encrypt { public byte[] fw_G_encrypt = new byte[2010]; }
	public class Class_updater_S_encrypt { public byte[] updater_S_encrypt = new byte[1000]; }
	public class Class_updater_G_encrypt { public byte[] updater_G_encrypt = new byte[1010]; }
	public class Class_updater_S_encrypt_delete_all { public byte[] updater_S_encrypt_delete_all = new byte[1020]; }
	public class Class_updater_G_encrypt_delete_all { public byte[] updater_G_encrypt_delete_all = new byte[1030]; }
	public class Class_fw_S_encrypt_LORVIVO { public byte[] fw_S_encrypt_LORVIVO = new byte[2100]; }
	public class Class_fw_G_encrypt_LORVIVO { public byte[] fw_G_encrypt_LORVIVO = new byte[2110]; }
	public class Class_updater_S_encrypt_LORVIVO { public byte[] updater_S_encrypt_LORVIVO = new byte[1100]; }
	public class Class_updater_G_encrypt_LORVIVO { public byte[] updater_G_encrypt_LORVIVO = new byte[1110]; }
	public class Class_fw_S_encrypt_ZENRITRO { public byte[] fw_S_encrypt_ZENRITRO = new byte[2200]; }
	public class Class_fw_G_encrypt_ZENRITRO { public byte[] fw_G_encrypt_ZENRITRO = new byte[2210]; }
	public class Class_updater_S_encrypt_ZENRITRO { public byte[] updater_S_encrypt_ZENRITRO = new byte[1200]; }
	public class Class_updater_G_encrypt_ZENRITRO { public byte[] updater_G_encrypt_ZENRITRO = new byte[1210]; }
	public class Class_fw_S_encrypt_EM4100 { public byte[] fw_S_encrypt_EM4100 = new byte[2300]; }
	public class Class_fw_G_encrypt_EM4100 { public byte[] fw_G_encrypt_EM4100 = new byte[2310]; }
	public class Class_updater_S_encrypt_EM4100 { public byte[] updater_S_encrypt_EM4100 = new byte[1300]; }
	public class Class_updater_G_encrypt_EM4100 { public byte[] updater_G_encrypt_EM4100 = new byte[1310]; }
	public class Class_fw_S_encrypt_BRIRAREN { public byte[] fw_S_encrypt_BRIRAREN = new byte[2400]; }
	public class Class_fw_G_encrypt_BRIRAREN { public byte[] fw_G_encrypt_BRIRAREN = new byte[2410]; }
	public class Class_updater_S_encrypt_BRIRAREN { public byte[] updater_S_encrypt_BRIRAREN = new byte[1400]; }
	public class Class_updater_G_encrypt_BRIRAREN { public byte[] updater_G_encrypt_BRIRAREN = new byte[1410]; }
	public class Class_fw_S_encrypt_SIM { public byte[] fw_S_encrypt_SIM = new byte[2500]; }
	public class Class_fw_G_encrypt_SIM { public byte[] fw_G_encrypt_SIM = new byte[2510]; }
	public class Class_updater_S_encrypt_SIM { public byte[] updater_S_encrypt_SIM = new byte[1500]; }
	public class Class_updater_G_encrypt_SIM { public byte[] updater_G_encrypt_SIM = new byte[1510]; }
	public class Class_fw_S_encrypt_BRIROLIX { public byte[] fw_S_encrypt_BRIROLIX = new byte[2600]; }
	public class Class_updater_S_encrypt_BRIROLIX { public byte[] updater_S_encrypt_BRIROLIX = new byte[1600]; }
}
