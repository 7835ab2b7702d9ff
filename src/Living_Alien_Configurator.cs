/*
 * Moves images, fonts and data files between the form and the device over a serial port. A
 * picture-box double-click calls CaricaFile, which picks a file, checks the size of its re-encoded
 * bytes and stores them in one of the form's image arrays; ArrayImmagine and ArrayImmagine_GIF
 * later return those arrays by index. InviaFile checks a length with VerificaDimensioniFile, opens
 * the port named by gsPort, cuts the data into pktLen-byte packets finished by riempiBufferCMD and
 * riempiBufferCRC, and waits for VerificaRisposta to see USBCOM_ACK after each one. The SD-card
 * methods follow the same open, command, acknowledge order: first USBCOM_STOP_TASK_DISPLY, then a
 * path, then data packets sent one way or read requests sent the other way.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

  
namespace Alien_apps
{
    public partial class Living_Alien : Form
    {
        /// <summary>
        /// Lets the user pick an image for slot Contesto and stores its bytes in the caller's array
        /// through the ref parameter. It returns true only if the dialog was confirmed, the stream
        /// opened, the image decoded and the encoded bytes fit the limit for that slot. It writes
        /// no state of its own; pb_DblClick turns a true result into a MonitorSezioni flag.
        /// </summary>
        private bool CaricaFile(int Contesto, ref byte[] imgSelect)
        {
            bool bRetOk = false;
            // Stays 0 only when no branch below runs, and every int value reaches one branch, so a
            // limit is always set before the check.
            int sizeMax = 0;
            
            FileStream fileSelect = null;

            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            // Contexts 0 to 7 (negatives too) take JPG and 15000 bytes. Context 8 gets 120000
            // bytes (15000 * 8) and sets no filter, so the dialog lists every file. Anything above
            // 8 takes GIF and 15000 bytes.
            if (Contesto <= 7)   // Btn6 e al massimo 200x100
            {
                openFileDialog1.Filter = "File immagine (*.JPG)|*.JPG";
                sizeMax = 15000;
            }
            else if (Contesto == 8) {
                // Desktop icon
                sizeMax = 15000 * 8;
            }
            else   // SET OF GIF max 128x64
            {
                openFileDialog1.Filter = "File immagine (*.GIF)|*.GIF";
                sizeMax = 15000;
            }

            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = true;

            // On Cancel nothing is read and the caller's array is left as it was.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // OpenFile returns a Stream; the cast assumes the dialog hands back a
                    // FileStream, as it does for local files.
                    if ((fileSelect = (FileStream)openFileDialog1.OpenFile()) != null)
                    {
                        // Image.FromStream decodes the picture and ImageConverter encodes it back
                        // to bytes, so the length checked below is the length of the re-encoded
                        // image, not the file's size on disk. The ref array is assigned only after
                        // the check, so a rejected image leaves the caller's field as it was.
                        byte[] imgLetta = (byte[])(new ImageConverter()).ConvertTo(Image.FromStream(fileSelect), typeof(byte[]));
                        // The limit is inclusive: exactly 15000 bytes passes for contexts 0 to 7,
                        // 15001 fails.
                        if (imgLetta.Length <= sizeMax)
                        {
                            imgSelect = imgLetta;
                            // CaricaImmagine receives the same stream that Image.FromStream has
                            // already read; the position is not reset here.
                            CaricaImmagine(Contesto, fileSelect);
                            bRetOk = true;
                        }
                        else
                        {
                            MessageBox.Show("_La dimensione del file supera la massima consentita per la tipologia di oggetto grafico.");
                            bRetOk = false;
                        }

                    }
                    else
                        bRetOk = false;
                }

                catch (Exception ex)
                {
                    // A file that cannot be decoded as an image throws in FromStream, before
                    // imgSelect is assigned, so in that case the caller's array is not changed.
                    bRetOk = false;
                    MessageBox.Show("Error: " + ex.Message);
                }
            }
            else
                bRetOk = false;

            return bRetOk;
        }

        /// <summary>
        /// Shared double-click handler for the picture boxes. Each box's Tag string, "0" to "8",
        /// selects both the context passed to CaricaFile and the imgSelectN field that receives the
        /// bytes.
        /// </summary>
        private void pb_DblClick(object sender, EventArgs e)
        {
            PictureBox pb = (PictureBox)sender;
            // The Tag is read as a string, so only the exact text "0" to "8" matches; a Tag such
            // as 3 (an int) still works because ToString gives "3".
            switch (pb.Tag.ToString())
            {

                case "0":
                    // MonitorSezioni[n] is set only on success and is never cleared here, so a
                    // later failed load leaves an earlier true in place.
                    if (CaricaFile(0, ref this.imgSelect0)) MonitorSezioni[0] = true;
                    break;
                case "1":
                    if (CaricaFile(1, ref this.imgSelect1)) MonitorSezioni[1] = true; 
                    break;
                case "2":
                    if (CaricaFile(2, ref this.imgSelect2)) MonitorSezioni[2] = true;
                    break;
                case "3":
                    if (CaricaFile(3, ref this.imgSelect3)) MonitorSezioni[3] = true;
                    break;
                case "4":
                    if (CaricaFile(4, ref this.imgSelect4)) MonitorSezioni[4] = true;
                    break;
                case "5":
                    if (CaricaFile(5, ref this.imgSelect5)) MonitorSezioni[5] = true;
                    break;
                case "6":
                    if (CaricaFile(6, ref this.imgSelect6)) MonitorSezioni[6] = true;
                    break;
                case "7":
                    if (CaricaFile(7, ref this.imgSelect7)) MonitorSezioni[7] = true;
                    break;
                case "8":
                    if (CaricaFile(8, ref this.imgSelect8)) MonitorSezioni[8] = true;
                    break;
                // Any other Tag is ignored without a message.
                default:
                    break;
            }
        }

        /// <summary>
        /// Reads the device's reply to the packet just written and returns true only for a reply of
        /// exactly two bytes that equals USBCOM_ACK. A failed Read, a short reply or any other code
        /// returns false; the caller decides what to do with that.
        /// </summary>
        private bool VerificaRisposta(ClassComUSB ClassUsb)
        { 
            // Sized like an outgoing packet, although only the first two bytes are examined.
            byte[] Buff = new byte[pktLen];
            
            int IntValueRead;
            int ReadSize = 0;
            
            // USB_XOR is passed to both Read and Write throughout this file, so replies are
            // decoded the same way packets are encoded.
            if (ClassUsb.Read(1200, 2, ref Buff, ref ReadSize, USB_XOR) )
                {
                    if (ReadSize == 2)
                    {
                        // Little-endian: Buff[0] is the low byte and Buff[1] the high byte, so the
                        // bytes 0x34, 0x12 give 0x1234.
                        IntValueRead = (Int32)(((Int32)Buff[1] << 8) & 0xff00 | Buff[0]);
                        if (IntValueRead == USBCOM_ACK) return true; else return false; 
                    }
                    else return false;
                }
            else return false;
        }

        /// <summary>
        /// Maps a command or content code to the largest payload the device accepts and returns
        /// false, with a message in msg, when FileLen is over it or the code is unknown.
        /// USBCOM_RESET_ALIEN and USBCOM_KNOCK_KNOCK skip the size check and always pass. Most
        /// limits are 4 bytes below a round size, for example 12288 - 4 = 12284 and 4096 - 4 =
        /// 4092, matching the 4-byte length field InviaFile puts in front of multi-packet data; the
        /// firmware limit of 524288 has no such reduction.
        /// </summary>
        private bool VerificaDimensioniFile(int Contesto, int FileLen, ref string msg)
        { 
            bool bRetOk = true;
            // Cleared first so a caller sees an empty message on success.
            msg = "";

            // Named constants such as USBCOM_WRITE_FONT_1 sit beside literal labels in this
            // switch; C# rejects duplicate case labels, so none of them can equal a literal used
            // here.
            switch (Contesto) {
                    // DUE PASSI - Button1: max 12K (12284 B - max payload pacchetto 12288)
                    case 2: case 3: case 4: case 5: case 6:
                        case 7: case 8: case 9: case 21: case 22:
                        case 23: case 24: case 25: case 26: case 27:
                        case 28: case 40: case 41: case 42: case 43:
                        case 44: case 45: case 46: case 47: 
                        {
                            // Strictly greater fails, so a file of exactly 12284 bytes passes and
                            // one of 12285 is rejected.
                            if (FileLen > 12284)
                            { 
                                bRetOk = false;
                                msg = "La dimensione del file è superiore alla massima consentita." + 
                                      "(Btn 1: max 12284 B)";
                            }
                            break;
                          }
                    // PASSO UNICO - Desktop: max 120K (122880 max payload pacchetto 102872)
                    case 10: case 29: case 48:
                        {
                            // Codes 10, 29 and 48 share the largest image limit, 122876 = 122880 -
                            // 4.
                            if (FileLen > 122876)
                            { 
                                bRetOk = false;                        
                                msg = "La dimensione del file è superiore alla massima consentita." +
                                      "(Desktop: max 122876 B)";
                            }
                            break;
                        }
                    // IN UN PASSO - Button1 ICON: 8K (8188 B - max payload pacchetto 8188)
                    case 11: case 12: case 13: case 14: case 15: case 16:
                        case 17: case 18: case 30: case 31: case 32:
                        case 33: case 34: case 35: case 36: case 37: 
                        case 49: case 50: case 51: case 52: case 53:
                        case 54: case 55: case 56:       
                        {
                            // Limit 8188 = 8192 - 4; FileLen 8188 passes.
                            if (FileLen > 8188)
                            { 
                                bRetOk = false;
                                msg = "La dimensione del file è superiore alla massima consentita." + 
                                      "(Btn 1 gif: max 8188 B)";
                            }
                            break;
                        }
                    // Inim gif: max 20K
                    case 19: case 38: case 57:
                        {
                            // Limit 20476 = 20480 - 4.
                            if (FileLen > 20476)
                            { 
                                bRetOk = false;
                                msg = "La dimensione del file è superiore alla massima consentita." +
                                      "(Inim gif: max 20476 B)";
                            }
                            break;
                        }
                    // Font: max 100Kbyte
                    case USBCOM_WRITE_FONT_1:
                        {
                            // Each font code has its own limit; the first European font and the
                            // second Greek font share 102396 = 102400 - 4.
                            if (FileLen > 102396)
                            { 
                                bRetOk = false;
                                msg = "La dimensione del file è superiore alla massima consentita." +
                                      "(Font 1 eu: max 102396 B)";
                            }
                            break;
                        }
                    // Font: max 240Kbyte
                    case USBCOM_WRITE_FONT_2:
                        {
                            if (FileLen > 245756)
                            { 
                                bRetOk = false;
                                msg = "La dimensione del file è superiore alla massima consentita." +
                                      "(Font 2 eu: max 245756 B)";
                            }
                            break;
                        }
                    // Font: max 320Kbyte
                    case USBCOM_WRITE_FONT_3:
                        {
                            if (FileLen > 327676)
                            { 
                                bRetOk = false;
                                msg = "La dimensione del file è superiore alla massima consentita." +
                                      "(Font 3 eu: max 327676 B)";
                            }
                            break;
                        }
                    // Font: max 40Kbyte
                    case USBCOM_WRITE_FONT_1_GREEK:
                        {
                            if (FileLen > 40956)
                            { 
                                bRetOk = false;
                                msg = "La dimensione del file è superiore alla massima consentita." +
                                      "(Font greco 1: max 40956 B)";
                            }
                            break;
                        }
                    // Font: max 100Kbyte
                    case USBCOM_WRITE_FONT_2_GREEK:
                        {
                            if (FileLen > 102396)
                            { 
                                bRetOk = false;
                                msg = "La dimensione del file è superiore alla massima consentita." +
                                      "(Font greco 2: max 102396 B)";
                            }
                            break;
                        }
                    // Font: max 480Kbyte
                    case USBCOM_WRITE_FONT_3_GREEK:
                        {
                            if (FileLen > 491516)
                            { 
                                bRetOk = false;
                                msg = "La dimensione del file è superiore alla massima consentita." +
                                      "(Font greco 3: max 491516 B)";
                            }
                            break;
                        }
                    // File stringhe
                    case 0x005c: //92
                        {
                            // Same limit as the third European font, 327676 = 327680 - 4.
                            if (FileLen > 327676)
                            { 
                                bRetOk = false;
                                msg = "La dimensione del file è superiore alla massima consentita." +
                                      "(file stringhe: max 327676 B)";
                            }
                            break;
                        }
                        // Updt bootloader
                    case 0x0000:
                        {
                            if (FileLen > 65532)
                            { 
                                bRetOk = false;
                                msg = "La dimensione del file è superiore alla massima consentita." +
                                      "(updater: max 65532 B)";
                            }
                            break;
                        }
                    // SDCard:
                    case 20: case 39: case 58:
                        {
                            // Codes 20, 39 and 58 share the 4092-byte limit also used by the
                            // configuration and icon codes further down.
                            if (FileLen > 4092)
                            { 
                                bRetOk = false;
                                msg = "La dimensione del file è superiore alla massima consentita." +
                                      "(SDCard: max 4092 B)";
                            }
                            break;
                        }
                    // Firmware:
                    case 0x0001:
                        {
                            // The only limit with no 4-byte reduction: 524288 itself passes.
                            if (FileLen > 524288)
                            { 
                                bRetOk = false;
                                msg = "La dimensione del file è superiore alla massima consentita." +
                                      "(firmware: max 524288 B)";
                            }
                            break;
                        }
                    // Reset ALIEN:
                    case USBCOM_RESET_ALIEN: case USBCOM_KNOCK_KNOCK:
                        { break; }
                    // Configurazioni ulteriori:            
                    case 0x0041: case 0x0042: case 0x0043: 
                    // One range of consecutive configuration codes and a second range of icon
                    // codes fall through to a single 4092-byte check.
                    case 0x0044: case 0x0045: case 0x0046: 
                    case 0x0047: case 0x0048: case 0x0049:
                    case 0x004a: case 0x004b: case 0x004c:
                    case 0x004d: case 0x004e: case 0x004f:
                    case 0x0050: case 0x0051: case 0x0052:
                    case 0x0053: case 0x0054: case 0x0055:
                    case 0x0056: case 0x0057: case 0x0058:
                    case 0x0059: case 0x005a: case 0x005b: 
                        // Icone:
                    case 0x005f: case 0x0060: case 0x0061:
                    case 0x0062: case 0x0063: case 0x0064:
                    case 0x0065: case 0x0066:    
                        {
                            if (FileLen > 4092)
                            { 
                                bRetOk = false;
                                msg = "La dimensione del file è superiore alla massima consentita." +
                                      "(Icona: max 4092 B)";
                            }
                            break;
                        }
                    // File tasti bloc., Proxy:
                    case 0x005d: case 0x005e:
                        {
                            // Limit 16380 = 16384 - 4.
                            if (FileLen > 16380)
                            { 
                                bRetOk = false;
                                msg = "La dimensione del file è superiore alla massima consentita." +
                                      "(Tast./Proxy bloccati: max 16380 B)";
                            }
                            break;
                        }
                    // Any code not listed fails, so a new content code must be added here before
                    // InviaFile will send it.
                    default:
                        {
                            bRetOk = false;
                            msg = "ATTENZIONE!! File/comando non gestito";
                            break;
                        }
                }
                // Every path reaches this return; the switch throws nothing.
                return bRetOk;
        }
        
        /// <summary>
        /// Sends imgSelect to the device under command Contesto and returns true only when every
        /// packet was written and the port closed normally. Data at least pktLen long, with
        /// Contesto in the range 0 to USBCOM_WRITE_GIF_ANNULLATO, goes as a chain of packets;
        /// anything else goes as one packet. display_bar controls the pop-ups and also whether a
        /// missing acknowledgement stops the transfer. progressBar1 may be null.
        /// </summary>
        private bool InviaFile(int Contesto, byte[] imgSelect, ProgressBar progressBar1, bool display_bar)
        { 
            bool bRetOk = false;
            bool bFlowOk = false;
            bool isOpened = false;
            ClassComUSB classComUSB = null;
            // A null imgSelect throws here, before the try block, so the exception reaches the
            // caller.
            byte[] lcl_imgVectSelected = new byte[imgSelect.Length];
            string msgVerificaFile = "";
            
            // From here on only the copy is read, so the caller's array is not touched during the
            // transfer.
            imgSelect.CopyTo(lcl_imgVectSelected,0);
            
            try
            {
                // The size-check message is shown even when display_bar is false, and bRetOk stays
                // false.
                if (VerificaDimensioniFile(Contesto, imgSelect.Length, ref msgVerificaFile))
                {
                    if (lcl_imgVectSelected != null)
                    {
                        // A new port object is made and opened for every call and closed at the
                        // end of the call; nothing stays open between transfers.
                        classComUSB = new ClassComUSB("COM");
                        isOpened = classComUSB.Open(gsPort);
                        if (isOpened == true)
                        {

                            byte[] Buff = new byte[pktLen];

                            // The multi-packet path needs at least pktLen bytes, which also means
                            // the first packet's copy loop below, reading up to index pktLen - 17,
                            // never runs past the data.
                            if (lcl_imgVectSelected.Length >= pktLen && Contesto >= 0 && Contesto <= USBCOM_WRITE_GIF_ANNULLATO)
                            {
                                int NPacchetti = 0;
                                if (progressBar1 != null)
                                {
                                    progressBar1.Value = 0;
                                    progressBar1.Visible = true;
                                }
                                // The 4-byte length field is counted with the data, and each
                                // packet carries pktLen - 12 of those bytes. Example with pktLen
                                // 512 and 1000 data bytes: 1004 % 500 = 4, so NPacchetti = 1004 /
                                // 500 + 1 = 3.
                                if (((lcl_imgVectSelected.Length + 4) % (pktLen - 12)) == 0)
                                    { NPacchetti = (lcl_imgVectSelected.Length + 4) / (pktLen - 12); }
                                else { NPacchetti = (lcl_imgVectSelected.Length + 4) / (pktLen - 12) + 1; }
                                if (progressBar1 != null) progressBar1.Maximum = NPacchetti;
                            
                                UInt32 Size = 0;
                                // Size counts the bytes still to send, including the length field,
                                // and is lowered by pktLen - 12 after each packet.
                                Size = (UInt32)(lcl_imgVectSelected.Length + 4);
                                UInt32 NextByte = 0;

                                // NextByte is the index in the data of the next byte to copy; it
                                // starts at 0 and differs from the bytes already sent by the
                                // 4-byte length field.
                                for (int n_Pck = 0; n_Pck < NPacchetti; n_Pck++)
                                {
                                    UInt32 ByteToSend = 0;
                                
                                    for (int conta = 0; conta < Buff.Length; conta++)
                                    { Buff[conta] = 0; } //x azzerare i byte di Buff tra un pacchetto e l'altro, per azzerare parte in cui ci sono dati erroneamente
                                
                                    int pCmd = 0;

                                    // Only the first packet carries Contesto as its command and
                                    // the total length; later packets carry USBCOM_CONTINUE or
                                    // USBCOM_TERMINATED, so the device must link them to the
                                    // first.
                                    if (n_Pck == 0)
                                    {
                                        // Compila il mittente del Comando dedicato alla scrittura delle immagini bquadrate
                                        pCmd = Contesto;
                                        // Compila il campo BLOCCO
                                        ByteToSend = (UInt32)(pktLen - 12);
                                        // The first packet always declares a full block of pktLen
                                        // - 12 bytes: 4 length bytes plus pktLen - 16 data bytes.
                                        riempiBufferCMD(ref Buff, pCmd, ByteToSend);

                                        // Compila il campo "Dimensioni File"
                                        ByteToSend = (UInt32)(Size - 4);
                                        // The data length (Size - 4, the original length) is
                                        // stored little-endian in bytes 12 to 15; 1000 = 0x03E8
                                        // gives Buff[12] = 0xE8, Buff[13] = 0x03 and Buff[14] =
                                        // Buff[15] = 0.
                                        Buff[15] = (byte)(ByteToSend >> 24);
                                        Buff[14] = (byte)(ByteToSend >> 16);
                                        Buff[13] = (byte)(ByteToSend >> 8);
                                        Buff[12] = (byte)(ByteToSend & 0xFF);

                                        // Copia il payload
                                        for (int offset = 16; offset < Buff.Length; offset++)
                                        {
                                            // Fills bytes 16 to the end of the packet, pktLen - 16
                                            // data bytes; with pktLen 512 that is data bytes 0 to
                                            // 495.
                                            Buff[offset] = lcl_imgVectSelected[offset - 16];
                                        }

                                        // Size drops by a full block (length field included) but
                                        // NextByte moves only by the data part. In the 1000-byte
                                        // example, Size becomes 504 and NextByte 496.
                                        Size -= (UInt32)(pktLen - 12);
                                        NextByte += (UInt32)(pktLen - 16);
                                    }
                                    else
                                    {
                                        //x:   L>500 && Msg=0xfffe    (fragment!=last)
                                        //x:   L<=500 && Msg=0xfffd     (fragment==last)
                                        if (Size > pktLen - 12)
                                        {
                                            // More than one block left means more packets follow.
                                            // Exactly pktLen - 12 left counts as the last packet,
                                            // so a transfer that ends on a block boundary still
                                            // ends with USBCOM_TERMINATED.
                                            ByteToSend = (UInt32)(pktLen - 12);
                                            pCmd = USBCOM_CONTINUE;
                                        }
                                        else
                                        {
                                            // In the 1000-byte example the third packet gets Size
                                            // = 4, so ByteToSend is 4 and the command is
                                            // USBCOM_TERMINATED.
                                            ByteToSend = (UInt32)(Size);
                                            pCmd = USBCOM_TERMINATED;
                                        }

                                        riempiBufferCMD(ref Buff, pCmd, ByteToSend);
                                    
                                        // Copia il payload
                                        for (int offset = 12; offset < (ByteToSend + 12); offset++)
                                        {
                                            // The loop stops before ByteToSend + 12 and maps
                                            // buffer position k to data index NextByte + (k - 12).
                                            // In the example, packet two takes data from index 496
                                            // and packet three takes the last 4 bytes, 996 to 999,
                                            // for 496 + 500 + 4 = 1000.
                                            Buff[offset] = lcl_imgVectSelected[NextByte + (offset - 12)];
                                        }
                                        // On the last packet Size is usually smaller than the
                                        // block and this unsigned subtraction wraps; the value is
                                        // not read again because the loop ends.
                                        Size -= (UInt32)(pktLen - 12);
                                        NextByte += (UInt32)(pktLen - 12);
                                    }
                                    // Run after the payload is in place, so the checksum covers
                                    // the finished packet.
                                    riempiBufferCRC(ref Buff);
                                    classComUSB.Write(Buff, USB_XOR);

                                    // Only with display_bar true does a missing acknowledgement stop
                                    // the transfer with a message and return false. With display_bar
                                    // false the result is ignored and the next packet is still
                                    // sent.
                                    if (!VerificaRisposta(classComUSB) && display_bar)
                                    {
                                        MessageBox.Show(sMsgErroreComunicazione);
                                        classComUSB.Close();
                                        classComUSB = null;
                                        return false;
                                    }

                                    // Pause of Sleep_Blocchi milliseconds between packets.
                                    System.Threading.Thread.Sleep(Sleep_Blocchi);
                                    if (progressBar1 != null)
                                    {
                                        // Refresh repaints at once; this loop holds the UI thread,
                                        // so without it the bar would not redraw until the
                                        // transfer ends.
                                        progressBar1.Value += 1;
                                        progressBar1.Refresh();
                                    }
                                }
                                // The bar is hidden only on the normal path; the early return
                                // above on a failed acknowledgement leaves it visible.
                                if (progressBar1 != null) progressBar1.Visible = false;

                            }
                            else
                            {
                                //Se non passo ICON BUTTON o DESKTOP o inimmagine o un  lcl_imgVectSelected < 500 pacchetto unico
                                UInt32 ByteToSend = 0;
                                // The single packet has no length field: command Contesto, data
                                // from offset 12 and zeros after it.
                                for (int conta = 0; conta < Buff.Length; conta++)
                                { Buff[conta] = 0; }
                                // The block field always says pktLen - 12, even when the data is
                                // shorter, so the device gets the data followed by zero padding.
                                ByteToSend = (UInt32)(pktLen - 12);
                                riempiBufferCMD(ref Buff, Contesto, ByteToSend);

                                for (int offset = 12; offset < Buff.Length; offset++)
                                {
                                    // The guard stops the copy at the data's end; data longer than
                                    // the packet space is cut off without notice, as for font or
                                    // image data sent under a code above
                                    // USBCOM_WRITE_GIF_ANNULLATO.
                                    if (offset - 12 < lcl_imgVectSelected.Length )
                                        Buff[offset] = lcl_imgVectSelected[offset - 12];
                                }

                                riempiBufferCRC(ref Buff);

                                classComUSB.Write(Buff, USB_XOR);

                                if (!VerificaRisposta(classComUSB) && display_bar)
                                {
                                    MessageBox.Show(sMsgErroreComunicazione);
                                    classComUSB.Close();
                                    classComUSB = null;
                                    return false;
                                }
                                // After the single packet the pause is 100 milliseconds rather
                                // than Sleep_Blocchi.
                                System.Threading.Thread.Sleep(100);
                            }
                            // Reached after every packet was written, whether or not each was
                            // acknowledged when display_bar is false.
                            classComUSB.Close();
                            classComUSB = null;
                            bRetOk = true;
                        }
                        else
                        {
                            // Open failed: nothing was sent and the port object is not closed.
                            if (display_bar) MessageBox.Show(sMsgErroreApPortaSerile);
                            bRetOk = false;
                        }
                    }
                    else
                        bRetOk = false;
                }
                else //end VerificaDimensioniFile
                { 
                    // bRetOk keeps its initial false here.
                    MessageBox.Show(msgVerificaFile);
                }


            }
            catch (Exception ex)
            {
                // Any exception from writing, reading or the progress bar ends the transfer; the
                // port is closed and the bar hidden only if a port object exists.
                if (display_bar) MessageBox.Show(ex.Message);
                bRetOk = false;
                if (classComUSB != null)
                {
                    classComUSB.Close();
                    classComUSB = null;
                    if (progressBar1 != null) progressBar1.Visible = false;
                }
            }
            return bRetOk;
        }
  
        
        /// <summary>
        /// Writes a file to the device's SD card in three steps, each waiting for an
        /// acknowledgement: the USBCOM_STOP_TASK_DISPLY command, USBCOM_WRITE_FILE_TO_SDCARD with
        /// the destination path, then the file content as USBCOM_CONTINUE packets ending with
        /// USBCOM_TERMINATED. Both filename parameters are overwritten with fixed paths before use,
        /// so the values callers pass have no effect.
        /// </summary>
        private bool InviaFile_to_SDcard(string filename_src, string filename_dest, ProgressBar progressBar1, bool bMessage)
        { 
            bool bRetOk = false;
            bool bFlowOk = false;
            bool isOpened = false;
            ClassComUSB classComUSB = null;
            byte[] Buff = new byte[pktLen];
            byte[]  imgVectSelected_to_send = null;
            char[] filename_dest_ch = null; 
            UInt32 SizeFile_app;
            UInt32 Size_lcl=0;
            UInt32 ByteToSend = 0;
            UInt32 NextByte = 0;
            int pCmd=0;
            
            /* variable preliminary assignation */
            filename_src = "Lingue/stringhe_alien.csv";
            // Read before the try block, so a missing or locked source file throws out of this
            // method instead of reaching the catch below.
            imgVectSelected_to_send = File.ReadAllBytes(filename_src);
            
            filename_dest = "/cartella1/cartella2/cartella3/cartella4/stringh.csv";
            // The destination path is sent one char per byte; it must fit in the packet after the
            // header.
            filename_dest_ch = filename_dest.ToCharArray(0, filename_dest.Length);

            try
            {
                if (imgVectSelected_to_send != null)
                {
                        classComUSB = new ClassComUSB("COM");
                        isOpened = classComUSB.Open(gsPort);
                        if (isOpened == true)
                        {
                            /****  TO CHECK THE SD-CARD PRESENCE ****/
                            for (int conta = 0; conta < Buff.Length; conta++)
                                Buff[conta] = 0; 
                            // The first step is the USBCOM_STOP_TASK_DISPLY command with a full
                            // block length and an empty payload; only its acknowledgement is
                            // checked.
                            Size_lcl = (UInt32)(pktLen - 12);

                            riempiBufferCMD(ref Buff, USBCOM_STOP_TASK_DISPLY, Size_lcl);
                            riempiBufferCRC(ref Buff);
                            classComUSB.Write(Buff, USB_XOR);
                            // As in the later steps, a failure stops the method only when bMessage
                            // is true, and the early return closes the port first.
                            bFlowOk = VerificaRisposta(classComUSB);
                            if (!(bFlowOk) && (bMessage))
                            {
                                MessageBox.Show("ERRORE - SD-card non presente!!");
                                classComUSB.Close();
                                return bFlowOk;
                            }
                            /****  END TO CHECK THE SD-CARD PRESENCE ****/          
                            
                            /****  CREATE FILE IN THE SD-CARD ****/
                            for (int conta = 0; conta < Buff.Length; conta++)
                                Buff[conta] = 0; 
                            // For the create step the block field holds the path length, here the
                            // number of path chars, not pktLen - 12.
                            Size_lcl = (UInt32)(filename_dest.Length);

                            riempiBufferCMD(ref Buff, USBCOM_WRITE_FILE_TO_SDCARD, Size_lcl);
                            // Convert.ToByte on a char throws OverflowException above 255, so a
                            // path with such a char ends in the catch block.
                            for (int conta = 0; conta < Size_lcl; conta++)
                                Buff[12 + conta] = System.Convert.ToByte(filename_dest_ch[conta]);
                            riempiBufferCRC(ref Buff);
                            classComUSB.Write(Buff, USB_XOR);
                            
                            bFlowOk = VerificaRisposta(classComUSB);
                            if (!(bFlowOk) && (bMessage))
                            {
                                MessageBox.Show("ERRORE - Problemi nella creazione del file!");
                                classComUSB.Close();
                                return bFlowOk;
                            }
                            /****  END CREATE FILE IN THE SD-CARD ****/                              
                            
                            /**** TO SEND .csv ******/
                            if (imgVectSelected_to_send.Length >= pktLen) //if payload > 512 byte
                            {
                                // Unlike InviaFile, no length field is sent, so the packets carry
                                // only file bytes and the first packet is not special.
                                int NPacchetti = 0;
                                if (progressBar1 != null)
                                {
                                    progressBar1.Value = 0;
                                    progressBar1.Visible = true;
                                }
                                // Example with pktLen 512 and a 1200-byte file: 1200 % 500 = 200,
                                // so 1200 / 500 + 1 = 3 packets of 500, 500 and 200 bytes. A
                                // 1000-byte file gives exactly 2 packets, the second marked
                                // USBCOM_TERMINATED.
                                if (((imgVectSelected_to_send.Length) % (pktLen - 12)) == 0)
                                    { NPacchetti = (imgVectSelected_to_send.Length  ) / (pktLen - 12); }
                                else { NPacchetti = (imgVectSelected_to_send.Length) / (pktLen - 12) + 1; }
                                if (progressBar1 != null) progressBar1.Maximum = NPacchetti;
                            
                                // Bytes still to send; it decides between USBCOM_CONTINUE and
                                // USBCOM_TERMINATED below.
                                SizeFile_app = (UInt32)(imgVectSelected_to_send.Length);
 
                                for (int n_Pck = 0; n_Pck < NPacchetti; n_Pck++)
                                {
                                
                                    for (int conta = 0; conta < Buff.Length; conta++)
                                    { Buff[conta] = 0; } //x azzerare i byte di Buff tra un pacchetto e l'altro, per azzerare parte in cui ci sono dati erroneamente
                                
                                
                                    // This value is always replaced by the if/else below.
                                    pCmd = USBCOM_CONTINUE;

                                        
                                        //x:   L>500 && Msg=0xfffe    (fragment!=last)
                                        //x:   L<=500 && Msg=0xfffd     (fragment==last)
                                    if (SizeFile_app > pktLen - (12))
                                        {
                                            // A block of exactly pktLen - 12 bytes left is treated
                                            // as the last packet.
                                            ByteToSend = (UInt32)(pktLen - (12));
                                            pCmd = USBCOM_CONTINUE;
                                        }
                                        else
                                        {
                                            ByteToSend = (UInt32)(SizeFile_app);
                                            pCmd = USBCOM_TERMINATED;
                                        }

                                    riempiBufferCMD(ref Buff, pCmd, ByteToSend);
                                    
                                        // Copia il payload
                                        for (int offset = 12; offset < (ByteToSend + 12); offset++)
                                        {
                                            // Same mapping as in InviaFile: buffer position k
                                            // takes file index NextByte + (k - 12), and the loop
                                            // stops before ByteToSend + 12.
                                            Buff[offset] = imgVectSelected_to_send[NextByte + (offset - 12)];
                                        }
                                        // On the last packet this unsigned subtraction wraps; the
                                        // loop ends before the value is used.
                                        SizeFile_app -= (UInt32)(pktLen - (12));
                                        NextByte += (UInt32)(pktLen - (12));

                                    riempiBufferCRC(ref Buff);
                                    classComUSB.Write(Buff, USB_XOR);

                                    // A missing acknowledgement stops the transfer only when
                                    // bMessage is true.
                                    bFlowOk = VerificaRisposta(classComUSB);
                                    if (!(bFlowOk) && (bMessage))
                                    {
                                        MessageBox.Show("ERRORE!!"); 
                                        classComUSB.Close();
                                        return bFlowOk;
                                    }
 
                                    System.Threading.Thread.Sleep(Sleep_Blocchi);
                                    if (progressBar1 != null)
                                    {
                                        progressBar1.Value += 1;
                                        progressBar1.Refresh();
                                    }
                                }
                                if (progressBar1 != null) progressBar1.Visible = false;

                            }
                            else
                            {
                                    // Files shorter than pktLen go as one USBCOM_TERMINATED
                                    // packet.
                                    for (int conta = 0; conta < Buff.Length; conta++)
                                    { Buff[conta] = 0; }
                                    
                                    // The declared length is the file length, as for the last
                                    // packet of a longer file, so no zero padding is written; it
                                    // is at most the pktLen - 12 bytes the packet holds.
                                    ByteToSend = (UInt32)Math.Min(imgVectSelected_to_send.Length, pktLen - 12);
                                    pCmd = USBCOM_TERMINATED;
                                    riempiBufferCMD(ref Buff, pCmd, ByteToSend);

                                    for (int offset = 12; offset < Buff.Length; offset++)
                                    {
                                        // Copies only as many bytes as the file holds; the
                                        // remaining packet bytes stay zero from the loop above.
                                        if (offset - 12 < imgVectSelected_to_send.Length )
                                            Buff[offset] = imgVectSelected_to_send[offset - 12];
                                    }

                                    riempiBufferCRC(ref Buff);
                                    classComUSB.Write(Buff, USB_XOR);

                                    bFlowOk = VerificaRisposta(classComUSB);
                                    if (!(bFlowOk) && (bMessage))
                                    {
                                        MessageBox.Show("ERRORE!!"); 
                                        classComUSB.Close();
                                        return bFlowOk;
                                    }
                                
                                    System.Threading.Thread.Sleep(100);
                            }
                            // Every early return above closes the port too, as the catch block
                            // does.
                            classComUSB.Close();
                            classComUSB = null;
                            bRetOk = true;
                            /**** END TO SEND *.csv ******/
                        }
                        else
                        {
                            if (bMessage) MessageBox.Show(sMsgErroreApPortaSerile);
                            bRetOk = false;
                        }
                }      
                else
                        bRetOk = false;
            }
            catch (Exception ex)
            {
                if (bMessage) MessageBox.Show(ex.Message);
                bRetOk = false;
                if (classComUSB != null)
                {
                    classComUSB.Close();
                    classComUSB = null;
                    if (progressBar1 != null) progressBar1.Visible = false;
                }
            }
            return bRetOk;
        }
       
        
     /// <summary>
     /// Reads a file from the device's SD card into memory and saves it to a fixed local file.
     /// After the USBCOM_STOP_TASK_DISPLY step it sends USBCOM_READ_FILE_FROM_SDCARD with the path,
     /// reads a 4-byte size from the reply, then asks for the content chunk by chunk, each request
     /// carrying its byte count and start offset, and copies each reply into place. It uses the
     /// form's progressBar1 field, as it takes no parameters.
     /// </summary>
     private bool LeggiFile_from_SDcard()
    { 
            string filename_dest;
            string filename_src="";
            byte[] imgVectSelected_to_receive = null;
            byte[] photo_prova = null;
            bool bRetOk = false;
            bool bFlowOk = false;
            bool isOpened = false;
            // Set to true, so a reply that fails its check shows its message and stops the method
            // with false, and the catch shows the error.
            bool bMessage = true;
            ClassComUSB classComUSB = null;
            byte[] Buff = new byte[pktLen];
            char[] filename_dest_ch = null; 
            UInt32 SizeFile_app=0;
            UInt32 Size_lcl=0;
            UInt32 ByteToSend;
            int pCmd;
            UInt32 val32=0;
            
            /* variable preliminary assignation */
            
            filename_dest = "/maps/new_2.txt";
            // The path sent to the device is fixed; filename_src is only passed by ref to
            // VerificaRispostaLettura.
            filename_dest_ch = filename_dest.ToCharArray(0, filename_dest.Length);

            try
            {
                        classComUSB = new ClassComUSB("COM");
                        isOpened = classComUSB.Open(gsPort);
                        if (isOpened == true)
                        {
                            /****  TO CHECK THE SD-CARD PRESENCE ****/
                            for (int conta = 0; conta < Buff.Length; conta++)
                                Buff[conta] = 0; 
                            // The same first step as in InviaFile_to_SDcard: the command with a
                            // full block length and an empty payload.
                            Size_lcl = (UInt32)(pktLen - 12);

                            riempiBufferCMD(ref Buff, USBCOM_STOP_TASK_DISPLY, Size_lcl);
                            riempiBufferCRC(ref Buff);
                            classComUSB.Write(Buff, USB_XOR);
                            bFlowOk = VerificaRisposta(classComUSB);
                            if (!(bFlowOk) && (bMessage))
                            {
                                MessageBox.Show("ERRORE - SD-card non presente!!");
                                classComUSB.Close();
                                return bFlowOk;
                            }
                            /****  END TO CHECK THE SD-CARD PRESENCE ****/          
                            
                            /****  TO SEND FILENAME TO READ FROM SD-CARD ****/
                            for (int conta = 0; conta < Buff.Length; conta++)
                                Buff[conta] = 0; 
                            Size_lcl = (UInt32)(filename_dest.Length);

                            // The block field holds the path length and the payload holds the
                            // path's chars, as in the write method.
                            riempiBufferCMD(ref Buff, USBCOM_READ_FILE_FROM_SDCARD, Size_lcl);
                            for (int conta = 0; conta < Size_lcl; conta++)
                                Buff[12 + conta] = System.Convert.ToByte(filename_dest_ch[conta]);
                            riempiBufferCRC(ref Buff);
                            classComUSB.Write(Buff, USB_XOR);
                            
                            // Asks VerificaRispostaLettura for a 4-byte reply, which is expected
                            // in imgVectSelected_to_receive.
                            bFlowOk = VerificaRispostaLettura(classComUSB, 4u, ref filename_src, ref imgVectSelected_to_receive);
                            if (!(bFlowOk) && (bMessage))
                            {
                                MessageBox.Show("ERRORE - Problemi nella creazione del file!");
                                classComUSB.Close();
                                return bFlowOk;
                            }
                            // The size comes big-endian, first byte most significant: bytes 00 00
                            // 05 DC give 1500.
                            SizeFile_app =  ((UInt32)imgVectSelected_to_receive[0] << 24 )+
                                            ((UInt32)imgVectSelected_to_receive[1] << 16 )+
                                            ((UInt32)imgVectSelected_to_receive[2] << 8 )+
                                            (imgVectSelected_to_receive[3] );
                            /****  END TO SEND FILENAME TO READ FROM SD-CARD ****/                              
                            
                            /**** TO READ *.TXT ******/
                            photo_prova = new byte[SizeFile_app];
                            // photo_prova is allocated to the full reported size just above, so
                            // every chunk copied below must land inside it. Sizes of pktLen or
                            // more are read in chunks; smaller ones in one request.
                            if (SizeFile_app >= pktLen) //if payload > 512 byte
                            {
                                int NPacchetti = 0;
                                // This is the form's progressBar1 field, not a parameter.
                                if (progressBar1 != null)
                                {
                                    progressBar1.Value = 0;
                                    progressBar1.Visible = true;
                                }
                                // Example with pktLen 512 and a size of 1500: 1500 % 500 = 0, so 3
                                // requests of 500 bytes.
                                if (((SizeFile_app) % (pktLen - 12)) == 0)
                                    { NPacchetti = ((int)SizeFile_app  ) / (pktLen - 12); }
                                else { NPacchetti = ((int)SizeFile_app) / (pktLen - 12) + 1; }
                                if (progressBar1 != null) progressBar1.Maximum = NPacchetti;
                                
                                // Size_lcl counts the bytes still to request; val32 counts the
                                // bytes already received and is the offset of the next request.
                                Size_lcl = (UInt32)(SizeFile_app);
                          
                                for (int n_Pck = 0; n_Pck < NPacchetti; n_Pck++)
                                {
                                    //x azzerare i byte di Buff tra un pacchetto e l'altro, 
                                    //per azzerare parte in cui ci sono dati erroneamente
                                    for (int conta = 0; conta < Buff.Length; conta++)
                                        Buff[conta] = 0; 
                               
                                    //x:   L > 500     (fragment!=last)
                                    //x:   L <= 500     (fragment==last)
                                    pCmd = USBCOM_CONTINUE;
                                    // As in the send loops, a remainder of exactly pktLen - 12 is
                                    // the last request; in the 1500-byte example the third request
                                    // is USBCOM_TERMINATED.
                                    if ((Size_lcl) > pktLen - 12)
                                    {
                                        ByteToSend = (UInt32)(pktLen - 12);
                                        pCmd = USBCOM_CONTINUE;
                                    }
                                    else
                                    {
                                        ByteToSend = (UInt32)(Size_lcl);
                                        pCmd = USBCOM_TERMINATED;
                                    }

                                    riempiBufferCMD(ref Buff, pCmd, ByteToSend);

                                    // The offset val32 goes big-endian into bytes 12 (high byte)
                                    // to 15 (low byte). For the second request in the example,
                                    // val32 = 500 = 0x01F4, so the high two bytes are 0, then
                                    // 0x01, then 0xF4.
                                    Buff[15] = (byte)val32;
                                    Buff[14] = (byte)(val32 >> 8);
                                    Buff[13] = (byte)(val32 >> 16);
                                    Buff[12] = (byte)(val32 >> 24);
                                    
                                    // Wraps on the last request; the loop then ends, so the value
                                    // is not used.
                                    Size_lcl -= (UInt32)(pktLen - 12);
                                    
                                    riempiBufferCRC(ref Buff);
                                    classComUSB.Write(Buff, USB_XOR);

                                    // Asks for exactly ByteToSend bytes, the size of this chunk.
                                    bFlowOk = VerificaRispostaLettura(classComUSB, ByteToSend, ref filename_src, ref imgVectSelected_to_receive);
                                    // The copy runs before bFlowOk is checked and reads ByteToSend
                                    // bytes of the reply into photo_prova at offset val32. In the
                                    // example the chunks fill 0 to 499, 500 to 999 and 1000 to
                                    // 1499.
                                    for (int conta = 0; conta < ByteToSend; conta++)
                                        photo_prova[conta + val32] = imgVectSelected_to_receive[conta];
                                    // Moves the offset only after the copy, so the next request
                                    // asks for the bytes right after this chunk.
                                    val32 += (UInt32)(ByteToSend);                                    
                                    if (!(bFlowOk) && (bMessage))
                                    {
                                        MessageBox.Show("ERRORE!!"); 
                                        classComUSB.Close();
                                        return bFlowOk;
                                    }
 
                                    System.Threading.Thread.Sleep(Sleep_Blocchi);
                                    if (progressBar1 != null)
                                    {
                                        progressBar1.Value += 1;
                                        progressBar1.Refresh();
                                    }
                                }
                                
                                // prova.txt in the program's folder; FileMode.Create replaces any
                                // existing file, the whole buffer is written in one call and the
                                // stream is then closed.
                                System.IO.FileStream fs = System.IO.File.Open("prova.txt", System.IO.FileMode.Create);
                                              fs.Write(photo_prova, 0, (int)SizeFile_app); 
                                              fs.Close();   
                                
                                if (progressBar1 != null) progressBar1.Visible = false;

                            }
                            else
                            {
                                    // Files shorter than pktLen are fetched with one
                                    // USBCOM_TERMINATED request for the whole size at offset 0.
                                    for (int conta = 0; conta < Buff.Length; conta++)
                                    { Buff[conta] = 0; }
                                    
                                    // Unlike the single-packet send, the block field holds the
                                    // real size reported by the device.
                                    ByteToSend = (UInt32)(SizeFile_app);
                                    pCmd = USBCOM_TERMINATED;
                                    riempiBufferCMD(ref Buff, pCmd, ByteToSend);

                                    // The offset bytes are zeroed, so the device reads from the
                                    // start of the file.
                                    Buff[15] = 0;
                                    Buff[14] = 0;
                                    Buff[13] = 0;
                                    Buff[12] = 0;

                                    riempiBufferCRC(ref Buff);
                                    classComUSB.Write(Buff, USB_XOR);

                                        // Cleared so the array left from the 4-byte size reply is
                                        // not reused.
                                        imgVectSelected_to_receive = null;
                                    bFlowOk = VerificaRispostaLettura(classComUSB, SizeFile_app, ref filename_src, ref imgVectSelected_to_receive);
                                    // Copies SizeFile_app bytes from the reply; a size of 0 copies
                                    // nothing and produces an empty local file.
                                    for (int conta = 0; conta < (int)SizeFile_app; conta++)
                                         photo_prova[conta] = imgVectSelected_to_receive[conta];
                                    
                                    // The file is written before bFlowOk is looked at, so it is
                                    // saved whatever the reply check returned.
                                    System.IO.FileStream fs = System.IO.File.Open("prova.txt", System.IO.FileMode.Create);
                                              fs.Write(photo_prova, 0, (int)SizeFile_app); 
                                              fs.Close();   
                                              
                                    if (!(bFlowOk) && (bMessage))
                                    {
                                        MessageBox.Show("ERRORE!!"); 
                                        classComUSB.Close();
                                        return bFlowOk;
                                    }
                                    
                                    System.Threading.Thread.Sleep(100);
                            }
                            // Reached only when no exception occurred and every reply passed its
                            // check.
                            classComUSB.Close();
                            classComUSB = null;
                            bRetOk = true;
                            /**** END TO READ *.TXT ******/
                        }
                        else
                        {
                            if (bMessage) MessageBox.Show(sMsgErroreApPortaSerile);
                            bRetOk = false;
                        }
            }
            catch (Exception ex)
            {
                if (bMessage) MessageBox.Show(ex.Message);
                bRetOk = false;
                if (classComUSB != null)
                {
                    classComUSB.Close();
                    classComUSB = null;
                    if (progressBar1 != null) progressBar1.Visible = false;
                }
            }
            return bRetOk;
        }
       
       
        /// <summary>
        /// Clears the skin preview through ClearSkin_S; no device communication happens here.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            ClearSkin_S();
        }

        /// <summary>
        /// Sends the first European font, waits Sleep_File milliseconds, sends the first Greek
        /// font, then a reset. InviaFile's results are not checked, so the Greek font and the reset
        /// are sent even after a failed transfer. A missing .sif file throws out of this handler
        /// from File.ReadAllBytes.
        /// </summary>
        private void btnFont1_Click(object sender, EventArgs e)
        {
                byte[] Buff = new byte[pktLen];
                byte[] imgSelect = File.ReadAllBytes("Font//f1_eu.sif");
                InviaFile(USBCOM_WRITE_FONT_1, imgSelect, progressBar1, true);
                System.Threading.Thread.Sleep( Sleep_File);
                
                imgSelect = File.ReadAllBytes("Font//f1_gr.sif");
                InviaFile(USBCOM_WRITE_FONT_1_GREEK, imgSelect, progressBar1, true);   
   
                // The reset is sent as a zero-filled buffer of pktLen bytes;
                // VerificaDimensioniFile lets USBCOM_RESET_ALIEN through without a size check, and
                // display_bar false hides any error.
                InviaFile(USBCOM_RESET_ALIEN, Buff, progressBar1, false); 
        }

        /// <summary>
        /// Same sequence as the first font button, using the second European and Greek font files
        /// and their commands.
        /// </summary>
        private void btnFont2_Click(object sender, EventArgs e)
        {
                byte[] Buff = new byte[pktLen];
                byte[] imgSelect = File.ReadAllBytes("Font//f2_eu.sif");
                InviaFile(USBCOM_WRITE_FONT_2, imgSelect, progressBar1, true);
                System.Threading.Thread.Sleep(Sleep_File);
                
                imgSelect = File.ReadAllBytes("Font//f2_gr.sif");
                InviaFile(USBCOM_WRITE_FONT_2_GREEK, imgSelect, progressBar1, true);
                
                InviaFile(USBCOM_RESET_ALIEN, Buff, progressBar1, false); 
        }
        
        /// <summary>
        /// Same sequence again with the third font pair; the Greek file here has the largest limit
        /// in VerificaDimensioniFile, 491516 bytes.
        /// </summary>
        private void btnFont3_Click(object sender, EventArgs e)
        {
                byte[] Buff = new byte[pktLen];
                byte[] imgSelect = File.ReadAllBytes("Font//f3_eu.sif");
                InviaFile(USBCOM_WRITE_FONT_3, imgSelect, progressBar1, true);
                System.Threading.Thread.Sleep(Sleep_File);
                
                imgSelect = File.ReadAllBytes("Font//f3_gr.sif");
                InviaFile(USBCOM_WRITE_FONT_3_GREEK, imgSelect, progressBar1, true);
                
                InviaFile(USBCOM_RESET_ALIEN, Buff, progressBar1, false); 
        }
     
     
        /// <summary>
        /// Returns the form's JPG byte array for slot Contesto, the same slots pb_DblClick fills.
        /// The array itself is returned, not a copy, so a change through the result changes the
        /// field.
        /// </summary>
        private byte[] ArrayImmagine(int Contesto)
        {
            switch (Contesto)
            {
                case 0:return imgSelect0; 
                case 1:return imgSelect1;
                case 2:return imgSelect2;
                case 3:return imgSelect3;
                case 4:return imgSelect4;
                case 5:return imgSelect5;
                case 6:return imgSelect6;
                case 7:return imgSelect7;
                case 8:return imgSelect8; 
                // Any context outside 0 to 8 falls back to slot 8 instead of failing.
                default: return imgSelect8; 
            }
        }
        /// <summary>
        /// Same mapping for the GIF arrays; contexts outside 0 to 8 also return slot 8.
        /// </summary>
        private byte[] ArrayImmagine_GIF(int Contesto)
        {
            switch (Contesto)
            {
                case 0:return imgSelect0_GIF; 
                case 1:return imgSelect1_GIF;
                case 2:return imgSelect2_GIF;
                case 3:return imgSelect3_GIF;
                case 4:return imgSelect4_GIF;
                case 5:return imgSelect5_GIF;
                case 6:return imgSelect6_GIF;
                case 7:return imgSelect7_GIF;
                case 8:return imgSelect8_GIF;
                default: return imgSelect8_GIF; 
            }
        }
        
    }
}
