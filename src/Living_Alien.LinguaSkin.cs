/*
 * Drives the keypad update form's interface text and its theme handling. It switches every caption
 * and status message between Italian and English, loads a theme's key images and background from a
 * Skins folder into picture boxes, keeps their raw JPG and GIF bytes in the shared imgSelect
 * fields, and clears them again. MonitorSezioni tracks which of those sections are set and is
 * filled or emptied together with the images. For the USB serial transfer it builds a command
 * header, adds an additive checksum and maps an image section plus theme number to a keypad
 * command code. cmbModello picks the S layout at index 0 and the G layout at any other index.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using HidSharp;
using HidSharp.Reports;
using System.Collections;//per una funzione di copia
using System.IO.Compression;//per lo zip
using System.Drawing.Drawing2D;//per ridimensionare l'immagine
using Microsoft.VisualBasic;

using VendorNumber = System.Int32;
using ProductNumber = System.Int32;

namespace Alien_apps
{
    public partial class Living_Alien : Form
    {
        /// <summary>
        /// Fills every caption and status message from gsLanguage. Only "ITA" and "ENG" are
        /// handled; any other value leaves the designer captions and the sMsg fields exactly as
        /// they were. The sMsg strings set here are the texts the transfer and error handling show
        /// later, so this has to run before an update starts, or those messages keep whatever they
        /// held before.
        /// </summary>
        private void ImpostaLingua()
        {
            switch (gsLanguage)
            {
                case "ITA":
                    this.Text = "Aggiornamento tastiera";
                    lblModello.Text= "Modello tastiera";
                    btnRefreshSerialPort.Text = "Refresh";
                    // The firmware button and the two update labels append the version field
                    // directly, so version must already be set when this runs.
                    btnAggiornaFirmware.Text = "Aggiornamento firmware\n" + version;
                    button4.Text = "Invia logo \n (max 20476byte)";
                    label6.Text = "Porta COM di comunicazione";
                    // Several captions copy label6.Text instead of repeating the literal, and
                    // label1 copies lblModello.Text. So label6 must be assigned before
                    // lblPortaSeriale, lblPortaSeriale1 and cbPorte, and lblModello before label1;
                    // reversing the order would copy the previous language's text.
                    lblPortaSeriale.Text = label6.Text;
                    // The sMsg fields are only stored here, not shown; they hold the texts for the
                    // transfer and error dialogs.
                    sMsgInviaNuovoFW= "Invio nuovo Fw ...";
                    sMsgAttesaRisposta= "Attesa riconnessione (fino a 4 minuti)...";
                    sMsgDispNonRisponde= "AGGIORNAMENTO FALLITO! Il dispositivo non risponde.";
                    sMsgRispostaArrivata= "Riconnessione OK!";
                    sMsgNuoviFilesNOTOK= "Errore nel trasferimento dei nuovi files.";
                    sMsgFileStringheNOTOK= "Errore nel trasferimento del file delle stringhe.";
                    sMsgProceduraOk= "AGGIORNAMENTO COMPLETATO CON SUCCESSO!";
                    sMsgLogoInviato= "Logo inviato con successo!";
                    sMsgErrSelezioneTast= "ATTENZIONE! Non è possibile determinare il tipo di tastiera da aggiornare oppure la tastiera non è aggiornabile. Effettuare la selezione manualmente.";
                    sMsgErrTastieraNonAggiornabile= "ATTENZIONE! Marchio di tastiera non congruente. Impossibile aggiornare.";
                    sMsgConversioneTastiera= "Conversione tastiera al brand sotto riportato:";
                    sMsgErroreConversioneTastiera = "ERRORE! Conversione impossibile!";
                    sMsgErroreComunicazione= "Errore di comunicazione o porta COM errata o tentativo di aggiornamento con centrale non in SERVIZIO";
                    sMsgErroreApPortaSerile = "Impossibile aprire la porta seriale. Verificare che sia selezionata correttamente.";



                    tabPage1.Text = "Aggiornamenti";
                    label10.Text = "Aggiornamento Alien S alla" + version;
                    label11.Text = "Aggiornamento Alien G alla" + version;
                    lblPortaSeriale1.Text = label6.Text;
                    label4.Text = "Comando";
                    label2.Text = "Indirizzo";
                    label3.Text = "Num. bytes";
                    button3.Text = "Esegui";
                    groupBox1.Text = "Visualizzazione dati";
                    rbDec.Text = "Decimale";
                    rbEsa.Text = "Esadecimale";
                    label5.Text = "Allineamento";
                    cbPorte.Text = label6.Text;
                    label1.Text = lblModello.Text;
                    lblSkin.Text = "Skin disponibili";
                    btnFont1.Text = "Invia font 1";
                    btnFont2.Text = "Invia font 2";
                    btnFont3.Text = "Invia font 3";
                    btnLingua.Text = "Invia stringhe (da file .csv)";
                    btnTrasfLingua.Text = "Genera file .bin stringhe";
                    btnIcone.Text = "Invia altre icone";
                    // btnSfondo_G and btnInvia_G copy the S buttons' text, so both layouts always
                    // show the same captions.
                    btnSfondo.Text = "Sfondo";btnSfondo_G.Text = btnSfondo.Text;
                    btnTutto.Text = "Tutto";
                    btnInvia.Text = "Invia skin";btnInvia_G.Text = btnInvia.Text;
                    label8.Text = "IL CAVO USB DEVE ESSERE COLLEGATO\nALLA TASTIERA DA AGGIORNARE!";
                    label12.Text = "ATTENDERE MESSAGGIO DI AGGIORAMENTO COMPLETATO\nPRIMA DI CALIBRARE IL DISPLAY DELLA TASTIERA!";

                    break;

                // Same captions as the Italian branch, in the same order and with the same copying
                // between controls. A caption added to one branch has to be added to the other, or
                // it keeps the last language's text after switching.
                case "ENG":
                    this.Text = "Update keyboard";
                    lblModello.Text = "Keypad model";
                    btnRefreshSerialPort.Text = "Refresh";
                    btnAggiornaFirmware.Text = "Update firmware\n" + version;
                    button4.Text = "Send logo \n (max 20476byte)";
                    label6.Text = "Communication COM port";
                    lblPortaSeriale.Text = label6.Text;
                    sMsgInviaNuovoFW = "Send new Fw ...";
                    sMsgAttesaRisposta = "Wait for reconnection (up to 4 minutes)...";
                    sMsgDispNonRisponde = "UPGRADE FAILED! Device does not answer.";
                    sMsgRispostaArrivata = "Reconnection OK!";
                    sMsgNuoviFilesNOTOK = "Error during new files tranfer";
                    sMsgFileStringheNOTOK = "Error during string file transfer.";
                    sMsgProceduraOk = "UPGRADE SUCCESSFULLY COMPLETED!";
                    sMsgLogoInviato = "Logo sent successfully!";
                    sMsgErrSelezioneTast = "WARNING! Keypad identification error. Please select keypad type manually.";
                    sMsgErrTastieraNonAggiornabile = "WARNING! Brand not coherent. Impossible to upgrade.";
                    sMsgConversioneTastiera= "Conversion to brand selected below:" ;
                    sMsgErroreConversioneTastiera = "ERROR! Impossible to convert to seleceted brand!";
                    sMsgErroreComunicazione = "Communication error or incorrect COM port";
                    sMsgErroreApPortaSerile = "Cannot open serial port. Verify it is available and properly selected.";


                    tabPage1.Text = "Updates";
                    label10.Text = "Alien S update to" + version; 
                    label11.Text = "Alien G update to" + version;
                    lblPortaSeriale1.Text = label6.Text;
                    label4.Text = "Command";
                    label2.Text = "Address";
                    label3.Text = "Num. bytes";
                    button3.Text = "Execute";
                    groupBox1.Text = "Data view";
                    rbDec.Text = "Decimal";
                    rbEsa.Text = "Hexadecimal";
                    label5.Text = "Alignment";
                    cbPorte.Text = label6.Text;
                    label1.Text = lblModello.Text;
                    lblSkin.Text = "Select theme/skin";
                    btnFont1.Text = "Send font 1";
                    btnFont2.Text = "Send font 2";
                    btnFont3.Text = "Send font 3";
                    btnLingua.Text = "Send strings (from .csv file)  ";
                    btnTrasfLingua.Text = "Create file .bin for strings";
                    btnIcone.Text = "Send other icons";
                    btnSfondo.Text = "Background"; btnSfondo_G.Text = btnSfondo.Text;
                    btnTutto.Text = "All";
                    btnInvia.Text = "Send theme/skin"; btnInvia_G.Text = btnInvia.Text;
                    label8.Text = "USB CABLE MUST BE CONNECTED\nTO KEYPAD TO BE UPDATED!";
                    label12.Text = "WAIT FOR UPGRADE COMPLETED MESSAGE\nBEFORE DISPLAY CALIBRATION!";
                    break;

                // An unknown language code changes no caption, but control still reaches the two
                // Hide calls below.
                default: break;

            }
            // label10 and label11 are hidden on every call, whatever the language, so the text
            // assigned to them above is never made visible by this method.
            label10.Hide();
            label11.Hide();
        }

        /// <summary>
        /// Rebuilds the COM port list, so a keypad plugged in after the form opened can be chosen
        /// without restarting the tool.
        /// </summary>
        private void btnRefreshSerialPort_Click(object sender, EventArgs e)
        {
            // ComboBox che contiene le porte disponibili
            CaricaPorteSeriali(cbPorte);
        }


        /// <summary>
        /// Loads the chosen theme into the picture boxes of the current model and into the
        /// imgSelect byte fields, so picking a theme overwrites any image loaded by hand.
        /// </summary>
        private void cmbSkin_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // SelectedIndex is zero-based while theme folders and command codes are one-based:
            // index 0 gives iSkin 1 and folder Skins\Skin1. With no selection the index is -1,
            // giving iSkin 0, a Skins\Skin0 path, and command 0 from every per-theme context of
            // CodificaComando.
            iSkin = Convert.ToInt32(cmbSkin.SelectedIndex) + 1;

            // Model index 0 selects the S picture boxes and folders; every other index, including
            // -1, selects the G set.
            if (cmbModello.SelectedIndex == 0)
                RipristinaSkinDefault_S(iSkin); // 'carico skin su PictureBox
            else
                RipristinaSkinDefault_G(iSkin);
        }

        /// <summary>
        /// Raises only the S-layout background box above the key pictures so the background can be
        /// inspected alone.
        /// </summary>
        private void btnSfondo_Click(System.Object sender, System.EventArgs e)
        {
            // porta l'immagine di sfondo in primo piano
            pbSfondo.BringToFront();
        }

        /// <summary>
        /// Undoes btnSfondo_Click by putting the same S-layout background box back behind the keys.
        /// </summary>
        private void btnTutto_Click(System.Object sender, System.EventArgs e)
        {
            // porta l'immagine di sfondo in secondo piano
            pbSfondo.SendToBack();
        }

        /// <summary>
        /// Reloads the default images of the current iSkin from the S-model folder into the S
        /// picture boxes, discarding any image loaded by hand.
        /// </summary>
        private void btnDefault_Click(System.Object sender, System.EventArgs e)
        {
            RipristinaSkinDefault_S(iSkin);
        }

        /// <summary>
        /// Reads the whole file into memory. Any failure, such as a missing file, a bad path or
        /// denied access, is swallowed and yields null, so callers see a missing theme file as a
        /// null array rather than an exception.
        /// </summary>
        private byte[] ConvertiInByte(string sPath) // stringa path del file
        {
            try
            {
                return File.ReadAllBytes(sPath);
            }
            catch { }
            // Reached only when ReadAllBytes threw.
            return null;
        }
        /// <summary>
        /// Shows the file in the picture box, or no image when it cannot be read. The file is read
        /// at once: under Mono, setting ImageLocation starts a download that throws when the same
        /// box is set again before it ends, as the constructor does when it loads skin 0 and then
        /// skin 1.
        /// </summary>
        private void MostraImmagine(PictureBox pb, string sPath)
        {
            byte[] dati = ConvertiInByte(sPath);
            pb.Image = (dati != null) ? Image.FromStream(new MemoryStream(dati)) : null;
        }
        /// <summary>
        /// Called by ClearSkin_S and ClearSkin_G after they drop the images, so the flags stay in
        /// step with the null byte fields.
        /// </summary>
        private void ClearMonitorSezioni()
        {
            // inizializza il vettore che tiene traccia delle sezioni abilitate:
            for (int i = 0; i < MonitorSezioni.Length; i++)
                MonitorSezioni[i] = false;
        }

        /// <summary>
        /// Chooses the S or G loader by the same rule as cmbSkin_SelectedIndexChanged: index 0 is
        /// S, anything else is G.
        /// </summary>
        private void RipristinaSkinDefault(int skin)
        {
            if (cmbModello.SelectedIndex == 0)
                RipristinaSkinDefault_S(skin);
            else
                RipristinaSkinDefault_G(skin);
        }
        /// <summary>
        /// Loads the nine sections of a theme for the S model: keys 0 to 7 and the background. Each
        /// section gets a JPG shown in its picture box and stored in imgSelectN, plus a GIF kept in
        /// imgSelectN_GIF. The paths are relative to the current working directory, so the Skins
        /// folder is looked up there.
        /// </summary>
        private void RipristinaSkinDefault_S(int skin)
        {
            string selectedPath;
            // For skin 2 the folder is Skins\Skin2, and key 0 is read from Skins\Skin2\2_b0.jpg
            // and Skins\Skin2\2_b0.gif.
            selectedPath = "Skins\\Skin" + skin.ToString();

            // The picture box shows the file through MostraImmagine, and the byte copy is read
            // separately with ConvertiInByte. What is shown and what is sent therefore come from
            // the same file, but in two separate reads.
            MostraImmagine(pbB0, selectedPath + "\\" + skin.ToString() + "_b0.jpg");
            pbB0.Refresh();
            imgSelect0 = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b0.jpg");
            // A missing GIF leaves imgSelect0_GIF null without any message, because ConvertiInByte
            // hides the error; the same holds for every section below.
            imgSelect0_GIF = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b0.gif");


            MostraImmagine(pbB1, selectedPath + "\\" + skin.ToString() + "_b1.jpg");
            pbB1.Refresh();
            imgSelect1 = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b1.jpg");
            imgSelect1_GIF = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b1.gif");

            MostraImmagine(pbB2, selectedPath + "\\" + skin.ToString() + "_b2.jpg");
            pbB2.Refresh();
            imgSelect2 = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b2.jpg");
            imgSelect2_GIF = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b2.gif");

            MostraImmagine(pbB3, selectedPath + "\\" + skin.ToString() + "_b3.jpg");
            pbB3.Refresh();
            imgSelect3 = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b3.jpg");
            imgSelect3_GIF = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b3.gif");

            MostraImmagine(pbB4, selectedPath + "\\" + skin.ToString() + "_b4.jpg");
            pbB4.Refresh();
            imgSelect4 = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b4.jpg");
            imgSelect4_GIF = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b4.gif");

            MostraImmagine(pbB5, selectedPath + "\\" + skin.ToString() + "_b5.jpg");
            pbB5.Refresh();
            imgSelect5 = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b5.jpg");
            imgSelect5_GIF = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b5.gif");

            MostraImmagine(pbB6, selectedPath + "\\" + skin.ToString() + "_b6.jpg");
            pbB6.Refresh();
            imgSelect6 = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b6.jpg");
            imgSelect6_GIF = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b6.gif");

            MostraImmagine(pbB7, selectedPath + "\\" + skin.ToString() + "_b7.jpg");
            pbB7.Refresh();
            imgSelect7 = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b7.jpg");
            imgSelect7_GIF = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b7.gif");

            // The background uses two different suffixes, _dk for the JPG and _in for the GIF,
            // unlike the keys, whose JPG and GIF share the _bN suffix.
            MostraImmagine(pbSfondo, selectedPath + "\\" + skin.ToString() + "_dk.jpg");
            pbSfondo.Refresh();
            // imgSelect8 holds the background. Sections are numbered 0 to 7 for the keys and 8 for
            // the background, the same numbering as the contexts in CodificaComando and
            // CaricaImmagine.
            imgSelect8 = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_dk.jpg");
            imgSelect8_GIF = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_in.gif");

            // Every section is flagged as present even when some files could not be read, so a
            // true flag does not guarantee a non-null imgSelect field.
            for (int i = 0; i < MonitorSezioni.Length; i++)
                MonitorSezioni[i] = true;
        }

        /// <summary>
        /// Works like RipristinaSkinDefault_S for the G model: the folder has a _G suffix and the
        /// _G picture boxes are used. Both loaders write the same imgSelect fields, so whichever
        /// ran last decides which model's bytes are held.
        /// </summary>
        private void RipristinaSkinDefault_G(int skin)
        {
            string selectedPath;
            // For skin 3 this gives Skins\Skin3_G, and key 0 is read from Skins\Skin3_G\3_b0.jpg.
            selectedPath = "Skins\\Skin" + skin.ToString() + "_G";

            MostraImmagine(pbB0_G, selectedPath + "\\" + skin.ToString() + "_b0.jpg");
            pbB0_G.Refresh();
            imgSelect0 = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b0.jpg");
            imgSelect0_GIF = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b0.gif");

            MostraImmagine(pbB1_G, selectedPath + "\\" + skin.ToString() + "_b1.jpg");
            pbB1_G.Refresh();
            imgSelect1 = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b1.jpg");
            imgSelect1_GIF = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b1.gif");

            MostraImmagine(pbB2_G, selectedPath + "\\" + skin.ToString() + "_b2.jpg");
            pbB2_G.Refresh();
            imgSelect2 = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b2.jpg");
            imgSelect2_GIF = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b2.gif");

            MostraImmagine(pbB3_G, selectedPath + "\\" + skin.ToString() + "_b3.jpg");
            pbB3_G.Refresh();
            imgSelect3 = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b3.jpg");
            imgSelect3_GIF = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b3.gif");

            MostraImmagine(pbB4_G, selectedPath + "\\" + skin.ToString() + "_b4.jpg");
            pbB4_G.Refresh();
            imgSelect4 = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b4.jpg");
            imgSelect4_GIF = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b4.gif");

            MostraImmagine(pbB5_G, selectedPath + "\\" + skin.ToString() + "_b5.jpg");
            pbB5_G.Refresh();
            imgSelect5 = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b5.jpg");
            imgSelect5_GIF = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b5.gif");

            MostraImmagine(pbB6_G, selectedPath + "\\" + skin.ToString() + "_b6.jpg");
            pbB6_G.Refresh();
            imgSelect6 = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b6.jpg");
            imgSelect6_GIF = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b6.gif");

            MostraImmagine(pbB7_G, selectedPath + "\\" + skin.ToString() + "_b7.jpg");
            pbB7_G.Refresh();
            imgSelect7 = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b7.jpg");
            imgSelect7_GIF = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_b7.gif");

            // As in the S loader, the background JPG ends in _dk and its GIF in _in.
            MostraImmagine(pbSfondo_G, selectedPath + "\\" + skin.ToString() + "_dk.jpg");
            pbSfondo_G.Refresh();
            imgSelect8 = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_dk.jpg");
            imgSelect8_GIF = ConvertiInByte(selectedPath + "\\" + skin.ToString() + "_in.gif");

            for (int i = 0; i < MonitorSezioni.Length; i++)
                MonitorSezioni[i] = true;
        }

        /// <summary>
        /// Empties the S-layout theme. Each picture box loses both its path and its loaded image,
        /// every imgSelect byte field is dropped, and then the section flags are cleared.
        /// </summary>
        private void ClearSkin_S()
        {
            // cancella i tasti e le immagini caricate
            pbB0.ImageLocation = null;
            // Both ImageLocation and Image are reset, so neither a stored path nor an already
            // loaded picture remains in the box.
            pbB0.Image = null;
            // These byte arrays are the same fields the G loader fills, so clearing the S layout
            // also drops bytes loaded for the G layout.
            imgSelect0 = null;
            imgSelect0_GIF = null;

            pbB1.ImageLocation = null;
            pbB1.Image = null;
            imgSelect1 = null;
            imgSelect1_GIF = null;

            pbB2.ImageLocation = null;
            pbB2.Image = null;
            imgSelect2 = null;
            imgSelect2_GIF = null;

            pbB3.ImageLocation = null;
            pbB3.Image = null;
            imgSelect3 = null;
            imgSelect3_GIF = null;

            pbB4.ImageLocation = null;
            pbB4.Image = null;
            imgSelect4 = null;
            imgSelect4_GIF = null;

            pbB5.ImageLocation = null;
            pbB5.Image = null;
            imgSelect5 = null;
            imgSelect5_GIF = null;

            pbB6.ImageLocation = null;
            pbB6.Image = null;
            imgSelect6 = null;
            imgSelect6_GIF = null;

            pbB7.ImageLocation = null;
            pbB7.Image = null;
            imgSelect7 = null;
            imgSelect7_GIF = null;

            pbSfondo.ImageLocation = null;
            pbSfondo.Image = null;
            imgSelect8 = null;
            imgSelect8_GIF = null;

            // The flags end all false, matching the null byte fields.
            ClearMonitorSezioni();
        }

        /// <summary>
        /// G-layout counterpart of ClearSkin_S: the same steps on the _G picture boxes, with the
        /// same shared imgSelect fields and flags.
        /// </summary>
        private void ClearSkin_G()
        {
            // cancella i tasti e le immagini caricate
            pbB0_G.ImageLocation = null;
            pbB0_G.Image = null;
            imgSelect0 = null;
            imgSelect0_GIF = null;

            pbB1_G.ImageLocation = null;
            pbB1_G.Image = null;
            imgSelect1 = null;
            imgSelect1_GIF = null;

            pbB2_G.ImageLocation = null;
            pbB2_G.Image = null;
            imgSelect2 = null;
            imgSelect2_GIF = null;

            pbB3_G.ImageLocation = null;
            pbB3_G.Image = null;
            imgSelect3 = null;
            imgSelect3_GIF = null;

            pbB4_G.ImageLocation = null;
            pbB4_G.Image = null;
            imgSelect4 = null;
            imgSelect4_GIF = null;

            pbB5_G.ImageLocation = null;
            pbB5_G.Image = null;
            imgSelect5 = null;
            imgSelect5_GIF = null;

            pbB6_G.ImageLocation = null;
            pbB6_G.Image = null;
            imgSelect6 = null;
            imgSelect6_GIF = null;

            pbB7_G.ImageLocation = null;
            pbB7_G.Image = null;
            imgSelect7 = null;
            imgSelect7_GIF = null;

            pbSfondo_G.ImageLocation = null;
            pbSfondo_G.Image = null;
            imgSelect8 = null;
            imgSelect8_GIF = null;

            ClearMonitorSezioni();
        }

        //====================================================
        //====================================================
        //====================================================
        //==================   SERIALE USB COM   ================
        //====================================================
        //====================================================
        //====================================================
        //
        //     funzione di riempimento del buffer di comando
        
        public void riempiBufferCMD(ref byte[] buffer, int CMD, uint Len)
        {
            // Writes the 8-byte command header low byte first: bytes 0 and 1 hold the constant
            // 0x80, bytes 2 and 3 the command, and bytes 4 to 7 the length. Because 0x80 >> 8 is
            // 0, byte 1 is always 0 and byte 0 is 0x80. The buffer must be at least 8 bytes long;
            // bytes 8 and up are left untouched for the checksum and data.
            buffer[1] = (byte)(0x80 >> 8);
            buffer[0] = (byte)(0x80 & 0xFF);
            // Only the low 16 bits of CMD are kept. For CMD 0x0123, byte 2 becomes 0x23 and byte 3
            // becomes 0x01.
            buffer[3] = (byte)(CMD >> 8);
            buffer[2] = (byte)(CMD & 0xFF);
            // Len is split over four bytes, lowest first. Len 1000 (0x3E8) gives byte 4 = 0xE8,
            // byte 5 = 0x03, and bytes 6 and 7 = 0.
            buffer[7] = (byte)(Len >> 24);
            buffer[6] = (byte)(Len >> 16);
            buffer[5] = (byte)(Len >> 8);
            buffer[4] = (byte)(Len & 0xFF);
        }

        //     funzione di riempimento del CRC del buffer
        
        public void riempiBufferCRC(ref byte[] buffer)
        {
            // The checksum is the plain sum of every byte as an unsigned 32-bit value, wrapping
            // past 0xFFFFFFFF in the default unchecked context. The buffer needs at least 12 bytes
            // and must already hold the header and any payload, because a later change to any byte
            // leaves the stored sum stale.
            UInt32 crc = 0;
            // The loop also covers bytes 8 to 11, so whatever they hold before this call is part
            // of the total. Example: a 12-byte buffer with byte 0 = 0x80, byte 2 = 0x05, byte 4 =
            // 0x10 and the rest zero sums to 0x95.
            for (int i = 0; i < buffer.Length; i++)
                crc += buffer[i];
            // The sum is stored low byte first in bytes 8 to 11. For 0x95 that gives byte 8 = 0x95
            // and bytes 9 to 11 = 0.
            buffer[11] = (byte)(crc >> 24);
            buffer[10] = (byte)(crc >> 16);
            buffer[9] = (byte)(crc >> 8);
            buffer[8] = (byte)(crc & 0xFF);
        }

        //=============== FINE SERIALE USB  ================

        private int CodificaComando(int contesto, int Skin)
        {
            // Maps an image section (contesto) and a one-based theme number (Skin, from iSkin) to
            // a keypad command code. Contexts 0 to 7 are keys, 8 is the background, 9 to 16 are
            // key GIFs, and 17 and 23 are further per-theme GIFs. From 18 on, most contexts ignore
            // Skin. An unmatched context, or a Skin outside 1 to 3 for a per-theme context,
            // returns 0, the same value context 22 returns on purpose.
            int iCmd = 0;

            switch (contesto)
            {
                // Contexts 0 to 8 follow the same numbering CaricaImmagine uses for its picture
                // boxes, so one index selects both the preview box and the command.
                case 0:  // pulsante 0:
                    switch (Skin)
                    {
                        // Theme numbers are one-based and the constant names zero-based: theme 1
                        // returns the _SKIN_0 constant, theme 2 _SKIN_1 and theme 3 _SKIN_2.
                        case 1:
                            iCmd = USBCOM_WRITE_MAIN_BUTTON_0_SKIN_0;
                            break;

                        case 2:
                            iCmd = USBCOM_WRITE_MAIN_BUTTON_0_SKIN_1;
                            break;

                        case 3:
                            iCmd = USBCOM_WRITE_MAIN_BUTTON_0_SKIN_2;
                            break;
                    }
                    break;
                case 1:  // pulsante 1
                    switch (Skin)
                    {
                        case 1:
                            iCmd = USBCOM_WRITE_MAIN_BUTTON_1_SKIN_0;
                            break;
                        case 2:
                            iCmd = USBCOM_WRITE_MAIN_BUTTON_1_SKIN_1;
                            break;
                        case 3:
                            iCmd = USBCOM_WRITE_MAIN_BUTTON_1_SKIN_2;
                            break;
                    }
                    break;
                case 2:  // pulsante 2
                    switch (Skin)
                    {
                        case 1:
                            iCmd = USBCOM_WRITE_MAIN_BUTTON_2_SKIN_0;
                            break;
                        case 2:
                            iCmd = USBCOM_WRITE_MAIN_BUTTON_2_SKIN_1;
                            break;
                        case 3:
                            iCmd = USBCOM_WRITE_MAIN_BUTTON_2_SKIN_2;
                            break;
                    }
                    break;
                case 3:  // pulsante 3
                    switch (Skin)
                    {
                        case 1:
                            iCmd = USBCOM_WRITE_MAIN_BUTTON_3_SKIN_0;
                            break;
                        case 2:
                            iCmd = USBCOM_WRITE_MAIN_BUTTON_3_SKIN_1;
                            break;
                        case 3:
                            iCmd = USBCOM_WRITE_MAIN_BUTTON_3_SKIN_2;
                            break;
                    }
                    break;
                case 4:  // pulsante 4
                    switch (Skin)
                    {
                        case 1:
                            iCmd = USBCOM_WRITE_MAIN_BUTTON_4_SKIN_0;
                            break;
                        case 2:
                            iCmd = USBCOM_WRITE_MAIN_BUTTON_4_SKIN_1;
                            break;
                        case 3:
                            iCmd = USBCOM_WRITE_MAIN_BUTTON_4_SKIN_2;
                            break;
                    }
                    break;
                case 5:  // pulsante 5
                    switch (Skin)
                    {
                        case 1:
                            iCmd = USBCOM_WRITE_MAIN_BUTTON_5_SKIN_0;
                            break;
                        case 2:
                            iCmd = USBCOM_WRITE_MAIN_BUTTON_5_SKIN_1;
                            break;
                        case 3:
                            iCmd = USBCOM_WRITE_MAIN_BUTTON_5_SKIN_2;
                            break;
                    }
                    break;
                case 6:  // pulsante 6
                    switch (Skin)
                    {
                        case 1:
                            iCmd = USBCOM_WRITE_MAIN_BUTTON_6_SKIN_0;
                            break;
                        case 2:
                            iCmd = USBCOM_WRITE_MAIN_BUTTON_6_SKIN_1;
                            break;
                        case 3:
                            iCmd = USBCOM_WRITE_MAIN_BUTTON_6_SKIN_2;
                            break;
                    }
                    break;
                case 7:  // pulsante 7
                    switch (Skin)
                    {
                        case 1:
                            iCmd = USBCOM_WRITE_MAIN_BUTTON_7_SKIN_0;
                            break;
                        case 2:
                            iCmd = USBCOM_WRITE_MAIN_BUTTON_7_SKIN_1;
                            break;
                        case 3:
                            iCmd = USBCOM_WRITE_MAIN_BUTTON_7_SKIN_2;
                            break;
                    }
                    break;
                // For the background and the GIF contexts, the names start at _SKIN_0: theme 1
                // takes _SKIN_0, theme 2 _SKIN_1 and theme 3 _SKIN_2. Example: contesto 8 with
                // Skin 2 returns USBCOM_WRITE_DESKTOP_SKIN_1.
                case 8:  // contesto
                    switch (Skin)
                    {
                        case 1:
                            iCmd = USBCOM_WRITE_DESKTOP_SKIN_0;
                            break;
                        case 2:
                            iCmd = USBCOM_WRITE_DESKTOP_SKIN_1;
                            break;
                        case 3:
                            iCmd = USBCOM_WRITE_DESKTOP_SKIN_2;
                            break;
                    }
                    break;
                case 9:  // contesto
                    switch (Skin)
                    {
                        case 1:
                            iCmd = USBCOM_WRITE_GIF_BUTTON_0_SKIN_0;
                            break;
                        case 2:
                            iCmd = USBCOM_WRITE_GIF_BUTTON_0_SKIN_1;
                            break;
                        case 3:
                            iCmd = USBCOM_WRITE_GIF_BUTTON_0_SKIN_2;
                            break;
                    }
                    break;
                case 10:  // contesto
                    switch (Skin)
                    {
                        case 1:
                            iCmd = USBCOM_WRITE_GIF_BUTTON_1_SKIN_0;
                            break;
                        case 2:
                            iCmd = USBCOM_WRITE_GIF_BUTTON_1_SKIN_1;
                            break;
                        case 3:
                            iCmd = USBCOM_WRITE_GIF_BUTTON_1_SKIN_2;
                            break;
                    }
                    break;
                case 11:  // contesto
                    switch (Skin)
                    {
                        case 1:
                            iCmd = USBCOM_WRITE_GIF_BUTTON_2_SKIN_0;
                            break;
                        case 2:
                            iCmd = USBCOM_WRITE_GIF_BUTTON_2_SKIN_1;
                            break;
                        case 3:
                            iCmd = USBCOM_WRITE_GIF_BUTTON_2_SKIN_2;
                            break;
                    }
                    break;
                case 12:  // contesto
                    switch (Skin)
                    {
                        case 1:
                            iCmd = USBCOM_WRITE_GIF_BUTTON_3_SKIN_0;
                            break;
                        case 2:
                            iCmd = USBCOM_WRITE_GIF_BUTTON_3_SKIN_1;
                            break;
                        case 3:
                            iCmd = USBCOM_WRITE_GIF_BUTTON_3_SKIN_2;
                            break;
                    }
                    break;
                case 13:  // contesto
                    switch (Skin)
                    {
                        case 1:
                            iCmd = USBCOM_WRITE_GIF_BUTTON_4_SKIN_0;
                            break;
                        case 2:
                            iCmd = USBCOM_WRITE_GIF_BUTTON_4_SKIN_1;
                            break;
                        case 3:
                            iCmd = USBCOM_WRITE_GIF_BUTTON_4_SKIN_2;
                            break;
                    }
                    break;
                case 14:  // contesto
                    switch (Skin)
                    {
                        case 1:
                            iCmd = USBCOM_WRITE_GIF_BUTTON_5_SKIN_0;
                            break;
                        case 2:
                            iCmd = USBCOM_WRITE_GIF_BUTTON_5_SKIN_1;
                            break;
                        case 3:
                            iCmd = USBCOM_WRITE_GIF_BUTTON_5_SKIN_2;
                            break;
                    }
                    break;
                case 15:  // contesto
                    switch (Skin)
                    {
                        case 1:
                            iCmd = USBCOM_WRITE_GIF_BUTTON_6_SKIN_0;
                            break;
                        case 2:
                            iCmd = USBCOM_WRITE_GIF_BUTTON_6_SKIN_1;
                            break;
                        case 3:
                            iCmd = USBCOM_WRITE_GIF_BUTTON_6_SKIN_2;
                            break;
                    }
                    break;
                case 16:  // contesto
                    switch (Skin)
                    {
                        case 1:
                            iCmd = USBCOM_WRITE_GIF_BUTTON_7_SKIN_0;
                            break;
                        case 2:
                            iCmd = USBCOM_WRITE_GIF_BUTTON_7_SKIN_1;
                            break;
                        case 3:
                            iCmd = USBCOM_WRITE_GIF_BUTTON_7_SKIN_2;
                            break;
                    }
                    break;
                case 17:  // contesto
                    switch (Skin)
                    {
                        case 1:
                            iCmd = USBCOM_WRITE_GIF_INIM_SKIN_0;
                            break;
                        case 2:
                            iCmd = USBCOM_WRITE_GIF_INIM_SKIN_1;
                            break;
                        case 3:
                            iCmd = USBCOM_WRITE_GIF_INIM_SKIN_2;
                            break;
                    }
                    break;
                // Contexts 18 to 21 and 24 to 26 ignore Skin. Fonts 1 to 3, their _GREEK variants
                // at 24 to 26, and the language strings at 21 go to fixed commands whatever theme
                // is chosen.
                case 18:  // contesto
                    iCmd = USBCOM_WRITE_FONT_1;
                    break;
                case 19:  // contesto
                    iCmd = USBCOM_WRITE_FONT_2;
                    break;
                case 20:  // contesto
                    iCmd = USBCOM_WRITE_FONT_3;
                    break;
                case 21:  // contesto
                    iCmd = USBCOM_WRITE_LANGUAGES;
                    break;
                // Context 22 returns 0 like an unknown context, so the result alone cannot tell
                // them apart.
                case 22:  // contesto
                    iCmd = 0;
                    break;
                case 23:  // contesto
                    switch (Skin)
                    {
                        case 1:
                            iCmd = USBCOM_WRITE_GIF_SDCARD_SKIN_0;
                            break;
                        case 2:
                            iCmd = USBCOM_WRITE_GIF_SDCARD_SKIN_1;
                            break;
                        case 3:
                            iCmd = USBCOM_WRITE_GIF_SDCARD_SKIN_2;
                            break;
                    }
                    break;
                case 24:  // contesto
                    iCmd = USBCOM_WRITE_FONT_1_GREEK;
                    break;
                case 25:  // contesto
                    iCmd = USBCOM_WRITE_FONT_2_GREEK;
                    break;
                case 26:  // contesto
                    iCmd = USBCOM_WRITE_FONT_3_GREEK;
                    break;
                // Context 27 returns USBCOM_WRITE_NEW_FIRMWARE and context 28 returns
                // USBCOM_KNOCK_KNOCK; neither depends on Skin.
                case 27: // contesto
                    iCmd = USBCOM_WRITE_NEW_FIRMWARE;
                    break;
                case 28: // contesto
                    iCmd = USBCOM_KNOCK_KNOCK;
                    break;
                // Contexts 29 to 40 return the USBCOM_WRITE_BMP_ commands, and 41 to 52 return
                // their _BLINK counterparts in the same order. A blink context is therefore its
                // plain context plus 12: 29 pairs with 41, and 40 with 52.
                case 29: // contesto
                    iCmd = USBCOM_WRITE_BMP_RISPONDIT;
                    break;
                case 30: // contesto
                    iCmd = USBCOM_WRITE_BMP_TELEASS;
                    break;
                case 31: // contesto
                    iCmd = USBCOM_WRITE_BMP_ANTENNA_GSM;
                    break;
                case 32: // contesto
                    iCmd = USBCOM_WRITE_BMP_CHIAVE_FALSA;
                    break;
                case 33: // contesto
                    iCmd = USBCOM_WRITE_BMP_LINEA_TELEF;
                    break;
                case 34: // contesto
                    iCmd = USBCOM_WRITE_BMP_SABOT_CENTRALE;
                    break;
                case 35: // contesto
                    iCmd = USBCOM_WRITE_BMP_SABOT_PERIF;
                    break;
                case 36: // contesto
                    iCmd = USBCOM_WRITE_BMP_SCOMP_PERIF;
                    break;
                case 37: // contesto
                    iCmd = USBCOM_WRITE_BMP_MAINS_AC;
                    break;
                case 38: // contesto
                    iCmd = USBCOM_WRITE_BMP_ZONE_OK;
                    break;
                case 39: // contesto
                    iCmd = USBCOM_WRITE_BMP_GUASTI;
                    break;
                case 40: // contesto
                    iCmd = USBCOM_WRITE_BMP_ALL_INSER;
                    break;
                case 41: // contesto
                    iCmd = USBCOM_WRITE_BMP_RISPONDIT_BLINK;
                    break;
                case 42: // contesto
                    iCmd = USBCOM_WRITE_BMP_TELEASS_BLINK;
                    break;
                case 43: // contesto
                    iCmd = USBCOM_WRITE_BMP_ANTENNA_GSM_BLINK;
                    break;
                case 44: // contesto
                    iCmd = USBCOM_WRITE_BMP_CHIAVE_FALSA_BLINK;
                    break;
                case 45: // contesto
                    iCmd = USBCOM_WRITE_BMP_LINEA_TELEF_BLINK;
                    break;
                case 46: // contesto
                    iCmd = USBCOM_WRITE_BMP_SABOT_CENTRALE_BLINK;
                    break;
                case 47: // contesto
                    iCmd = USBCOM_WRITE_BMP_SABOT_PERIF_BLINK;
                    break;
                case 48: // contesto
                    iCmd = USBCOM_WRITE_BMP_SCOMP_PERIF_BLINK;
                    break;
                case 49: // contesto
                    iCmd = USBCOM_WRITE_BMP_MAINS_AC_BLINK;
                    break;
                case 50: // contesto
                    iCmd = USBCOM_WRITE_BMP_ZONE_OK_BLINK;
                    break;
                case 51: // contesto
                    iCmd = USBCOM_WRITE_BMP_GUASTI_BLINK;
                    break;
                case 52: // contesto
                    iCmd = USBCOM_WRITE_BMP_ALL_INSER_BLINK;
                    break;
                // Contexts 53 to 55 are the last ones mapped; anything above 55 or below 0 falls
                // out of the switch and returns 0.
                case 53: // contesto
                    iCmd = USBCOM_WRITE_CALDAIA_ON;
                    break;
                case 54: // contesto
                    iCmd = USBCOM_WRITE_CALDO;
                    break;
                case 55: // contesto
                    iCmd = USBCOM_WRITE_CLIMA_FREDDO;
                    break;
            }
            return iCmd;
        }

        /// <summary>
        /// Shows an image read from theStream in the picture box of section Contesto, choosing the
        /// S or G box by the model combo. Only contexts 0 to 8 are handled; any other context
        /// leaves the stream unread and the boxes unchanged. Image.FromStream decodes from the
        /// stream's current position and throws ArgumentException on data that is not a valid
        /// image, and nothing here catches it.
        /// </summary>
        private void CaricaImmagine(int Contesto, FileStream theStream)
        {
            switch (Contesto) // Sezione dell'immagine
            {
                case 0:
                    // Only the box for the current model is set, so the other model's box keeps
                    // its old image.
                    if (cmbModello.SelectedIndex == 0)
                        pbB0.Image = Image.FromStream(theStream);
                    else
                        pbB0_G.Image = Image.FromStream(theStream);
                    break;
                case 1:
                    if (cmbModello.SelectedIndex == 0)
                        pbB1.Image = Image.FromStream(theStream);
                    else
                        pbB1_G.Image = Image.FromStream(theStream);
                    break;
                case 2:
                    if (cmbModello.SelectedIndex == 0)
                        pbB2.Image = Image.FromStream(theStream);
                    else
                        pbB2_G.Image = Image.FromStream(theStream);
                    break;
                case 3:
                    if (cmbModello.SelectedIndex == 0)
                        pbB3.Image = Image.FromStream(theStream);
                    else
                        pbB3_G.Image = Image.FromStream(theStream);
                    break;
                case 4:
                    if (cmbModello.SelectedIndex == 0)
                        pbB4.Image = Image.FromStream(theStream);
                    else
                        pbB4_G.Image = Image.FromStream(theStream);
                    break;
                case 5:
                    if (cmbModello.SelectedIndex == 0)
                        pbB5.Image = Image.FromStream(theStream);
                    else
                        pbB5_G.Image = Image.FromStream(theStream);
                    break;
                case 6:
                    if (cmbModello.SelectedIndex == 0)
                        pbB6.Image = Image.FromStream(theStream);
                    else
                        pbB6_G.Image = Image.FromStream(theStream);
                    break;
                case 7:
                    if (cmbModello.SelectedIndex == 0)
                        pbB7.Image = Image.FromStream(theStream);
                    else
                        pbB7_G.Image = Image.FromStream(theStream);
                    break;
                // Context 8 is the background, matching the background context in CodificaComando.
                case 8:
                    if (cmbModello.SelectedIndex == 0)
                        pbSfondo.Image = Image.FromStream(theStream);
                    else
                        pbSfondo_G.Image = Image.FromStream(theStream);
                    break;

            }
        }
    }
}
