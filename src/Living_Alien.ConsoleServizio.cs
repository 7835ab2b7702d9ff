/*
 * Drives a Windows Forms service screen that talks to the device one command at a time over the
 * port named in gsPort. Every exchange opens a ClassComUSB on that port and builds a pktLen-byte
 * packet from riempiBufferCMD, four address bytes, an optional payload and riempiBufferCRC. It
 * writes the packet using the shared USB_XOR value, checks the reply and closes the port.
 * Read_Alien_brand repeats the version read under several USB_XOR values until one is answered,
 * then restores USB_XOR. button3_Click turns the selected command and the address and length boxes
 * into one read or write call, and prints the reply as text, decimal or hex, with ConvertAny2Any
 * doing the base conversion.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Alien_apps
{
    public partial class Living_Alien : Form
    {
        /// <summary>
        /// Sends one write command and reports whether the port opened, the exchange ran without
        /// an exception and the reply passed VerificaRispostaScrittura; the port is opened and
        /// closed inside every call, so no connection outlives
        /// it. Len only reaches riempiBufferCMD, while the payload bytes below are fixed per
        /// command and do not change with Len or with any form field. sRet and bRet carry back
        /// whatever VerificaRispostaScrittura fills in.
        /// </summary>
        private bool Write_d_Alien_CMD(int Cmd, uint Len, uint Address,
            ref string sRet, ref byte[] bRet)
        {
            bool done = false;
            bool bR = false;
            bool bOk = false;
            ClassComUSB oClassComUSB = null;
            try
            {
                oClassComUSB = new ClassComUSB("COM");
                // If Open reports failure nothing is sent and the method returns false, leaving
                // sRet and bRet as the caller passed them.
                bOk = oClassComUSB.Open(gsPort);
                if (bOk)
                {
                    // Every byte not set below stays zero, so a command with no payload branch
                    // goes out with only its command, length and address bytes.
                    byte[] Buf = new byte[pktLen];
                    for (int i = 0; i < Buf.Length; i++) { Buf[i] = 0; }
                    riempiBufferCMD(ref Buf, Cmd, Len); //mette nel buffer la lunghezza e il comando
                    // The address goes into bytes 12 to 15, least significant first: for Address
                    // 0x00012345, Buf[12] to Buf[15] hold 0x45, 0x23, 0x01 and 0x00.
                    Buf[15] = (byte)(Address >> 24);
                    Buf[14] = (byte)(Address >> 16);
                    Buf[13] = (byte)(Address >> 8);
                    Buf[12] = (byte)(Address);
                    // Serial, RAM and serial-flash writes fill the same sixteen positions,
                    // Buf[16] to Buf[31], all with 55. EEPROM
                    // writes put 1 in the first five of those positions and 0 in the other eleven,
                    // and the reset command sets only Buf[16], to 3.
                    if (Cmd == USBCOM_WRITE_SERIAL_PRODUZ)
                    {
                        Buf[16] = 55;
                        Buf[17] = 55;
                        Buf[18] = 55;
                        Buf[19] = 55;
                        Buf[20] = 55;
                        Buf[21] = 55;
                        Buf[22] = 55;
                        Buf[23] = 55;
                        Buf[24] = 55;
                        Buf[25] = 55;
                        Buf[26] = 55;
                        Buf[27] = 55;
                        Buf[28] = 55;
                        Buf[29] = 55;
                        Buf[30] = 55;
                        Buf[31] = 55;
                    }
                    else if (Cmd == USBCOM_WRITE_GENERAL_RAM)
                    {
                        Buf[16] = 55;
                        Buf[17] = 55;
                        Buf[18] = 55;
                        Buf[19] = 55;
                        Buf[20] = 55;
                        Buf[21] = 55;
                        Buf[22] = 55;
                        Buf[23] = 55;
                        Buf[24] = 55;
                        Buf[25] = 55;
                        Buf[26] = 55;
                        Buf[27] = 55;
                        Buf[28] = 55;
                        Buf[29] = 55;
                        Buf[30] = 55;
                        Buf[31] = 55;
                    }
                    else if (Cmd == USBCOM_WRITE_GENERAL_EEPROM)
                    {
                        Buf[16] = 1;
                        Buf[17] = 1;
                        Buf[18] = 1;
                        Buf[19] = 1;
                        Buf[20] = 1;
                        Buf[21] = 0;
                        Buf[22] = 0;
                        Buf[23] = 0;
                        Buf[24] = 0;
                        Buf[25] = 0;
                        Buf[26] = 0;
                        Buf[27] = 0;
                        Buf[28] = 0;
                        Buf[29] = 0;
                        Buf[30] = 0;
                        Buf[31] = 0;
                    }
                    else if (Cmd == USBCOM_WRITE_GENERAL_SERIAL_FLASH)
                    {
                        Buf[16] = 55;
                        Buf[17] = 55;
                        Buf[18] = 55;
                        Buf[19] = 55;
                        Buf[20] = 55;
                        Buf[21] = 55;
                        Buf[22] = 55;
                        Buf[23] = 55;
                        Buf[24] = 55;
                        Buf[25] = 55;
                        Buf[26] = 55;
                        Buf[27] = 55;
                        Buf[28] = 55;
                        Buf[29] = 55;
                        Buf[30] = 55;
                        Buf[31] = 55;
                    }
                    else if (Cmd == USBCOM_WRITE_RESET_SVMEMO)
                    {
                        Buf[16] = 3;
                    }
                    // riempiBufferCRC runs only after the command, address and payload bytes are
                    // all in place, so any new byte written into Buf belongs above this call.
                    riempiBufferCRC(ref Buf);
                    // The current USB_XOR value goes to Write with the packet, so a caller that
                    // changes USB_XOR first, as Read_Alien_brand does, changes how this packet is
                    // sent.
                    oClassComUSB.Write(Buf, USB_XOR);
                    // The expected reply length is fixed at 4 for every write command, whatever
                    // Len was.
                    bR = VerificaRispostaScrittura(oClassComUSB, 4, ref sRet, ref bRet);
                    // A refused or missing reply overrides the success set just before it.
                    done = true;
                    if (!bR) done = false;
                    // The reference is cleared after closing so the catch block below cannot close
                    // the same port a second time.
                    oClassComUSB.Close();
                    oClassComUSB = null;
                }
                else
                {
                    done = false;
                }
            }
            catch (Exception)
            {
                // Any exception from opening, writing or checking the reply ends here, and the
                // port is closed if one was created so the next command can open it again.
                done = false;
                if(oClassComUSB != null)
                {
                    oClassComUSB.Close();
                    oClassComUSB = null;
                }
            }
            return done;
        }

        /// <summary>
        /// Finds which device variant is attached by sending the version read under one USB_XOR
        /// value after another. A later probe is tried only when the previous read failed; once a
        /// read succeeds, its reply is checked for that variant's marker and no further probe runs.
        /// brand gets a code from 0 to 6, tipotast gets 0 or 1 depending on which of two markers
        /// matched, and vers is built from three reply bytes. If the successful reply matches no
        /// marker, brand and tipotast stay 0xFF and vers stays 0, yet the method still returns
        /// true, because its result only says whether the last read attempted succeeded.
        /// </summary>
        private bool Read_Alien_brand(ref byte brand, ref int tipotast, ref int vers)
        {
            byte USB_XOR_BAK = 0;
            string sRet = "";
            byte[] bRet = null;
            bool btmp = false;
            string valstr = "";
            brand = 0xFF;
            tipotast=0xFF;
            // USB_XOR is a shared field read by Read_d_Alien_CMD, so its value is saved here and
            // put back at the end on every path through the cascade.
            USB_XOR_BAK = USB_XOR;
            vers = 0;
            USB_XOR = 0;
            // First probe, with USB_XOR at 0; length 240 and address 0 are the same values the
            // version command uses in button3_Click.
            btmp = Read_d_Alien_CMD(USBCOM_READ_ALIEN_VERSIONE, 240, 0, ref sRet, ref bRet);
            if (btmp)
            {
                // Byte 6 holds the model letter: 'S' gives tipotast 0 and 'G' gives tipotast 1,
                // both with brand 0.
                if (bRet[6] == 'S')//basic USB_XOR=0
                {
                    tipotast = 0;
                    brand = 0; 
                    // The three reply bytes are digit characters, weighted by 100, 10 and 1: the
                    // digits '5', '1' and '2' give vers 512. The other brands use the same formula
                    // on different byte positions.
                    vers = (bRet[10] - '0') * 100 + (bRet[12] - '0') * 10 + (bRet[13] - '0');
                }
                else if (bRet[6] == 'G')//basic con CHIAVE FALSA USB_XOR=0
                {
                    tipotast = 1;
                    brand = 0; 
                    vers = (bRet[10] - '0') * 100 + (bRet[12] - '0') * 10 + (bRet[13] - '0');
                }
            }
            else
            {
                // Second probe, reached only because the first read failed.
                USB_XOR = USB_XOR_BRIROLIX;
                btmp = Read_d_Alien_CMD(USBCOM_READ_ALIEN_VERSIONE, 240, 0, ref sRet, ref bRet); 
                if (btmp)
                {
                    // The whole reply is decoded as UTF-8 and searched for a text rather than
                    // checked at one marker byte, so this variant only ever reports tipotast 0.
                    valstr = System.Text.Encoding.UTF8.GetString(bRet);
                    if (valstr.Contains("PROGRESS"))//PROGRESS USB_XOR=0x96
                    {
                        tipotast = 0;
                        brand = 2; 
                        vers = (bRet[11] - '0') * 100 + (bRet[13] - '0') * 10 + (bRet[14] - '0');
                    }
                }
                else
                {
                    // Third probe. Its marker is at byte 8, compared with ' ' for tipotast 0 and
                    // '7' for tipotast 1, and its version bytes come from other positions than in
                    // the first probe.
                    USB_XOR = USB_XOR_LORVIVO;
                    btmp = Read_d_Alien_CMD(USBCOM_READ_ALIEN_VERSIONE, 240, 0, ref sRet, ref bRet); 
                    if (btmp)
                    {
                        if (bRet[8] == ' ')//guasti
                        {
                            tipotast = 0;
                            brand = 1; 
                            vers = (bRet[12] - '0') * 100 + (bRet[14] - '0') * 10 + (bRet[15] - '0');
                        }
                        else if (bRet[8] == '7')//guasti con CHIAVE FALSA
                        {
                            tipotast = 1;
                            brand = 1; 
                            vers = (bRet[12] - '0') * 100 + (bRet[14] - '0') * 10 + (bRet[15] - '0');
                        }
                    }
                    else
                    {
                        // Fourth probe, with USB_XOR back at 0 and the same byte-6 markers as the
                        // first; a match reports brand 3.
                        USB_XOR = 0;
                        btmp = Read_d_Alien_CMD(USBCOM_READ_ALIEN_VERSIONE, 240, 0, ref sRet, ref bRet); 
                        if (btmp)
                        {
                            if (bRet[6] == 'S')//standard USB_XOR=0
                            {
                                tipotast = 0;
                                brand = 3;
                                vers = (bRet[10] - '0') * 100 + (bRet[12] - '0') * 10 + (bRet[13] - '0');
                            }
                            else if (bRet[6] == 'G')//standard con CHIAVE FALSA USB_XOR=0
                            {
                                tipotast = 1;
                                brand = 3;
                                vers = (bRet[10] - '0') * 100 + (bRet[12] - '0') * 10 + (bRet[13] - '0');
                            }
                        }
                        else
                        {
                            // Fifth probe, again with USB_XOR at 0 and the byte-6 markers; a match
                            // reports brand 4.
                            USB_XOR = 0;
                            btmp = Read_d_Alien_CMD(USBCOM_READ_ALIEN_VERSIONE, 240, 0, ref sRet, ref bRet);
                            if (btmp)
                            {
                                if (bRet[6] == 'S')//standard allarme USB_XOR=0
                                {
                                    tipotast = 0;
                                    brand = 4;
                                    vers = (bRet[10] - '0') * 100 + (bRet[12] - '0') * 10 + (bRet[13] - '0');
                                }
                                else if (bRet[6] == 'G')//standard allarme con CHIAVE FALSA USB_XOR=0
                                {                                   
                                    tipotast = 1;
                                    brand = 4;
                                    vers = (bRet[10] - '0') * 100 + (bRet[12] - '0') * 10 + (bRet[13] - '0');
                                }
                            }
                            else
                            {
                                // Sixth probe, with the same byte-6 markers and version positions
                                // as the first; a match reports brand 5.
                                USB_XOR = USB_XOR_BRIRAREN;
                                btmp = Read_d_Alien_CMD(USBCOM_READ_ALIEN_VERSIONE, 240, 0, ref sRet, ref bRet); 
                                if (btmp)
                                {
                                    if (bRet[6] == 'S')//standard G-BOX USB_XOR=0xA5
                                    {
                                        tipotast = 0;
                                        brand = 5;
                                        vers = (bRet[10] - '0') * 100 + (bRet[12] - '0') * 10 + (bRet[13] - '0');
                                    }
                                    else if (bRet[6] == 'G')//standard G-BOX con CHIAVE FALSA USB_XOR=0xA5
                                    {
                                        tipotast = 1;
                                        brand = 5;
                                        vers = (bRet[10] - '0') * 100 + (bRet[12] - '0') * 10 + (bRet[13] - '0');
                                    }
                                }
                                else
                                {
                                    // Last probe. The marker is at byte 9 and the version takes
                                    // its last digit from byte 16; if this read also fails, btmp
                                    // is false and every output keeps its starting value.
                                    USB_XOR = USB_XOR_SIM;
                                    btmp = Read_d_Alien_CMD(USBCOM_READ_ALIEN_VERSIONE, 240, 0, ref sRet, ref bRet);
                                    if (btmp)
                                    {
                                        if (bRet[9] == ' ')//c-ctrl USB_XOR=0x89
                                        {
                                            tipotast = 0;
                                            brand = 6;
                                            vers = (bRet[13] - '0') * 100 + (bRet[15] - '0') * 10 + (bRet[16] - '0');
                                        }
                                        else if (bRet[9] == '7')//c-ctrl con CHIAVE FALSA USB_XOR=0x89
                                        {
                                            tipotast = 1;
                                            brand = 6;
                                            vers = (bRet[13] - '0') * 100 + (bRet[15] - '0') * 10 + (bRet[16] - '0');
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }
            // Restores the caller's USB_XOR so later reads and writes are sent as they were before
            // the detection.
            USB_XOR = USB_XOR_BAK;
            return (btmp);            
        }

        /// <summary>
        /// Sends one read command and fills sRet and bRet through VerificaRispostaLettura. It
        /// returns true only when the port opened, no exception occurred and the reply check
        /// passed. The packet is built like a write packet without a payload, so only the command,
        /// length and address reach the device.
        /// </summary>
        private bool Read_d_Alien_CMD(int Cmd, uint Len, uint Address,
            ref string sRet, ref byte[] bRet)
        {
            bool done = false;
            bool bR = false;
            bool bOk = false;
            ClassComUSB oClassComUSB = null;
            try
            {
                oClassComUSB = new ClassComUSB("COM");
                bOk = oClassComUSB.Open(gsPort);
                if (bOk)
                {
                    byte[] Buf = new byte[pktLen];
                    for (int i = 0; i < Buf.Length; i++) { Buf[i] = 0; }
                    riempiBufferCMD(ref Buf, Cmd, Len); //mette nel buffer la lunghezza e il comando
                    Buf[15] = (byte)(Address >> 24);
                    Buf[14] = (byte)(Address >> 16);
                    Buf[13] = (byte)(Address >> 8);
                    Buf[12] = (byte)(Address);
                    riempiBufferCRC(ref Buf);
                    oClassComUSB.Write(Buf, USB_XOR);

                    // Len is passed on as the expected reply size, so the length chosen by the
                    // caller also governs how the reply is checked.
                    bR = VerificaRispostaLettura(oClassComUSB, Len, ref sRet, ref bRet);
                    done = true;
                    if (!bR) done = false; //errore o timeout lettura A0
                    oClassComUSB.Close();
                    oClassComUSB = null;
                }
                else
                {
                    done = false;
                }
            }
            catch (Exception)
            {
                // On any exception the method returns false, so callers test the result and a
                // non-null bRet before reading the reply, as button3_Click does.
                done = false;
                if(oClassComUSB != null)
                {
                    oClassComUSB.Close();
                    oClassComUSB = null;
                }
            }
            return done;
        }

        /// <summary>
        /// Converts a number written as text from one base to another, going through a double. It
        /// returns "-" when either base is below 2 or above 36, or
        /// when the input is blank. When both bases are equal it returns the input unchanged apart
        /// from upper-casing. Any exception, such as a failed double.Parse, returns the exception
        /// message in place of a number.
        /// </summary>
        public String ConvertAny2Any(String valueIn, int baseIn, int baseOut) 
        {
            String strOut = "-";
            // Upper-casing lets lower-case input such as "1f" match the upper-case digit alphabet
            // used below.
            valueIn = valueIn.ToUpper();
            if ((baseIn < 2 || baseIn > 36) || (baseOut < 2 || baseOut > 36))
            {
                return strOut;
            }
            else if (valueIn.Trim().Length == 0)
            {
                return strOut;
            } 
            else if (baseIn == baseOut)
            {
                return valueIn;
            } 
            else 
            {
                double decValue=0;
                try 
                {
                    if (baseIn == 10)
                    {//from dec to any hex
                        // When baseIn is 10 the text goes straight to

                        // double.Parse, so a sign or a decimal separator is accepted on this path
                        // only.
                        decValue = double.Parse(valueIn);
                    }
                    else
                    {
                        Char[] arrDigits = valueIn.ToCharArray();
                        int length = arrDigits.Length;
                        // Each digit is weighted by baseIn raised to the number of digits after
                        // it: for "1F" in base 16, length drops to 1 and then 0, giving 1 * 16 +
                        // 15 * 1 = 31.
                        for (int i=0; i < arrDigits.Length; i++) 
                        {
                            int digitValue = ("0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ").IndexOf(arrDigits[i]);
                            // A character missing from the alphabet, or one too large for the base
                            // such as '8' in base 8, rejects the whole input with "-".
                            if (digitValue < 0 || digitValue > (baseIn-1))
                            {
                                return strOut;
                            }
                            length--;
                            decValue += digitValue * Math.Pow(baseIn, length);
                        }
                    }
                    if (baseOut == 10)
                    {//from any hex to dec
                        strOut = decValue.ToString();
                    } 
                    else
                    {
                        strOut = "";
                        //from dec to any hex
                        while (decValue > 0) 
                        {
                            int intModulo = (int)(decValue % baseOut);
                            decValue = (decValue-intModulo)/baseOut;
                            strOut = ("0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ").Substring(intModulo,1) + strOut;
                        }
                    }
                    if(strOut == "") 
                        strOut = "0";
                } 
                catch (Exception ex) 
                {
                    strOut = ex.Message;
                }
                return strOut;
            }
        }

        /// <summary>
        /// Runs the command chosen in cbComandi. Blank address, length or alignment boxes become
        /// "0", and the length is capped at 500 before use. The address is read as hex when it
        /// starts with lower-case "0x" and has at least one digit after it, so "0x1F" or "0x1f"
        /// becomes 31; otherwise it is parsed as decimal. An address or length that is not a number
        /// shows the read-error message. Read commands then show their reply in txtRes.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            string sRet = "";
            byte[] bRet = null;
            bool bR = false;
            uint iaddr = 0;
            int cAllin = 0;
            int cAll = 0;
            if (txtAddress.Text.Length == 0) txtAddress.Text="0";
            if (txtByteLen.Text.Length == 0) txtByteLen.Text = "0";
            if (txtAllineamento.Text.Length == 0) txtAllineamento.Text = "0";
            // An address or length that is not a number (ConvertAny2Any gives "-" for a digit it
            // rejects) gets the read-error message and nothing is sent.
            try
            {
                // The cap is written back into the box, so the user sees 500 after entering
                // anything larger.
                if (Convert.ToInt32(txtByteLen.Text) > 500)            
                {
                    txtByteLen.Text = "500";
                }
                if (txtAddress.Text.Length > 0)
                {
                    if (txtAddress.Text.Length > 2)
                    {
                        // The digits go upper case, the only case ConvertAny2Any's alphabet holds.
                        if (txtAddress.Text.Substring(0, 2) == "0x")
                            iaddr = Convert.ToUInt32(ConvertAny2Any(txtAddress.Text.Substring(2).ToUpper(), 16, 10));                    
                        else
                            iaddr = Convert.ToUInt32(txtAddress.Text);
                    }
                    else
                        iaddr = Convert.ToUInt32(txtAddress.Text);
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                MessageBox.Show("Errore di lettura. Verificare i parametri e la porta seriale selezionata.");
                return;
            }
            // Indices 0, 5, 6, 7, 8 and 12 send a fixed length with address 0 and ignore both
            // boxes; the other commands use the values from the boxes.
            switch (cbComandi.SelectedIndex)
            {
                case 0:
                    bR = Read_d_Alien_CMD(USBCOM_READ_SERIAL_PRODUZ, 
                        16, 0, 
                        ref sRet, ref bRet);
                    break;
                case 1:
                    bR = Read_d_Alien_CMD(USBCOM_READ_GENERAL_RAM, 
                        Convert.ToUInt32(txtByteLen.Text), iaddr, 
                        ref sRet, ref bRet);
                    break;
                case 2:
                    bR = Read_d_Alien_CMD(USBCOM_READ_GENERAL_EEPROM, 
                        Convert.ToUInt32(txtByteLen.Text), iaddr, 
                        ref sRet, ref bRet);
                    break;
                case 3:
                    bR = Read_d_Alien_CMD(USBCOM_READ_GENERAL_MICRO_FLASH, 
                        Convert.ToUInt32(txtByteLen.Text), iaddr, 
                        ref sRet, ref bRet);
                    break;
                case 4:
                    bR = Read_d_Alien_CMD(USBCOM_READ_GENERAL_SERIAL_FLASH, 
                        Convert.ToUInt32(txtByteLen.Text), iaddr, 
                        ref sRet, ref bRet);
                    break;
                case 5:
                    bR = Read_d_Alien_CMD(USBCOM_READ_ALIEN_VERSIONE,
                        240, 0,
                        ref sRet, ref bRet);
                    break;
                case 6:
                    bR = Read_d_Alien_CMD(USBCOM_READ_TASK_STACK_DATA,
                        240, 0,
                        ref sRet, ref bRet);
                    break;
                case 7:
                    bR = Read_d_Alien_CMD(USBCOM_READ_TIPO_HARDWARE,
                        240, 0,
                        ref sRet, ref bRet);
                    break;
                case 8:
                    // Write cases leave with return, so neither the reply display nor the error
                    // message below is reached for them.
                    bR = Write_d_Alien_CMD(USBCOM_WRITE_SERIAL_PRODUZ,
                        16, 0,
                        ref sRet, ref bRet);
                    return;
                case 9:
                    bR = Write_d_Alien_CMD(USBCOM_WRITE_GENERAL_RAM,
                        Convert.ToUInt32(txtByteLen.Text), iaddr,
                        ref sRet, ref bRet);
                    return;
                case 10:
                    bR = Write_d_Alien_CMD(USBCOM_WRITE_GENERAL_EEPROM,
                        Convert.ToUInt32(txtByteLen.Text), iaddr,
                        ref sRet, ref bRet);
                    return;
                case 11:
                    bR = Write_d_Alien_CMD(USBCOM_WRITE_GENERAL_SERIAL_FLASH,
                        Convert.ToUInt32(txtByteLen.Text), iaddr,
                        ref sRet, ref bRet);
                    return;
                case 12:
                    bR = Read_d_Alien_CMD(USBCOM_READ_ALIEN_PROXI_ADDRESS,
                        32, 0,
                        ref sRet, ref bRet);
                    break;
            }
            // Output needs both a successful read and a non-null reply buffer; otherwise the
            // read-error message is shown.
            if ((bR) && (bRet != null))
            {
                txtRes.Text = "";
                cAllin = 0;
                // txtAllineamento sets how many items go on each line. With 4, a line break goes
                // in before items 4, 8 and so on; with 0, a single break goes in before the first
                // item and none after it.
                cAll = Convert.ToInt32(txtAllineamento.Text);
                if (rbAscii.Checked)
                {
                    // ASCII mode walks sRet one character at a time, while the decimal and hex
                    // modes below walk the raw bytes in bRet.
                    for (int i = 0; i < sRet.Length; i++)
                    {
                        if (cAllin == cAll)
                        {
                            cAllin = 0;
                            txtRes.Text = txtRes.Text + Environment.NewLine;
                        }
                        txtRes.Text = txtRes.Text + sRet.Substring(i, 1);
                        cAllin++;
                    }
                }
                else if (rbDec.Checked)
                {
                    for (int i = 0; i < bRet.Length; i++)
                    {
                        if (cAllin == cAll)
                        {
                            cAllin = 0;
                            txtRes.Text = txtRes.Text + Environment.NewLine;
                        }
                        // Each byte is padded to three digits, so 7 prints as "007".
                        txtRes.Text = txtRes.Text + bRet[i].ToString().PadLeft(3, '0') + " ";
                        cAllin++;
                    }
                }
                else if (rbEsa.Checked)
                {
                    for (int i = 0; i < bRet.Length; i++)
                    {
                        if (cAllin == cAll)
                        {
                            cAllin = 0;
                            txtRes.Text = txtRes.Text + Environment.NewLine;
                        }
                        // The byte's decimal text is converted to base 16 and padded to two
                        // digits: 10 gives "A" and prints as "0A", and 0 comes back as "0" and
                        // prints as "00".
                        txtRes.Text = txtRes.Text + ConvertAny2Any(bRet[i].ToString(), 10, 16).PadLeft(2, '0') + " ";
                        cAllin++;
                    }
                }
            }
            else
            {
                MessageBox.Show("Errore di lettura. Verificare i parametri e la porta seriale selezionata.");
            }
        }
        /// <summary>
        /// Stores the chosen port name in gsPort, which every later read or write opens again for
        /// its own exchange.
        /// </summary>
        private void cbPorte1_SelectedIndexChanged(object sender, EventArgs e)
        {
            gsPort = Convert.ToString(cbPorte1.SelectedItem);
        }
        /// <summary>
        /// Disables the address and length boxes for indices 0, 5, 6, 7 and 8, whose calls in
        /// button3_Click pass fixed values in place of the boxes.
        /// </summary>
        private void cbComandi_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((cbComandi.SelectedIndex == 0) || (cbComandi.SelectedIndex == 5) || (cbComandi.SelectedIndex == 6) || (cbComandi.SelectedIndex == 7)
                || (cbComandi.SelectedIndex == 8))
            {
                txtAddress.Enabled = false;
                txtByteLen.Enabled = false;
            }
            else
            {
                txtAddress.Enabled = true;
                txtByteLen.Enabled = true;
            }
        }
        /// <summary>
        /// Returns true when the key should be blocked, for assigning to KeyPressEventArgs.Handled.
        /// The backspace and DEL (127) characters always get through; any other character gets
        /// through only if it appears in listOfChar.
        /// </summary>
        public static bool ControlloKeyPress(int MaxLength, KeyPressEventArgs e, Char[] listOfChar)
        {
            bool kpret = false;
            // DEL is the character 127: Keys.Delete is the key code 46, the code of the period.
            if ((Convert.ToInt16(e.KeyChar) == Convert.ToInt16(Keys.Back))
                || (Convert.ToInt16(e.KeyChar) == 127))
            {
                kpret = false;
                return kpret;
            }
            if (!kpret)
            {
                kpret = true;
                for (int i = 0; i < listOfChar.Length; i++)
                {
                    if (e.KeyChar == listOfChar[i])
                    {
                        kpret = false;
                        break;
                    }
                }
            }
            return kpret;
        }
        /// <summary>
        /// Only decimal digits, plus the two codes ControlloKeyPress always lets through, can be
        /// typed into txtByteLen, which button3_Click later passes to Convert.ToInt32 and
        /// Convert.ToUInt32.
        /// </summary>
        private void txtByteLen_KeyPress(object sender, KeyPressEventArgs e)
        {
            Char[] listOfCharN = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            e.Handled = ControlloKeyPress(20, e, listOfCharN);
        }
    }
}
