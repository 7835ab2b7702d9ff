/*
 * Runs a keypad firmware update and a brand conversion from a Windows Forms window, sending every
 * payload through InviaFile with a numeric command code and a progress bar. The update handler
 * probes the keypad and reads its brand and model through Read_Alien_brand. It picks an updater
 * and firmware pair from the encrypted image classes and sends them. It then polls until the
 * keypad answers again, and sends the language file, a reset, an optional memory command and ten
 * image files. The conversion handler follows the same send-wait-resend path, but sends the target
 * brand's images and swaps USB_XOR around it. sel_tastiera_manuale, USB_XOR and comboBox5 carry
 * state between these steps and between clicks.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Alien_apps;

public partial class Living_Alien : Form
{
    /// <summary>
    /// Lets ControlloKeyPress decide, using the ten digits, whether the key is swallowed; setting
    /// e.Handled to true stops the character reaching the text box.
    /// </summary>
    private void txtAllineamento_KeyPress(object sender, KeyPressEventArgs e)
    {
        char[] s = new char[10] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
        e.Handled = ControlloKeyPress(20, e, s);
    }

    /// <summary>
    /// Same check as for txtAllineamento, but the set also admits x and the letters a to f in both
    /// cases, so a 0x-prefixed hex address can be typed.
    /// </summary>
    private void txtAddress_KeyPress(object sender, KeyPressEventArgs e)
    {
        char[] s = new char[24]
        {
            '0', '1', '2', '3', '4', '5', '6', '7', '8', '9',
            'x', 'X', 'a', 'A', 'b', 'B', 'c', 'C', 'd', 'D',
            'e', 'E', 'f', 'F'
        };
        e.Handled = ControlloKeyPress(20, e, s);
    }

    /// <summary>
    /// Reverse lookup, returning the first index whose table entry equals What. For example, if
    /// vect_uncrit[7] equals What and no lower entry does, the loop breaks with result 7. When no
    /// entry matches, the last value assigned is 255, so 255 also stands for not found. A ushort
    /// counter is used so that the loop can reach 256 and stop, which a byte counter could not.
    /// </summary>
    private byte Convert_Byte(byte What)
    {
        byte result = 0;
        for (ushort num = 0; num < 256; num++)
        {
            result = Convert.ToByte(num);
            if (vect_uncrit[num] == What)
            {
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// Full update in one UI-thread call. It probes the keypad, detects or asks for the model, and
    /// sends the updater and firmware. After a pause it polls until the keypad answers, then sends
    /// strings, a reset, an optional memory command and the image files. Any failed step resets the
    /// manual-model state and returns.
    /// </summary>
    private void btnAggiornaFirmware_Click(object sender, EventArgs e)
    {
        string sRet = "";
        string header_com = "";
        byte brand = 0;
        byte[] bRet = null;
        byte esitoVerifica = 0;
        // Model number, where 0 selects the S images and 1 the G images. Detection fills it, or
        // comboBox1 supplies it in manual mode.
        int tipotast = 0;
        bool bMemoriaOk = true;
        bool bRiconnessa = false;
        // Stays false in manual mode until the sends run, so a comboBox1 index other than 0 or 1
        // matches no case in the send switch and leads to the early return.
        bool bRetOk = false;
        byte[] PacketKnock = new byte[pktLen];
        // Extra value from Read_Alien_brand. 200 selects the delete_all updaters, values below 200
        // trigger the memory command near the end, and 9999 marks a manual run.
        int vers = 0;
        byte[] PacketReset = new byte[pktLen];
        txtInfo.Visible = true;
        vers = 0;
        // Manual mode, entered after a previous click could not identify the keypad. vers is set to
        // 9999 so the later memory-command step still runs.
        if (sel_tastiera_manuale != 0)
        {
            vers = 9999;
            tipotast = comboBox1.SelectedIndex;
        }
        else
        {
            // Probe with the USBCOM_KNOCK_KNOCK code and an empty 512-byte buffer. If the keypad
            // does not answer, nothing else is attempted.
            if (!InviaFile(USBCOM_KNOCK_KNOCK, PacketKnock, progressBar4, display_bar: true))
            {
                lblModello.Hide();
                comboBox1.Hide();
                sel_tastiera_manuale = 0;
                return;
            }

            // esitoVerifica is the detection verdict: 0 proceed, 1 keypad found but not updatable
            // with this brand, 2 keypad not identified so the user must choose the model.
            esitoVerifica = 0;
            tipotast = 255;
            brand = BRAND_VOID;
            // The three values are preset to 255 so that a call that leaves them untouched fails
            // the check below.
            bRetOk = Read_Alien_brand(ref brand, ref tipotast, ref vers);
            // Overrides the reported brand, so with costruttore 3 any keypad is treated as brand
            // 3.
            if (costruttore == 3)
            {
                brand = 3;
            }

            // Brand k is accepted when the keypad reports k and either comboBox5 or costruttore
            // equals k. For example, comboBox5 at 1, costruttore 0 and a keypad reporting 1 pass.
            // A keypad reporting 2 with comboBox5 at 0 and costruttore 0 falls to the final else
            // and is refused.
            if (bRetOk && brand != BRAND_VOID && tipotast < 2)
            {
                if ((comboBox5.SelectedIndex == 0 || costruttore == 0) && brand == 0)
                {
                    esitoVerifica = 0;
                }
                else if ((comboBox5.SelectedIndex == 2 || costruttore == 2) && brand == 2)
                {
                    esitoVerifica = 0;
                    // Brand 2 is accepted only for model 0; a model 1 keypad of that brand is
                    // refused as not updatable.
                    if (tipotast == 1)
                    {
                        esitoVerifica = 1;
                    }
                }
                else if ((comboBox5.SelectedIndex == 1 || costruttore == 1) && brand == 1)
                {
                    esitoVerifica = 0;
                }
                else if ((comboBox5.SelectedIndex == 3 || costruttore == 3) && brand == 3)
                {
                    esitoVerifica = 0;
                }
                else if ((comboBox5.SelectedIndex == 4 || costruttore == 4) && brand == 4)
                {
                    esitoVerifica = 0;
                }
                else if ((comboBox5.SelectedIndex == 5 || costruttore == 5) && brand == 5)
                {
                    esitoVerifica = 0;
                }
                else if ((comboBox5.SelectedIndex == 6 || costruttore == 6) && brand == 6)
                {
                    esitoVerifica = 0;
                }
                else
                {
                    esitoVerifica = 1;
                }
            }
            else
            {
                // Failed read, unknown brand or a model number of 2 or more all lead to manual
                // selection.
                esitoVerifica = 2;
            }

            if (esitoVerifica == 1)
            {
                lblModello.Hide();
                comboBox1.Hide();
                sel_tastiera_manuale = 0;
                txtInfo.Text = "";
                progressBar1.Visible = false;
                MessageBox.Show(sMsgErrTastieraNonAggiornabile);
                return;
            }

            // Arms manual mode and shows comboBox1, so the user picks S or G and clicks again.
            // That next click skips the probe and detection entirely.
            if (esitoVerifica == 2)
            {
                txtInfo.Text = "";
                progressBar1.Visible = false;
                sel_tastiera_manuale = 1;
                MessageBox.Show(sMsgErrSelezioneTast);
                lblModello.Show();
                comboBox1.Show();
                return;
            }
        }

        txtInfo.Text = txtInfo.Text + sMsgInviaNuovoFW! + Environment.NewLine;
        txtInfo.Select(txtInfo.Text.Length, 0);
        txtInfo.ScrollToCaret();
        txtInfo.Refresh();
        byte[] is_fw_S_encrypt = null;
        byte[] is_fw_G_encrypt = null;
        byte[] is_updater_S_encrypt = null;
        byte[] is_updater_G_encrypt = null;
        // Each image class is only read for its byte-array field. The branches below pick one
        // updater and one firmware for S and for G, and the send switch then uses one pair.
        Class_fw_S_encrypt class_fw_S_encrypt = new Class_fw_S_encrypt();
        Class_fw_G_encrypt class_fw_G_encrypt = new Class_fw_G_encrypt();
        Class_updater_S_encrypt class_updater_S_encrypt = new Class_updater_S_encrypt();
        Class_updater_G_encrypt class_updater_G_encrypt = new Class_updater_G_encrypt();
        Class_updater_S_encrypt_delete_all class_updater_S_encrypt_delete_all = new Class_updater_S_encrypt_delete_all();
        Class_updater_G_encrypt_delete_all class_updater_G_encrypt_delete_all = new Class_updater_G_encrypt_delete_all();
        Class_fw_S_encrypt_LORVIVO class_fw_S_encrypt_LORVIVO = new Class_fw_S_encrypt_LORVIVO();
        Class_fw_G_encrypt_LORVIVO class_fw_G_encrypt_LORVIVO = new Class_fw_G_encrypt_LORVIVO();
        Class_updater_S_encrypt_LORVIVO class_updater_S_encrypt_LORVIVO = new Class_updater_S_encrypt_LORVIVO();
        Class_updater_G_encrypt_LORVIVO class_updater_G_encrypt_LORVIVO = new Class_updater_G_encrypt_LORVIVO();
        Class_fw_S_encrypt_BRIROLIX class_fw_S_encrypt_BRIROLIX = new Class_fw_S_encrypt_BRIROLIX();
        Class_updater_S_encrypt_BRIROLIX class_updater_S_encrypt_BRIROLIX = new Class_updater_S_encrypt_BRIROLIX();
        Class_fw_S_encrypt_ZENRITRO class_fw_S_encrypt_ZENRITRO = new Class_fw_S_encrypt_ZENRITRO();
        Class_fw_G_encrypt_ZENRITRO class_fw_G_encrypt_ZENRITRO = new Class_fw_G_encrypt_ZENRITRO();
        Class_updater_S_encrypt_ZENRITRO class_updater_S_encrypt_ZENRITRO = new Class_updater_S_encrypt_ZENRITRO();
        Class_updater_G_encrypt_ZENRITRO class_updater_G_encrypt_ZENRITRO = new Class_updater_G_encrypt_ZENRITRO();
        Class_fw_S_encrypt_EM4100 class_fw_S_encrypt_EM4100 = new Class_fw_S_encrypt_EM4100();
        Class_fw_G_encrypt_EM4100 class_fw_G_encrypt_EM4100 = new Class_fw_G_encrypt_EM4100();
        Class_updater_S_encrypt_EM4100 class_updater_S_encrypt_EM4100 = new Class_updater_S_encrypt_EM4100();
        Class_updater_G_encrypt_EM4100 class_updater_G_encrypt_EM4100 = new Class_updater_G_encrypt_EM4100();
        Class_fw_S_encrypt_BRIRAREN class_fw_S_encrypt_BRIRAREN = new Class_fw_S_encrypt_BRIRAREN();
        Class_fw_G_encrypt_BRIRAREN class_fw_G_encrypt_BRIRAREN = new Class_fw_G_encrypt_BRIRAREN();
        Class_updater_S_encrypt_BRIRAREN class_updater_S_encrypt_BRIRAREN = new Class_updater_S_encrypt_BRIRAREN();
        Class_updater_G_encrypt_BRIRAREN class_updater_G_encrypt_BRIRAREN = new Class_updater_G_encrypt_BRIRAREN();
        Class_fw_S_encrypt_SIM class_fw_S_encrypt_SIM = new Class_fw_S_encrypt_SIM();
        Class_fw_G_encrypt_SIM class_fw_G_encrypt_SIM = new Class_fw_G_encrypt_SIM();
        Class_updater_S_encrypt_SIM class_updater_S_encrypt_SIM = new Class_updater_S_encrypt_SIM();
        Class_updater_G_encrypt_SIM class_updater_G_encrypt_SIM = new Class_updater_G_encrypt_SIM();
        // Image choice by comboBox5. For indices 0, 3, 4 and 5 the updater is the standard one or,
        // when vers is 200, the delete_all one, and the firmware is brand specific. Indices 1 and 6
        // have their own updaters. Index 2 fills only the S pair and sets a header only for model
        // 0.
        if (comboBox5.SelectedIndex == 0)
        {
            // With TO_BE_EM4100 set, the vers 200 check is not applied, so the standard updaters
            // are always used here.
            if (TO_BE_EM4100 == 0)
            {
                if (vers == 200)
                {
                    is_updater_S_encrypt = class_updater_S_encrypt_delete_all.updater_S_encrypt_delete_all;
                    is_updater_G_encrypt = class_updater_G_encrypt_delete_all.updater_G_encrypt_delete_all;
                }
                else
                {
                    is_updater_S_encrypt = class_updater_S_encrypt.updater_S_encrypt;
                    is_updater_G_encrypt = class_updater_G_encrypt.updater_G_encrypt;
                }

                is_fw_S_encrypt = class_fw_S_encrypt.fw_S_encrypt;
                is_fw_G_encrypt = class_fw_G_encrypt.fw_G_encrypt;
                if (tipotast == 0)
                {
                    header_com = " Alien S ";
                }
                else
                {
                    header_com = " Alien G ";
                }
            }
            else
            {
                is_updater_S_encrypt = class_updater_S_encrypt.updater_S_encrypt;
                is_updater_G_encrypt = class_updater_G_encrypt.updater_G_encrypt;
                is_fw_S_encrypt = class_fw_S_encrypt_EM4100.fw_S_encrypt_EM4100;
                is_fw_G_encrypt = class_fw_G_encrypt_EM4100.fw_G_encrypt_EM4100;
                if (tipotast == 0)
                {
                    header_com = " Alien S ";
                }
                else
                {
                    header_com = " Alien G ";
                }
            }
        }
        else if (comboBox5.SelectedIndex == 2)
        {
            is_fw_S_encrypt = class_fw_S_encrypt_BRIROLIX.fw_S_encrypt_BRIROLIX;
            is_updater_S_encrypt = class_updater_S_encrypt_BRIROLIX.updater_S_encrypt_BRIROLIX;
            if (tipotast == 0)
            {
                header_com = " PROGRESS ";
            }
        }
        else if (comboBox5.SelectedIndex == 1)
        {
            is_fw_S_encrypt = class_fw_S_encrypt_LORVIVO.fw_S_encrypt_LORVIVO;
            is_fw_G_encrypt = class_fw_G_encrypt_LORVIVO.fw_G_encrypt_LORVIVO;
            is_updater_S_encrypt = class_updater_S_encrypt_LORVIVO.updater_S_encrypt_LORVIVO;
            is_updater_G_encrypt = class_updater_G_encrypt_LORVIVO.updater_G_encrypt_LORVIVO;
            if (tipotast == 0)
            {
                header_com = " Q_Touch   ";
            }
            else
            {
                header_com = " Q_Touch 7 ";
            }
        }
        else if (comboBox5.SelectedIndex == 3)
        {
            if (vers == 200)
            {
                is_updater_S_encrypt = class_updater_S_encrypt_delete_all.updater_S_encrypt_delete_all;
                is_updater_G_encrypt = class_updater_G_encrypt_delete_all.updater_G_encrypt_delete_all;
            }
            else
            {
                is_updater_S_encrypt = class_updater_S_encrypt.updater_S_encrypt;
                is_updater_G_encrypt = class_updater_G_encrypt.updater_G_encrypt;
            }

            is_fw_S_encrypt = class_fw_S_encrypt_ZENRITRO.fw_S_encrypt_ZENRITRO;
            is_fw_G_encrypt = class_fw_G_encrypt_ZENRITRO.fw_G_encrypt_ZENRITRO;
            if (tipotast == 0)
            {
                header_com = " Alien S ";
            }
            else
            {
                header_com = " Alien G ";
            }
        }
        else if (comboBox5.SelectedIndex == 4)
        {
            if (vers == 200)
            {
                is_updater_S_encrypt = class_updater_S_encrypt_delete_all.updater_S_encrypt_delete_all;
                is_updater_G_encrypt = class_updater_G_encrypt_delete_all.updater_G_encrypt_delete_all;
            }
            else
            {
                is_updater_S_encrypt = class_updater_S_encrypt.updater_S_encrypt;
                is_updater_G_encrypt = class_updater_G_encrypt.updater_G_encrypt;
            }

            is_fw_S_encrypt = class_fw_S_encrypt_EM4100.fw_S_encrypt_EM4100;
            is_fw_G_encrypt = class_fw_G_encrypt_EM4100.fw_G_encrypt_EM4100;
            if (tipotast == 0)
            {
                header_com = " Alien S ";
            }
            else
            {
                header_com = " Alien G ";
            }
        }
        else if (comboBox5.SelectedIndex == 5)
        {
            if (vers == 200)
            {
                is_updater_S_encrypt = class_updater_S_encrypt_delete_all.updater_S_encrypt_delete_all;
                is_updater_G_encrypt = class_updater_G_encrypt_delete_all.updater_G_encrypt_delete_all;
            }
            else
            {
                is_updater_S_encrypt = class_updater_S_encrypt.updater_S_encrypt;
                is_updater_G_encrypt = class_updater_G_encrypt.updater_G_encrypt;
            }

            is_fw_S_encrypt = class_fw_S_encrypt_BRIRAREN.fw_S_encrypt_BRIRAREN;
            is_fw_G_encrypt = class_fw_G_encrypt_BRIRAREN.fw_G_encrypt_BRIRAREN;
            if (tipotast == 0)
            {
                header_com = " Alien S ";
            }
            else
            {
                header_com = " Alien G ";
            }
        }
        else if (comboBox5.SelectedIndex == 6)
        {
            is_fw_S_encrypt = class_fw_S_encrypt_SIM.fw_S_encrypt_SIM;
            is_fw_G_encrypt = class_fw_G_encrypt_SIM.fw_G_encrypt_SIM;
            is_updater_S_encrypt = class_updater_S_encrypt_SIM.updater_S_encrypt_SIM;
            is_updater_G_encrypt = class_updater_G_encrypt_SIM.updater_G_encrypt_SIM;
            if (tipotast == 0)
            {
                header_com = " ProTouch   ";
            }
            else
            {
                header_com = " ProTouch 7 ";
            }
        }

        // Appends the model header to whatever label7 already shows; only a run that reaches the
        // end replaces the whole text.
        label7.Text += header_com;
        // Updater first with code 0, firmware second with code 1. The firmware is sent only if the
        // updater send returned true.
        switch (tipotast)
        {
            case 0:
                bRetOk = InviaFile(USBCOM_WRITE_BOOTLOADER, is_updater_S_encrypt, progressBar1, display_bar: true);
                if (bRetOk)
                {
                    bRetOk = InviaFile(USBCOM_WRITE_NEW_FIRMWARE, is_fw_S_encrypt, progressBar4, display_bar: true);
                }

                break;
            case 1:
                bRetOk = InviaFile(USBCOM_WRITE_BOOTLOADER, is_updater_G_encrypt, progressBar1, display_bar: true);
                if (bRetOk)
                {
                    bRetOk = InviaFile(USBCOM_WRITE_NEW_FIRMWARE, is_fw_G_encrypt, progressBar4, display_bar: true);
                }

                break;
        }

        if (!bRetOk)
        {
            lblModello.Hide();
            comboBox1.Hide();
            sel_tastiera_manuale = 0;
            txtInfo.Text = "";
            progressBar1.Visible = false;
            return;
        }

        // The keypad is expected to restart after the firmware. The 20-second sleep blocks the UI
        // thread, so the log is refreshed before it to keep the waiting message visible.
        Thread.Sleep(100);
        txtInfo.Text = txtInfo.Text + sMsgAttesaRisposta! + Environment.NewLine;
        txtInfo.Select(txtInfo.Text.Length, 0);
        txtInfo.ScrollToCaret();
        txtInfo.Refresh();
        PacketKnock = new byte[pktLen];
        Thread.Sleep(20000);
        byte cMessaggio = 0;
        byte cTentativi = 0;
        bRiconnessa = true;
        // Repeats the knock probe about once a second. cMessaggio reprints the waiting message
        // every 10 misses, and cTentativi gives up after 240 misses. The 240th miss breaks before
        // sleeping, so the wait is about 20 s plus 239 one-second pauses plus the probe times.
        // Application.DoEvents
        // lets the window process messages between tries.
        while (!InviaFile(USBCOM_KNOCK_KNOCK, PacketKnock, progressBar4, display_bar: false))
        {
            Application.DoEvents();
            txtInfo.Text = txtInfo.Text + "." + Environment.NewLine;
            txtInfo.Select(txtInfo.Text.Length, 0);
            txtInfo.ScrollToCaret();
            txtInfo.Refresh();
            cMessaggio++;
            cTentativi++;
            if (cMessaggio == 10)
            {
                txtInfo.Text = txtInfo.Text + sMsgAttesaRisposta + Environment.NewLine;
                txtInfo.Select(txtInfo.Text.Length, 0);
                txtInfo.ScrollToCaret();
                txtInfo.Refresh();
                cMessaggio = 0;
            }

            if (cTentativi == 240)
            {
                bRiconnessa = false;
                break;
            }

            Thread.Sleep(1000);
        }

        if (!bRiconnessa)
        {
            progressBar4.Visible = false;
            txtInfo.Visible = false;
            sel_tastiera_manuale = 0;
            lblModello.Hide();
            comboBox1.Hide();
            MessageBox.Show(sMsgDispNonRisponde);
            return;
        }

        txtInfo.Text = txtInfo.Text + sMsgRispostaArrivata! + Environment.NewLine;
        txtInfo.Select(txtInfo.Text.Length, 0);
        txtInfo.ScrollToCaret();
        txtInfo.Refresh();
        // Language strings are sent first after the restart; if they fail, the reset and image
        // files are skipped.
        bRetOk = InviaFileStringhe();
        if (!bRetOk)
        {
            lblModello.Hide();
            comboBox1.Hide();
            sel_tastiera_manuale = 0;
            MessageBox.Show(sMsgFileStringheNOTOK);
            return;
        }

        // USBCOM_RESET_ALIEN with an empty 512-byte buffer. Its result is not checked, and the
        // 7-second sleep gives the keypad time before the next commands.
        InviaFile(USBCOM_RESET_ALIEN, PacketReset, progressBar1, display_bar: false);
        Thread.Sleep(7000);
        bMemoriaOk = true;
        // The memory command runs for manual runs (9999) and for any vers below 200. When vers is
        // 200 or another value of 200 or more it is skipped and bMemoriaOk stays true. Its result
        // and the image sends together decide the final message.
        if (vers == 9999)
        {
            bMemoriaOk = Write_d_Alien_CMD(USBCOM_WRITE_RESET_SVMEMO, 1, 0, ref sRet, ref bRet);
        }
        else if (vers < 200)
        {
            bMemoriaOk = Write_d_Alien_CMD(USBCOM_WRITE_RESET_SVMEMO, 1, 0, ref sRet, ref bRet);
        }

        bRetOk = InviaNuoviFile();
        txtInfo.Visible = false;
        if (!bRetOk || !bMemoriaOk)
        {
            MessageBox.Show(sMsgNuoviFilesNOTOK);
        }
        else
        {
            MessageBox.Show(sMsgProceduraOk);
        }

        sel_tastiera_manuale = 0;
        lblModello.Hide();
        comboBox1.Hide();
        // Replaces label7 with the text for the selected brand, dropping the header appended
        // earlier. Any index outside 0 to 6 leaves the header in place.
        if (comboBox5.SelectedIndex == 0)
        {
            label7.Text = "TALMENEX";
        }
        else if (comboBox5.SelectedIndex == 2)
        {
            label7.Text = "BRIROLIX";
        }
        else if (comboBox5.SelectedIndex == 1)
        {
            label7.Text = "LORVIVO";
        }
        else if (comboBox5.SelectedIndex == 3)
        {
            label7.Text = "ZENRITRO";
        }
        else if (comboBox5.SelectedIndex == 4)
        {
            label7.Text = "EM4100";
        }
        else if (comboBox5.SelectedIndex == 5)
        {
            label7.Text = "BRIRAREN";
        }
        else if (comboBox5.SelectedIndex == 6)
        {
            label7.Text = "SIM";
        }
    }

    /// <summary>
    /// Refills cmbPorte through CaricaPorteSeriali; gsPort changes only when the user then picks an
    /// entry.
    /// </summary>
    private void button7_Click(object sender, EventArgs e)
    {
        CaricaPorteSeriali(cmbPorte);
    }

    /// <summary>
    /// Sends the language strings file with code 92. Brand indices 0, 3, 4 and 5 share one file,
    /// and 1, 2 and 6 each have their own. The name is relative, so it resolves against the process
    /// working directory, and File.ReadAllBytes throws if the file is missing. The exception is not
    /// caught here.
    /// </summary>
    private bool InviaFileStringhe()
    {
        bool result = true;
        byte[] data = null;
        if (comboBox5.SelectedIndex == 0)
        {
            data = File.ReadAllBytes("stringhe_alien.bin");
        }
        else if (comboBox5.SelectedIndex == 3)
        {
            data = File.ReadAllBytes("stringhe_alien.bin");
        }
        else if (comboBox5.SelectedIndex == 4)
        {
            data = File.ReadAllBytes("stringhe_alien.bin");
        }
        else if (comboBox5.SelectedIndex == 5)
        {
            data = File.ReadAllBytes("stringhe_alien.bin");
        }
        else if (comboBox5.SelectedIndex == 2)
        {
            data = File.ReadAllBytes("stringhe_alien_BRIROLIX.bin");
        }
        else if (comboBox5.SelectedIndex == 1)
        {
            data = File.ReadAllBytes("stringhe_alien_LORVIVO.bin");
        }
        else if (comboBox5.SelectedIndex == 6)
        {
            data = File.ReadAllBytes("stringhe_alien_SIM.bin");
        }

        result = InviaFile(USBCOM_WRITE_LANGUAGES, data, progressBar1, display_bar: true);
        return result;
    }

    /// <summary>
    /// Sends ten files with codes 93 to 102 in a fixed order. All files are read before any send,
    /// so a missing file throws before anything reaches the keypad. Sending stops at the first
    /// failed InviaFile, and each success logs its position from File 1 to File 10.
    /// </summary>
    private bool InviaNuoviFile()
    {
        bool result = true;
        byte[] startImageFile = File.ReadAllBytes("tast_lock.gif");
        byte[] verifyImageFile = File.ReadAllBytes("proxi_lock.gif");
        byte[] icon_1 = File.ReadAllBytes("25_siaip_nexus.bmp");
        byte[] icon_2 = File.ReadAllBytes("26_sms_outgoing.bmp");
        byte[] icon_3 = File.ReadAllBytes("27_chiamata_su_nexus.bmp");
        byte[] icon_4 = File.ReadAllBytes("28_chiamata_su_lan.bmp");
        byte[] icon_5 = File.ReadAllBytes("29_macchina_foto.gif");
        byte[] icon_6 = File.ReadAllBytes("30_nota_musicale.gif");
        byte[] icon_7 = File.ReadAllBytes("31_selezionato.gif");
        byte[] icon_8 = File.ReadAllBytes("32_annullato.gif");
        result = InviaFile(USBCOM_WRITE_GIF_TAST_LOCKED, startImageFile, progressBar1, display_bar: true);
        if (!result)
        {
            return false;
        }

        txtInfo.Text = txtInfo.Text + "File 1 OK" + Environment.NewLine;
        txtInfo.Select(txtInfo.Text.Length, 0);
        txtInfo.ScrollToCaret();
        txtInfo.Refresh();
        result = InviaFile(USBCOM_WRITE_GIF_PROXI_LOCKED, verifyImageFile, progressBar1, display_bar: true);
        if (!result)
        {
            return false;
        }

        txtInfo.Text = txtInfo.Text + "File 2 OK" + Environment.NewLine;
        txtInfo.Select(txtInfo.Text.Length, 0);
        txtInfo.ScrollToCaret();
        txtInfo.Refresh();
        result = InviaFile(USBCOM_WRITE_BMP_SIAIP_NEXUS, icon_1, progressBar1, display_bar: true);
        if (!result)
        {
            return false;
        }

        txtInfo.Text = txtInfo.Text + "File 3 OK" + Environment.NewLine;
        txtInfo.Select(txtInfo.Text.Length, 0);
        txtInfo.ScrollToCaret();
        txtInfo.Refresh();
        result = InviaFile(USBCOM_WRITE_BMP_SMS_OUTGOING, icon_2, progressBar1, display_bar: true);
        if (!result)
        {
            return false;
        }

        txtInfo.Text = txtInfo.Text + "File 4 OK" + Environment.NewLine;
        txtInfo.Select(txtInfo.Text.Length, 0);
        txtInfo.ScrollToCaret();
        txtInfo.Refresh();
        result = InviaFile(USBCOM_WRITE_BMP_CALL_NEXUS, icon_3, progressBar1, display_bar: true);
        if (!result)
        {
            return false;
        }

        txtInfo.Text = txtInfo.Text + "File 5 OK" + Environment.NewLine;
        txtInfo.Select(txtInfo.Text.Length, 0);
        txtInfo.ScrollToCaret();
        txtInfo.Refresh();
        result = InviaFile(USBCOM_WRITE_BMP_CALL_ON_LAN, icon_4, progressBar1, display_bar: true);
        if (!result)
        {
            return false;
        }

        txtInfo.Text = txtInfo.Text + "File 6 OK" + Environment.NewLine;
        txtInfo.Select(txtInfo.Text.Length, 0);
        txtInfo.ScrollToCaret();
        txtInfo.Refresh();
        result = InviaFile(USBCOM_WRITE_GIF_MACCH_FOTOGR, icon_5, progressBar1, display_bar: true);
        if (!result)
        {
            return false;
        }

        txtInfo.Text = txtInfo.Text + "File 7 OK" + Environment.NewLine;
        txtInfo.Select(txtInfo.Text.Length, 0);
        txtInfo.ScrollToCaret();
        txtInfo.Refresh();
        result = InviaFile(USBCOM_WRITE_GIF_NOTA_MUSICALE, icon_6, progressBar1, display_bar: true);
        if (!result)
        {
            return false;
        }

        txtInfo.Text = txtInfo.Text + "File 8 OK" + Environment.NewLine;
        txtInfo.Select(txtInfo.Text.Length, 0);
        txtInfo.ScrollToCaret();
        txtInfo.Refresh();
        result = InviaFile(USBCOM_WRITE_GIF_SELEZIONATO, icon_7, progressBar1, display_bar: true);
        if (!result)
        {
            return false;
        }

        txtInfo.Text = txtInfo.Text + "File 9 OK" + Environment.NewLine;
        txtInfo.Select(txtInfo.Text.Length, 0);
        txtInfo.ScrollToCaret();
        txtInfo.Refresh();
        result = InviaFile(USBCOM_WRITE_GIF_ANNULLATO, icon_8, progressBar1, display_bar: true);
        if (!result)
        {
            return false;
        }

        txtInfo.Text = txtInfo.Text + "File 10 OK" + Environment.NewLine;
        txtInfo.Select(txtInfo.Text.Length, 0);
        txtInfo.ScrollToCaret();
        txtInfo.Refresh();
        return result;
    }

    private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index 0 shows the S panel. Every other index, including -1 when nothing is selected,
        // shows the G panel.
        if (comboBox1.SelectedIndex == 0)
        {
            pnlAlien_G.Visible = false;
            pnlAlien_S.Visible = true;
        }
        else
        {
            pnlAlien_G.Visible = true;
            pnlAlien_S.Visible = false;
        }
    }

    private void cmbPorte_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Stores the selected entry as the port name used elsewhere.
        gsPort = Convert.ToString(cmbPorte.SelectedItem)!;
    }

    /// <summary>
    /// Kills every process named Alien_apps when the form closes. The list can include the running
    /// instance as well as any other copies.
    /// </summary>
    private void Living_Alien_FormClosed(object sender, FormClosedEventArgs e)
    {
        Process[] processesByName = Process.GetProcessesByName("Alien_apps");

        foreach (Process value in processesByName)
        {
            value.Kill();
        }
    }

    /// <summary>
    /// Converts the keypad to the brand in comboBox2. It detects the current brand and model, sends
    /// the target brand's updater and firmware, waits for the restart, and sends the target's
    /// strings and image files. USB_XOR follows the keypad's current brand while sending and the
    /// target brand while polling after the restart. It is restored from USB_XOR_BAK on every
    /// exit.
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {
        byte brand;
        int key_type;
        int vers = 0;
        bool bRiconnessa = false;
        bool bRetOk = false;
        byte USB_XOR_BAK;
        byte[] is_fw_S_imag = null;
        byte[] is_fw_G_imag = null;
        byte[] is_updater_S_imag = null;
        byte[] is_updater_G_imag = null;
        txtInfo.Visible = true;
        byte[] PacketKnock;
        Class_fw_S_encrypt class_fw_S_encrypt = new Class_fw_S_encrypt();
        Class_fw_G_encrypt class_fw_G_encrypt = new Class_fw_G_encrypt();
        Class_updater_S_encrypt class_updater_S_encrypt = new Class_updater_S_encrypt();
        Class_updater_G_encrypt class_updater_G_encrypt = new Class_updater_G_encrypt();
        Class_fw_S_encrypt_LORVIVO class_fw_S_encrypt_LORVIVO = new Class_fw_S_encrypt_LORVIVO();
        Class_fw_G_encrypt_LORVIVO class_fw_G_encrypt_LORVIVO = new Class_fw_G_encrypt_LORVIVO();
        Class_updater_S_encrypt_LORVIVO class_updater_S_encrypt_LORVIVO = new Class_updater_S_encrypt_LORVIVO();
        Class_updater_G_encrypt_LORVIVO class_updater_G_encrypt_LORVIVO = new Class_updater_G_encrypt_LORVIVO();
        Class_fw_S_encrypt_BRIROLIX class_fw_S_encrypt_BRIROLIX = new Class_fw_S_encrypt_BRIROLIX();
        Class_updater_S_encrypt_BRIROLIX class_updater_S_encrypt_BRIROLIX = new Class_updater_S_encrypt_BRIROLIX();
        Class_fw_S_encrypt_ZENRITRO class_fw_S_encrypt_ZENRITRO = new Class_fw_S_encrypt_ZENRITRO();
        Class_fw_G_encrypt_ZENRITRO class_fw_G_encrypt_ZENRITRO = new Class_fw_G_encrypt_ZENRITRO();
        Class_updater_S_encrypt_ZENRITRO class_updater_S_encrypt_ZENRITRO = new Class_updater_S_encrypt_ZENRITRO();
        Class_updater_G_encrypt_ZENRITRO class_updater_G_encrypt_ZENRITRO = new Class_updater_G_encrypt_ZENRITRO();
        Class_fw_S_encrypt_EM4100 class_fw_S_encrypt_EM4100 = new Class_fw_S_encrypt_EM4100();
        Class_fw_G_encrypt_EM4100 class_fw_G_encrypt_EM4100 = new Class_fw_G_encrypt_EM4100();
        Class_updater_S_encrypt_EM4100 class_updater_S_encrypt_EM4100 = new Class_updater_S_encrypt_EM4100();
        Class_updater_G_encrypt_EM4100 class_updater_G_encrypt_EM4100 = new Class_updater_G_encrypt_EM4100();
        Class_fw_S_encrypt_BRIRAREN class_fw_S_encrypt_BRIRAREN = new Class_fw_S_encrypt_BRIRAREN();
        Class_fw_G_encrypt_BRIRAREN class_fw_G_encrypt_BRIRAREN = new Class_fw_G_encrypt_BRIRAREN();
        Class_updater_S_encrypt_BRIRAREN class_updater_S_encrypt_BRIRAREN = new Class_updater_S_encrypt_BRIRAREN();
        Class_updater_G_encrypt_BRIRAREN class_updater_G_encrypt_BRIRAREN = new Class_updater_G_encrypt_BRIRAREN();
        Class_fw_S_encrypt_SIM class_fw_S_encrypt_SIM = new Class_fw_S_encrypt_SIM();
        Class_fw_G_encrypt_SIM class_fw_G_encrypt_SIM = new Class_fw_G_encrypt_SIM();
        Class_updater_S_encrypt_SIM class_updater_S_encrypt_SIM = new Class_updater_S_encrypt_SIM();
        Class_updater_G_encrypt_SIM class_updater_G_encrypt_SIM = new Class_updater_G_encrypt_SIM();
        USB_XOR_BAK = USB_XOR;
        key_type = 255;
        brand = BRAND_VOID;
        vers = 0;
        bRetOk = Read_Alien_brand(ref brand, ref key_type, ref vers);
        // Refuses a failed read, an unknown brand (255) or a model number above 1; USB_XOR has not
        // been changed yet at this point.
        if (!bRetOk || brand == BRAND_VOID || key_type > 1)
        {
            MessageBox.Show(sMsgErroreConversioneTastiera);
        }
        else
        {
            // Target image set by comboBox2. Target 2 fills only the S pair, like the update
            // handler, so a G keypad is refused for it; no delete_all updater is used here.
            switch (comboBox2.SelectedIndex)
            {
                case 0:
                    is_fw_S_imag = class_fw_S_encrypt.fw_S_encrypt;
                    is_fw_G_imag = class_fw_G_encrypt.fw_G_encrypt;
                    is_updater_S_imag = class_updater_S_encrypt.updater_S_encrypt;
                    is_updater_G_imag = class_updater_G_encrypt.updater_G_encrypt;
                    break;
                case 1:
                    is_fw_S_imag = class_fw_S_encrypt_LORVIVO.fw_S_encrypt_LORVIVO;
                    is_fw_G_imag = class_fw_G_encrypt_LORVIVO.fw_G_encrypt_LORVIVO;
                    is_updater_S_imag = class_updater_S_encrypt_LORVIVO.updater_S_encrypt_LORVIVO;
                    is_updater_G_imag = class_updater_G_encrypt_LORVIVO.updater_G_encrypt_LORVIVO;
                    break;
                case 2:
                    is_fw_S_imag = class_fw_S_encrypt_BRIROLIX.fw_S_encrypt_BRIROLIX;
                    is_updater_S_imag = class_updater_S_encrypt_BRIROLIX.updater_S_encrypt_BRIROLIX;
                    if (key_type == 1)
                    {
                        goto default;
                    }

                    break;
                case 3:
                    is_fw_S_imag = class_fw_S_encrypt_ZENRITRO.fw_S_encrypt_ZENRITRO;
                    is_fw_G_imag = class_fw_G_encrypt_ZENRITRO.fw_G_encrypt_ZENRITRO;
                    is_updater_S_imag = class_updater_S_encrypt_ZENRITRO.updater_S_encrypt_ZENRITRO;
                    is_updater_G_imag = class_updater_G_encrypt_ZENRITRO.updater_G_encrypt_ZENRITRO;
                    break;
                case 4:
                    is_fw_S_imag = class_fw_S_encrypt_EM4100.fw_S_encrypt_EM4100;
                    is_fw_G_imag = class_fw_G_encrypt_EM4100.fw_G_encrypt_EM4100;
                    is_updater_S_imag = class_updater_S_encrypt_EM4100.updater_S_encrypt_EM4100;
                    is_updater_G_imag = class_updater_G_encrypt_EM4100.updater_G_encrypt_EM4100;
                    break;
                case 5:
                    is_fw_S_imag = class_fw_S_encrypt_BRIRAREN.fw_S_encrypt_BRIRAREN;
                    is_fw_G_imag = class_fw_G_encrypt_BRIRAREN.fw_G_encrypt_BRIRAREN;
                    is_updater_S_imag = class_updater_S_encrypt_BRIRAREN.updater_S_encrypt_BRIRAREN;
                    is_updater_G_imag = class_updater_G_encrypt_BRIRAREN.updater_G_encrypt_BRIRAREN;
                    break;
                case 6:
                    is_fw_S_imag = class_fw_S_encrypt_SIM.fw_S_encrypt_SIM;
                    is_fw_G_imag = class_fw_G_encrypt_SIM.fw_G_encrypt_SIM;
                    is_updater_S_imag = class_updater_S_encrypt_SIM.updater_S_encrypt_SIM;
                    is_updater_G_imag = class_updater_G_encrypt_SIM.updater_G_encrypt_SIM;
                    break;
                default:
                    MessageBox.Show(sMsgErroreConversioneTastiera);
                    // Restores the saved value before the early return, matching the restore at
                    // the end of the method.
                    USB_XOR = USB_XOR_BAK;
                    return;
            }

            // USB_XOR follows the brand the keypad reports for the updater and firmware sends. A
            // brand above 6 matches no case and keeps the current value. Example: a keypad
            // reporting brand 5 gets 165.
            switch (brand)
            {
                case 0:
                    USB_XOR = 0;
                    break;
                case 1:
                    USB_XOR = USB_XOR_LORVIVO;
                    break;
                case 2:
                    USB_XOR = USB_XOR_BRIROLIX;
                    break;
                case 3:
                    USB_XOR = 0;
                    break;
                case 4:
                    USB_XOR = 0;
                    break;
                case 5:
                    USB_XOR = USB_XOR_BRIRAREN;
                    break;
                case 6:
                    USB_XOR = USB_XOR_SIM;
                    break;
            }

            txtInfo.Text = txtInfo.Text + sMsgInviaNuovoFW! + Environment.NewLine;
            txtInfo.Select(txtInfo.Text.Length, 0);
            txtInfo.ScrollToCaret();
            txtInfo.Refresh();
            // Same order as the update: updater with code 0, then firmware with code 1 only if the
            // updater succeeded.
            switch (key_type)
            {
                case 0:
                    bRetOk = InviaFile(USBCOM_WRITE_BOOTLOADER, is_updater_S_imag, progressBar1, display_bar: true);
                    if (bRetOk)
                    {
                        bRetOk = InviaFile(USBCOM_WRITE_NEW_FIRMWARE, is_fw_S_imag, progressBar4, display_bar: true);
                    }

                    break;
                case 1:
                    bRetOk = InviaFile(USBCOM_WRITE_BOOTLOADER, is_updater_G_imag, progressBar1, display_bar: true);
                    if (bRetOk)
                    {
                        bRetOk = InviaFile(USBCOM_WRITE_NEW_FIRMWARE, is_fw_G_imag, progressBar4, display_bar: true);
                    }

                    break;
            }

            if (!bRetOk)
            {
                txtInfo.Text = "";
                progressBar1.Visible = false;
            }
            else
            {
                Thread.Sleep(100);
                txtInfo.Text = txtInfo.Text + sMsgAttesaRisposta! + Environment.NewLine;
                txtInfo.Select(txtInfo.Text.Length, 0);
                txtInfo.ScrollToCaret();
                txtInfo.Refresh();
                PacketKnock = new byte[pktLen];
                // Shorter pause than the update handler's 20 seconds before the first probe.
                Thread.Sleep(7000);
                byte cMessaggio = 0;
                byte cTentativi = 0;
                bRiconnessa = true;
                // Switches USB_XOR to the target brand before polling, since the keypad answering
                // after the restart runs the target's firmware. The table matches the one above:
                // for example, a conversion from brand 1 to brand 6 sends with 90 and polls with
                // 137.
                switch (comboBox2.SelectedIndex)
                {
                    case 0:
                        USB_XOR = 0;
                        break;
                    case 1:
                        USB_XOR = USB_XOR_LORVIVO;
                        break;
                    case 2:
                        USB_XOR = USB_XOR_BRIROLIX;
                        break;
                    case 3:
                        USB_XOR = 0;
                        break;
                    case 4:
                        USB_XOR = 0;
                        break;
                    case 5:
                        USB_XOR = USB_XOR_BRIRAREN;
                        break;
                    case 6:
                        USB_XOR = USB_XOR_SIM;
                        break;
                }

                // Same retry loop as the update handler: a dot per miss, the waiting message every
                // 10 misses, and a stop after 240 misses.
                while (!InviaFile(USBCOM_KNOCK_KNOCK, PacketKnock, progressBar4, display_bar: false))
                {
                    Application.DoEvents();
                    txtInfo.Text = txtInfo.Text + "." + Environment.NewLine;
                    txtInfo.Select(txtInfo.Text.Length, 0);
                    txtInfo.ScrollToCaret();
                    txtInfo.Refresh();
                    cMessaggio++;
                    cTentativi++;
                    if (cMessaggio == 10)
                    {
                        txtInfo.Text = txtInfo.Text + sMsgAttesaRisposta + Environment.NewLine;
                        txtInfo.Select(txtInfo.Text.Length, 0);
                        txtInfo.ScrollToCaret();
                        txtInfo.Refresh();
                        cMessaggio = 0;
                    }

                    if (cTentativi == 240)
                    {
                        bRiconnessa = false;
                        break;
                    }

                    Thread.Sleep(1000);
                }

                if (!bRiconnessa)
                {
                    progressBar4.Visible = false;
                    txtInfo.Visible = false;
                    MessageBox.Show(sMsgDispNonRisponde);
                }
                else
                {
                    txtInfo.Text = txtInfo.Text + sMsgRispostaArrivata! + Environment.NewLine;
                    txtInfo.Select(txtInfo.Text.Length, 0);
                    txtInfo.ScrollToCaret();
                    txtInfo.Refresh();
                    // Setting comboBox5 to the target makes InviaFileStringhe pick the target
                    // brand's strings file. The change stays, so later update clicks use the
                    // target brand as well.
                    comboBox5.SelectedIndex = comboBox2.SelectedIndex;
                    bRetOk = InviaFileStringhe();
                    if (!bRetOk)
                    {
                        MessageBox.Show(sMsgFileStringheNOTOK);
                    }
                    else
                    {
                        // No reset command or memory command is sent in a conversion; only the ten
                        // image files follow the strings.
                        bRetOk = InviaNuoviFile();
                        txtInfo.Visible = false;
                        if (!bRetOk)
                        {
                            MessageBox.Show(sMsgNuoviFilesNOTOK);
                        }
                        else
                        {
                            MessageBox.Show(sMsgProceduraOk);
                        }
                    }
                }
            }
        }

        // Puts back the USB_XOR value saved at the start, whichever way the conversion ended.
        USB_XOR = USB_XOR_BAK;
    }
}
