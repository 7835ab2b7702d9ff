/*
 * Lets the user pick a manufacturer, which sets the class-wide USB_XOR key and costruttore index
 * and reloads a model list, and upload an image file to the device. The upload sends one file as
 * three skins in turn, then a reset packet. It reports success only when all three skin sends
 * return true.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Alien_apps
{
    public partial class Living_Alien : Form
    {
        /// <summary>
        /// The button is disabled while sending, and every path that ends after a file is chosen
        /// turns it back on.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            bool bInvio0, bInvio1, bInvio2;
            byte[] PacketLocal = null;
            // This buffer of pktLen bytes is never filled here; it is only the payload of the
            // reset command.
            byte[] PacketReset = new byte[pktLen];
            string path;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            // The dialog result is ignored. A cancel leaves FileName empty, and the check below
            // catches that.
            openFileDialog1.ShowDialog();
            path = openFileDialog1.FileName;
            openFileDialog1.Dispose();
            if (System.String.IsNullOrEmpty(path) == true)
            {
                button4.Enabled = true;
                MessageBox.Show("Nessun file selezionato");
            }
            else
            {
                button4.Enabled = false;
                PacketLocal = File.ReadAllBytes(path);
                // Larger files are rejected before anything is sent. A 20477-byte file shows the
                // size message and sends nothing, while a 20476-byte file goes ahead.
                if (PacketLocal.Length > 20476)
                {
                    button4.Enabled = true;
                    MessageBox.Show("Il file è troppo grande");
                }
                else
                {
                    // The same bytes go out under the skin 0, 1 and 2 commands in that order, all
                    // driving progressBar5.
                    bInvio0 = InviaFile(USBCOM_WRITE_GIF_INIM_SKIN_0, PacketLocal, progressBar5, true);
                    // These 300 ms pauses run on the UI thread, so the form is frozen for at least
                    // 600 ms plus the send time.
                    System.Threading.Thread.Sleep(300);
                    bInvio1 = InviaFile(USBCOM_WRITE_GIF_INIM_SKIN_1, PacketLocal, progressBar5, true);
                    System.Threading.Thread.Sleep(300);
                    bInvio2 = InviaFile(USBCOM_WRITE_GIF_INIM_SKIN_2, PacketLocal, progressBar5, true);
                    // The reset is sent whether or not the skin sends worked, and its result is
                    // not checked.
                    InviaFile(USBCOM_RESET_ALIEN, PacketReset, progressBar5, false);
                    button4.Enabled = true;
                    // For a bool, != false is the same test as == true. If any send fails, no
                    // message appears at all.
                    if (bInvio0 == true && bInvio1 != false && bInvio2 == true)
                        MessageBox.Show(sMsgLogoInviato);
                }
            }
        }

        /// <summary>
        /// Maps the selected index to a key and manufacturer number, then refills cmbModello. An
        /// index outside 0 to 6, such as -1, leaves both fields as they were but still reloads the
        /// models.
        /// </summary>
        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox3.SelectedIndex == 0)
            {
                USB_XOR = 0;
                costruttore = 0;
            }
            else if (comboBox3.SelectedIndex == 2)
            {
                USB_XOR = USB_XOR_BRIROLIX;
                costruttore = 2;
            }
            else if (comboBox3.SelectedIndex == 1)
            {
                USB_XOR = USB_XOR_LORVIVO;
                costruttore = 1;
            }
            else if (comboBox3.SelectedIndex == 3)
            {
                USB_XOR = 0;
                costruttore = 3;
            }
            else if (comboBox3.SelectedIndex == 4)
            {
                USB_XOR = 0;
                costruttore = 4;
            }
            else if (comboBox3.SelectedIndex == 5)
            {
                USB_XOR = USB_XOR_BRIRAREN;
                costruttore = 5;
            }
            else if (comboBox3.SelectedIndex == 6)
            {
                USB_XOR = USB_XOR_SIM;
                costruttore = 6;
            }

            CaricaComboModello(cmbModello);
        }

        /// <summary>
        /// Uses the same index-to-key mapping as comboBox3 but sets only USB_XOR. It leaves
        /// costruttore and the model list unchanged.
        /// </summary>
        private void comboBox4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox4.SelectedIndex == 0) USB_XOR = 0;
            else if (comboBox4.SelectedIndex == 2) USB_XOR = USB_XOR_BRIROLIX;
            else if (comboBox4.SelectedIndex == 1) USB_XOR = USB_XOR_LORVIVO;
            else if (comboBox4.SelectedIndex == 3) USB_XOR = 0;
            else if (comboBox4.SelectedIndex == 4) USB_XOR = 0;
            else if (comboBox4.SelectedIndex == 5) USB_XOR = USB_XOR_BRIRAREN;
            else if (comboBox4.SelectedIndex == 6) USB_XOR = USB_XOR_SIM;
        }

        /// <summary>
        /// Uses the same mapping as comboBox3, also shows the manufacturer name in label7, and
        /// refills comboBox1.
        /// </summary>
        private void comboBox5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox5.SelectedIndex == 0)
            {
                USB_XOR = 0;
                label7.Text = "INIM";
                costruttore = 0;
            }
            else if (comboBox5.SelectedIndex == 3)
            {
                USB_XOR = 0;
                label7.Text = "NESS";
                costruttore = 3;
            }
            else if (comboBox5.SelectedIndex == 2)
            {
                USB_XOR = USB_XOR_BRIROLIX;
                label7.Text = "SICURIT";
                costruttore = 2;
            }
            else if (comboBox5.SelectedIndex == 1)
            {
                USB_XOR = USB_XOR_LORVIVO;
                label7.Text = "HESA";
                costruttore = 1;
            }
            else if (comboBox5.SelectedIndex == 4)
            {
                USB_XOR = 0;
                label7.Text = "EM4100";
                costruttore = 4;
            }
            else if (comboBox5.SelectedIndex == 5)
            {
                USB_XOR = USB_XOR_BRIRAREN;
                label7.Text = "ALLSYSTEM";
                costruttore = 5;
            }
            else if (comboBox5.SelectedIndex == 6)
            {
                USB_XOR = USB_XOR_SIM;
                label7.Text = "SIM";
                costruttore = 6;
            }

            CaricaComboModello(comboBox1);
        }

        protected override void Dispose(bool disposing)
        {
            // Form components are released only on an explicit dispose, not when called from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
