/*
 * Uploads keypad graphics and language tables over USB and converts language CSV files, all from
 * button handlers on the form's UI thread. Every upload goes through InviaFile, which takes a
 * command code, a byte array and progressBar1 for per-file progress, while progressBar2 counts
 * whole files. Graphics handlers first send their files, then send USBCOM_RESET_ALIEN with a
 * 512-byte zero buffer, and only then clear the page selection and restore the default skin on
 * screen. The two skin senders share MonitorSezioni and iSkin. The low-level read path builds a
 * pktLen packet, writes it with USB_XOR and checks the reply for a trailing USBCOM_ACK word.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace Alien_apps
{    
    public partial class Living_Alien : Form
    {                
        /// <summary>
        /// Uploads 37 fixed icon files from the Icons folder, which is resolved against the working
        /// directory. Each file is read, sent with its own command code, followed by a Sleep_File
        /// pause on the UI thread, and then advances progressBar2 by one step. Every send is
        /// attempted even after an earlier one fails. A missing file makes File.ReadAllBytes throw
        /// out of the method, so later icons are not sent. Returns true only if all 37 sends
        /// returned true.
        /// </summary>
        bool InviaAltreIcone()
        {            
            // ret holds the result of the first (caldaia.gif) send; b9 to b44 hold the other 36
            // results in the order the files are sent.
            bool ret = false;
            bool b9 = false;
            bool b10 = false;
            bool b11 = false;
            bool b12 = false;

            bool b13 = false;
            bool b14 = false;
            bool b15 = false;

            bool b16 = false;
            bool b17 = false;
            bool b18 = false;
            bool b19 = false;
            bool b20 = false;
            bool b21 = false;
            bool b22 = false;
            bool b23 = false;
            bool b24 = false;
            bool b25 = false;
            bool b26 = false;
            bool b27 = false;
            bool b28 = false;
            bool b29 = false;
            bool b30 = false;
            bool b31 = false;
            bool b32 = false;
            bool b33 = false;
            bool b34 = false;
            bool b35 = false;
            bool b36 = false;
            bool b37 = false;
            bool b38 = false;
            bool b39 = false;
            bool b40 = false;
            bool b41 = false;
            bool b42 = false;
            bool b43 = false;
            bool b44 = false;

            Byte[] data = null;
            // progressBar2 counts uploaded files, one step per file, while progressBar1 is handed
            // to every InviaFile call for progress inside a single file.
            progressBar2.Maximum = 37;
            progressBar2.Value = 0;
            progressBar2.Visible = true;


            // The first three files are GIFs sent as the boiler-on, heating and cooling icons;
            // every later block repeats the same read, send, pause and step pattern.
            data = File.ReadAllBytes("Icons//caldaia.gif");
            ret = InviaFile((int)USBCOM_WRITE_CALDAIA_ON, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value +=1;
            data = File.ReadAllBytes("Icons//riscald.gif");
            b9 = InviaFile((int)USBCOM_WRITE_CALDO, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//raffres.gif");
            b10 = InviaFile((int)USBCOM_WRITE_CLIMA_FREDDO, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            // Numbered BMPs 01 to 12 are the steady status icons, each sent under its own
            // USBCOM_WRITE_BMP command.
            data = File.ReadAllBytes("Icons//01_rispondi.bmp");
            b11 = InviaFile((int)USBCOM_WRITE_BMP_RISPONDIT, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//02_teleassi.bmp");
            b12 = InviaFile((int)USBCOM_WRITE_BMP_TELEASS, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//03_antennag.bmp");
            b13 = InviaFile((int)USBCOM_WRITE_BMP_ANTENNA_GSM, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//04_chiavefa.bmp");
            b14 = InviaFile((int)USBCOM_WRITE_BMP_CHIAVE_FALSA, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//05_lintelef.bmp");
            b15 = InviaFile((int)USBCOM_WRITE_BMP_LINEA_TELEF, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//06_sabcentr.bmp");
            b16 = InviaFile((int)USBCOM_WRITE_BMP_SABOT_CENTRALE, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//07_sabperif.bmp");
            b17 = InviaFile((int)USBCOM_WRITE_BMP_SABOT_PERIF, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//08_scompper.bmp");
            b18 = InviaFile((int)USBCOM_WRITE_BMP_SCOMP_PERIF, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//09_ledmains.bmp");
            b19 = InviaFile((int)USBCOM_WRITE_BMP_MAINS_AC, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//10_ledzones.bmp");
            b20 = InviaFile((int)USBCOM_WRITE_BMP_ZONE_OK, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//11_ledguast.bmp");
            b21 = InviaFile((int)USBCOM_WRITE_BMP_GUASTI, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//12_ledinser.bmp");
            b22 = InviaFile((int)USBCOM_WRITE_BMP_ALL_INSER, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;

            // Files 13 to 24 are the _blnk variants of icons 01 to 12, in the same order. Icon n
            // pairs with icon n+12 and goes to the matching _BLINK command.
            data = File.ReadAllBytes("Icons//13_rispondi_blnk.bmp");
            b23 = InviaFile((int)USBCOM_WRITE_BMP_RISPONDIT_BLINK, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//14_teleassi_blnk.bmp");
            b24 = InviaFile((int)USBCOM_WRITE_BMP_TELEASS_BLINK, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//15_antennag_blnk.bmp");
            b25 = InviaFile((int)USBCOM_WRITE_BMP_ANTENNA_GSM_BLINK, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//16_chiavefa_blnk.bmp");
            b26 = InviaFile((int)USBCOM_WRITE_BMP_CHIAVE_FALSA_BLINK, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//17_lintelef_blnk.bmp");
            b27 = InviaFile((int)USBCOM_WRITE_BMP_LINEA_TELEF_BLINK, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//18_sabcentr_blnk.bmp");
            b28 = InviaFile((int)USBCOM_WRITE_BMP_SABOT_CENTRALE_BLINK, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//19_sabperif_blnk.bmp");
            b29 = InviaFile((int)USBCOM_WRITE_BMP_SABOT_PERIF_BLINK, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//20_scompper_blnk.bmp");
            b30 = InviaFile((int)USBCOM_WRITE_BMP_SCOMP_PERIF_BLINK, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//21_ledmains_blnk.bmp");
            b31 = InviaFile((int)USBCOM_WRITE_BMP_MAINS_AC_BLINK, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//22_ledzones_blnk.bmp");
            b32 = InviaFile((int)USBCOM_WRITE_BMP_ZONE_OK_BLINK, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File); 
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//23_ledguast_blnk.bmp");
            b33 = InviaFile((int)USBCOM_WRITE_BMP_GUASTI_BLINK, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//24_ledinser_blnk.bmp");
            b34 = InviaFile((int)USBCOM_WRITE_BMP_ALL_INSER_BLINK, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;


            // BMPs 25 to 28 follow, then the two lock GIFs, then GIFs 29 to 32; every one of them
            // uses the same per-file pattern.
            data = File.ReadAllBytes("Icons//25_siaip_nexus.bmp");
            b35 = InviaFile((int)USBCOM_WRITE_BMP_SIAIP_NEXUS, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//26_sms_outgoing.bmp");
            b36 = InviaFile((int)USBCOM_WRITE_BMP_SMS_OUTGOING, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//27_chiamata_su_nexus.bmp");
            b37 = InviaFile((int)USBCOM_WRITE_BMP_CALL_NEXUS, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//28_chiamata_su_lan.bmp");
            b38 = InviaFile((int)USBCOM_WRITE_BMP_CALL_ON_LAN, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;

            data = File.ReadAllBytes("Icons//tast_lock.gif");
            b39 = InviaFile((int)USBCOM_WRITE_GIF_TAST_LOCKED, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//proxi_lock.gif");
            b40 = InviaFile((int)USBCOM_WRITE_GIF_PROXI_LOCKED, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//29_macchina_foto.gif");
            b41 = InviaFile((int)USBCOM_WRITE_GIF_MACCH_FOTOGR, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//30_nota_musicale.gif");
            b42 = InviaFile((int)USBCOM_WRITE_GIF_NOTA_MUSICALE, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//31_selezionato.gif");
            b43 = InviaFile((int)USBCOM_WRITE_GIF_SELEZIONATO, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;
            data = File.ReadAllBytes("Icons//32_annullato.gif");
            b44 = InviaFile((int)USBCOM_WRITE_GIF_ANNULLATO, data, progressBar1, true);
            System.Threading.Thread.Sleep(Sleep_File);
            progressBar2.Value += 1;


            // The bar is hidden before the result is worked out. A single false among the 37 flags
            // makes the whole call return false, and it does not report which file failed.
            progressBar2.Visible = false;
            if (ret && (b9 != false)
                    && (b10 != false)
                    && (b11 != false)
                    && (b12 != false)
                    && (b13 != false)
                    && (b14 != false)
                    && (b15 != false)
                    && (b16 != false)
                    && (b17 != false) 
                    && (b18 != false)
                    && (b19 != false)
                    && (b20 != false)
                    && (b21 != false)
                    && (b22 != false)
                    && (b23 != false)
                    && (b24 != false)
                    && (b25 != false)
                    && (b26 != false)
                    && (b27 != false)
                    && (b28 != false)
                    && (b29 != false)
                    && (b30 != false)
                    && (b31 != false)
                    && (b32 != false)
                    && (b33 != false)
                    && (b34 != false)
                    && (b35 != false)
                    && (b36 != false)
                    && (b37 != false)
                    && (b38 != false)
                    && (b39 != false)
                    && (b40 != false)
                    && (b41 != false)
                    && (b42 != false)
                    && (b43 != false)
                    && (b44 != false)
                    )
                return true;
            else
                return false;
        }
        /// <summary>
        /// Sends the chosen skin for the control-panel model. For each page flagged in
        /// MonitorSezioni it sends ArrayImmagine(nPag) and then ArrayImmagine_GIF(nPag). It stops
        /// at the first failed page. If every page succeeds, it also sends the skin's _sd and _in
        /// GIFs from Skins\SkinN.
        /// </summary>
        bool InviaSkin_S() // Invia SKIN PER CENTRALE
        {
            int iSkinItem, iSkinItemGif;
            bool ret1 = false, ret2 = false;
            bool retTot = true;
            Byte[] data = null;
            Byte[] data2 = null;
            // Each loop pass adds one step, whether or not the page was sent, and the closing GIF
            // pair adds one more.
            progressBar2.Maximum = MonitorSezioni.Length*2 + 1;
            progressBar2.Value = 0;
            progressBar2.Visible = true;

            // Picks the first page's command code from iSkin. Skin 1 starts at
            // USBCOM_WRITE_MAIN_BUTTON_0_SKIN_0, skin 2 at USBCOM_WRITE_MAIN_BUTTON_0_SKIN_1, and
            // any other value at
            // USBCOM_WRITE_MAIN_BUTTON_0_SKIN_2. For example, with iSkin 2 and nPag 3, the image
            // goes to MAIN_BUTTON_0_SKIN_1+3 and its GIF to MAIN_BUTTON_0_SKIN_1+12.
            if (iSkin == 1) iSkinItem = USBCOM_WRITE_MAIN_BUTTON_0_SKIN_0;
            else if (iSkin == 2) iSkinItem = (int)USBCOM_WRITE_MAIN_BUTTON_0_SKIN_1;
            else iSkinItem = (int)USBCOM_WRITE_MAIN_BUTTON_0_SKIN_2;

            for (int nPag = 0; nPag < MonitorSezioni.Length; nPag++)
            {
                // Pages whose MonitorSezioni flag is false send nothing but still advance the bar.
                if (MonitorSezioni[nPag])
                {
                    ret1 = InviaFile(iSkinItem + nPag, ArrayImmagine(nPag), progressBar1, true);
                    System.Threading.Thread.Sleep(Sleep_File);
                    // The GIF for a page is sent only after its image succeeds, always at the
                    // image code plus 9.
                    if (ret1)
                        ret2 = InviaFile(iSkinItem + nPag + 9, ArrayImmagine_GIF(nPag), progressBar1, true);
                    System.Threading.Thread.Sleep(Sleep_File);
                    // On a failed image or GIF the bar is hidden and the loop ends early, so
                    // retTot stays false and the closing _sd/_in GIFs below are never sent.
                    if ((ret1 == false) || (ret2 == false))
                    {
                        progressBar2.Visible = false;
                        retTot = false;
                        break;
                    }
                }
                progressBar2.Value+=1;
            }

            // Reached only when every flagged page succeeded. For iSkin 1 to 3 it loads that
            // skin's _sd and _in GIFs and their command codes. For any other value iSkinItemGif
            // stays 0, which skips the second send.
            if (retTot)
            {
                iSkinItemGif = 0;
                switch (iSkin)
                {
                    case 1: data = File.ReadAllBytes("Skins\\Skin1\\1_sd.gif");
                        data2 = File.ReadAllBytes("Skins\\Skin1\\1_in.gif");                        
                        iSkinItem = (int)USBCOM_WRITE_GIF_SDCARD_SKIN_0;
                        iSkinItemGif = (int)USBCOM_WRITE_GIF_INIM_SKIN_0;
                        break;
                    case 2: data = File.ReadAllBytes("Skins\\Skin2\\2_sd.gif");
                        data2 = File.ReadAllBytes("Skins\\Skin2\\2_in.gif");
                        iSkinItem = (int)USBCOM_WRITE_GIF_SDCARD_SKIN_1;
                        iSkinItemGif = (int)USBCOM_WRITE_GIF_INIM_SKIN_1;
                        break;
                    case 3: data = File.ReadAllBytes("Skins\\Skin3\\3_sd.gif");
                        data2 = File.ReadAllBytes("Skins\\Skin3\\3_in.gif");
                        iSkinItem = (int)USBCOM_WRITE_GIF_SDCARD_SKIN_2;
                        iSkinItemGif = (int)USBCOM_WRITE_GIF_INIM_SKIN_2;
                        break;
                }
                // When both GIFs are sent, retTot is true only if both sends succeeded.
                retTot = InviaFile(iSkinItem, data, progressBar1, true);
                if (iSkinItemGif != 0) retTot &= InviaFile(iSkinItemGif, data2, progressBar1, true);
                progressBar2.Value+=1;
                System.Threading.Thread.Sleep(Sleep_File);
                progressBar2.Visible = false;
            }

            return retTot;
        }

        /// <summary>
        /// Sends the skin, then resets the keypad whatever InviaSkin_S returned, because its result
        /// is not checked. The page selection is cleared and the default skin redrawn only after
        /// the reset has been sent.
        /// </summary>
        private void btnInvia_Click(object sender, EventArgs e)
        {
            Byte[] data = new Byte[pktLen];

            //INVIA SKIN
            InviaSkin_S();

            //Reset di Alien, per caricare le bitmap in SDramm
            InviaFile((int)USBCOM_RESET_ALIEN, data, progressBar1, false);
            // Clearing MonitorSezioni here means the next send starts with no pages flagged.
            ClearMonitorSezioni();

            ClearSkin_S();
            RipristinaSkinDefault_S(iSkin);
        }
        
        #region GRAFICA

        /// <summary>
        /// Same flow as InviaSkin_S, page loop and early stop included, but the closing _sd/_in
        /// GIFs come from the Skins\SkinN_G folders. The command codes are the same, so both keypad
        /// models receive skins under the same numbering.
        /// </summary>
        bool InviaSkin_G()
        {
            int iSkinItem, iSkinItemGif;
            bool ret1 = false, ret2 = false;
            bool retTot = true;
            Byte[] data = null;
            Byte[] data2 = null;
            progressBar2.Maximum = MonitorSezioni.Length * 2 + 1;
            progressBar2.Value = 0;
            progressBar2.Visible = true;

            // Same base-code choice as the control-panel version: the SKIN_0 constant for skin 1,
            // SKIN_1 for skin 2, and SKIN_2 for anything else.
            if (iSkin == 1) iSkinItem = USBCOM_WRITE_MAIN_BUTTON_0_SKIN_0;
            else if (iSkin == 2) iSkinItem = (int)USBCOM_WRITE_MAIN_BUTTON_0_SKIN_1;
            else iSkinItem = (int)USBCOM_WRITE_MAIN_BUTTON_0_SKIN_2;

            for (int nPag = 0; nPag < MonitorSezioni.Length; nPag++)
            {
                if (MonitorSezioni[nPag])
                {
                    ret1 = InviaFile(iSkinItem + nPag, ArrayImmagine(nPag), progressBar1, true);
                    System.Threading.Thread.Sleep(Sleep_File);
                    if (ret1)
                        ret2 = InviaFile(iSkinItem + nPag + 9, ArrayImmagine_GIF(nPag), progressBar1, true);
                    System.Threading.Thread.Sleep(Sleep_File);
                    if ((ret1 == false) || (ret2 == false))
                    {
                        progressBar2.Visible = false;
                        retTot = false;
                        break;
                    }
                }
                progressBar2.Value += 1;
            }

            // For iSkin values outside 1 to 3, iSkinItemGif stays 0 and the second send is
            // skipped, as in InviaSkin_S.
            if (retTot)
            {
                iSkinItemGif = 0;
                switch (iSkin)
                {
                    case 1:
                        data = File.ReadAllBytes("Skins\\Skin1_G\\1_sd.gif");
                        data2 = File.ReadAllBytes("Skins\\Skin1_G\\1_in.gif");
                        iSkinItem = (int)USBCOM_WRITE_GIF_SDCARD_SKIN_0;
                        iSkinItemGif = (int)USBCOM_WRITE_GIF_INIM_SKIN_0;
                        break;
                    case 2:
                        data = File.ReadAllBytes("Skins\\Skin2_G\\2_sd.gif");
                        data2 = File.ReadAllBytes("Skins\\Skin2_G\\2_in.gif");
                        iSkinItem = (int)USBCOM_WRITE_GIF_SDCARD_SKIN_1;
                        iSkinItemGif = (int)USBCOM_WRITE_GIF_INIM_SKIN_1;
                        break;
                    case 3:
                        data = File.ReadAllBytes("Skins\\Skin3_G\\3_sd.gif");
                        data2 = File.ReadAllBytes("Skins\\Skin3_G\\3_in.gif");
                        iSkinItem = (int)USBCOM_WRITE_GIF_SDCARD_SKIN_2;
                        iSkinItemGif = (int)USBCOM_WRITE_GIF_INIM_SKIN_2;
                        break;
                }
                // As in InviaSkin_S, the returned value is true only if both GIF sends succeeded
                // when both run.
                retTot = InviaFile(iSkinItem, data, progressBar1, true);
                if (iSkinItemGif != 0) retTot &= InviaFile(iSkinItemGif, data2, progressBar1, true);
                progressBar2.Value += 1;
                System.Threading.Thread.Sleep(Sleep_File);
                progressBar2.Visible = false;
            }

            return retTot;
        }

        /// <summary>
        /// Graphic-model counterpart of btnInvia_Click, using the same order: upload, reset
        /// whatever the outcome, clear the selection, then redraw with the _G helpers.
        /// </summary>
        private void btnInvia_G_Click(object sender, EventArgs e)
        {
            Byte[] data = new Byte[pktLen];

            //INVIA SKIN
            InviaSkin_G();

            //Reset di Alien, per caricare le bitmap in SDramm
            InviaFile((int)USBCOM_RESET_ALIEN, data, progressBar1, false);
            ClearMonitorSezioni();

            ClearSkin_G();
            RipristinaSkinDefault_G(iSkin);
        }

        /// <summary>
        /// Uploads a language table straight from its CSV bytes and then resets the keypad. The
        /// file is chosen by comboBox3: index 0, 3, 4 or 5 uses stringhe_alien.csv, 2 uses the
        /// BRIROLIX file, 1 the LORVIVO file and 6 the SIM file. Any other index, including -1
        /// when nothing is selected, leaves datiLingua null, and the loop then throws.
        /// </summary>
        private void btnLingua_Click(object sender, EventArgs e)
        {
            Byte[] data;
            Byte[] datiLingua = null;

            data = new Byte[pktLen];
            //CARICO LE LINGUE

            progressBar2.Maximum = 3;
            progressBar2.Value = 0;
            progressBar2.Visible = true;

            // The index-to-file mapping must stay in step with the one in btnTrasfLingua_Click.
            if (comboBox3.SelectedIndex == 0 || comboBox3.SelectedIndex == 3 || comboBox3.SelectedIndex == 4 || comboBox3.SelectedIndex==5)
                datiLingua = File.ReadAllBytes("Lingue//stringhe_alien.csv");
            else if (comboBox3.SelectedIndex == 2)
                datiLingua = File.ReadAllBytes("Lingue//stringhe_alien_BRIROLIX.csv");
            else if (comboBox3.SelectedIndex == 1)
                datiLingua = File.ReadAllBytes("Lingue//stringhe_alien_LORVIVO.csv");
            else if (comboBox3.SelectedIndex == 6)
                datiLingua = File.ReadAllBytes("Lingue//stringhe_alien_SIM.csv");
            // Every ASCII double-quote (0x22) and comma (0x2C) byte becomes a zero byte. This
            // edits only the array in memory, never the CSV on disk. For example, the bytes of
            // "Si","No" become 0 S i 0 0 0 N o 0.
            for (int i = 0; i < datiLingua.Length; i++)
            {
                if (datiLingua[i] == 0x22) datiLingua[i] = 0;
                if (datiLingua[i] == 0x2C) datiLingua[i] = 0;
            }
            // The send result is not checked, and the reset below follows in every case.
            InviaFile((int)USBCOM_WRITE_LANGUAGES, datiLingua, progressBar1, false);
            progressBar2.Value += 1;
            progressBar2.Value += 1;
            
            progressBar2.Visible = false;
            InviaFile((int)USBCOM_RESET_ALIEN, data, progressBar1, false);
        }

        /// <summary>
        /// Raises the pbSfondo_G picture above the other controls in its container, so the
        /// background image alone is visible.
        /// </summary>
        private void btnSfondo_G_Click(object sender, EventArgs e)
        {
            pbSfondo_G.BringToFront();
        }

        /// <summary>
        /// Pushes pbSfondo_G behind the other controls, so the full composed screen shows again.
        /// </summary>
        private void btnTutto_G_Click(object sender, EventArgs e)
        {
            pbSfondo_G.SendToBack();
        }

        private void btnDefault_G_Click(object sender, EventArgs e)
        {
            RipristinaSkinDefault_G(iSkin);
        }

        /// <summary>
        /// Stores the chosen port name in gsPort as text.
        /// </summary>
        private void cbPorte_SelectedIndexChanged(object sender, EventArgs e)
        {
            gsPort = Convert.ToString(cbPorte.SelectedItem);
        }

        /// <summary>
        /// Index 0 selects the control-panel layout, and every other index selects the graphic
        /// layout. In both cases the matching default skin is restored before the panels swap
        /// visibility.
        /// </summary>
        private void cmbModello_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbModello.SelectedIndex == 0)  // CENTRALE
            {
                RipristinaSkinDefault_S(iSkin);
                pnlAlien_G.Visible = false;
                pnlAlien_S.Visible = true;
            }
            else // GRAFICO
            {
                RipristinaSkinDefault_G(iSkin);
                pnlAlien_G.Visible = true;
                pnlAlien_S.Visible = false;
            }
        }

        /// <summary>
        /// Sends all fixed icons and then resets the keypad regardless of the returned ret, so the
        /// keypad reloads even after a partial upload.
        /// </summary>
        private void btnIcone_Click(object sender, EventArgs e)
        {
            Byte[] data = new Byte[pktLen];
            ////Invia icone caldaia, riscaldamento e clima
            bool ret = InviaAltreIcone();
            InviaFile((int)USBCOM_RESET_ALIEN, data, progressBar1, false);
        }

        private void btnClear_G_Click(object sender, EventArgs e)
        {
            ClearSkin_G();
        }

        /// <summary>
        /// Converts the selected language CSV into a .bin file beside it, using the same comboBox3
        /// mapping as btnLingua_Click. It works line by line as text: every double quote and comma
        /// becomes a '\0' character, and WriteLine puts a line ending back after each line. If no
        /// index matches, or the CSV does not exist, nothing is written.
        /// </summary>
        private void btnTrasfLingua_Click(object sender, EventArgs e)
        {
            Stream myStream;
            Stream myStream_bin;
            StreamReader sr =null;
            StreamWriter streamOut = null;
            String line = "";
            string file = "";
            string file_bin = "";

            if (comboBox3.SelectedIndex == 0 || comboBox3.SelectedIndex == 3 || comboBox3.SelectedIndex == 4 || comboBox3.SelectedIndex == 5)
            {
                file = "Lingue//stringhe_alien.csv";
                file_bin = "Lingue//stringhe_alien.bin";
            }
            else if (comboBox3.SelectedIndex == 2)
            {
                file = "Lingue//stringhe_alien_BRIROLIX.csv";
                file_bin = "Lingue//stringhe_alien_BRIROLIX.bin";
            }
            else if (comboBox3.SelectedIndex == 1)
            {
                file = "Lingue//stringhe_alien_LORVIVO.csv";
                file_bin = "Lingue//stringhe_alien_LORVIVO.bin";
            }
            else if (comboBox3.SelectedIndex == 6)
            {
                file = "Lingue//stringhe_alien_SIM.csv";
                file_bin = "Lingue//stringhe_alien_SIM.bin";
            }

            if (File.Exists(file))
            {
                myStream = new FileStream(file, FileMode.Open, FileAccess.Read);
                // FileMode.Create replaces any existing .bin, so a rerun starts from an empty
                // file.
                myStream_bin = new FileStream(file_bin, FileMode.Create, FileAccess.Write);

                sr = new StreamReader(myStream);
                streamOut = new StreamWriter(myStream_bin);

                if (sr != null)
                {
                    // Any exception while reading or writing is swallowed. The .bin then keeps
                    // only the lines written before it, and both streams are still closed below.
                    try
                    {
                        while (!sr.EndOfStream)
                        {
                            line = sr.ReadLine();
                            line = line.Replace('"', '\0');
                            line = line.Replace(',', '\0');
                            streamOut.WriteLine(line);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // Closing the StreamWriter flushes its buffer into myStream_bin; without it
                    // the tail of the output could stay unwritten. Each reader and writer also
                    // closes the FileStream it wraps.
                    sr.Close();
                    streamOut.Close();
                 }
            }
        }

        #endregion GRAFICA

        /// <summary>
        /// Refills cbPorte1 with the available serial ports through CaricaPorteSeriali.
        /// </summary>
        private void btnRefreshSerialPort1_Click(object sender, EventArgs e)
        {
            CaricaPorteSeriali(cbPorte1);
        }

        /// <summary>
        /// Reads the reply to a write command and passes 500 and USB_XOR to ClassUsb.Read. A valid
        /// reply is exactly ResLen payload bytes followed by a two-byte status stored low byte
        /// first. For example, with ResLen 4 the status is RxBuff[5]&lt;&lt;8 | RxBuff[4].
        /// ResDataRet gets the payload whenever the length matches. Only a status equal to
        /// USBCOM_ACK sets sRet and returns true.
        /// </summary>
        bool VerificaRispostaScrittura(ClassComUSB ClassUsb, uint ResLen, ref string sRet, ref byte[] ResDataRet)
        {
            Byte[] RxBuff = new Byte[pktLen];
            int rec = 0;
            int Lenght = 0;
            System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
            sRet = "";
            bool ret = false;


            if (ClassUsb.Read(500, System.Convert.ToInt32(ResLen + 2), ref RxBuff, ref Lenght, USB_XOR))
            {
                if (Lenght == ResLen + 2)
                {
                    ResDataRet = new byte[ResLen];
                    for (int i = 0; i < ResLen; i++)
                        ResDataRet[i] = RxBuff[i];
                    rec = (RxBuff[ResLen + 1] << 8) | (RxBuff[ResLen]);
                    if (rec == USBCOM_ACK)
                    {
                        // The payload is decoded as ASCII, and zero bytes are shown as spaces so
                        // sRet prints as one readable line.
                        sRet = enc.GetString(RxBuff, 0, System.Convert.ToInt32(ResLen));
                        sRet = sRet.Replace('\0', ' ');
                        ret = true;
                    }
                    else
                        ret = false;
                }
                else
                    ret = false;
            }
            else
                ret = false;

            return ret;
        }

        /// <summary>
        /// Same check as VerificaRispostaScrittura: ResLen payload bytes plus a low-byte-first
        /// status word that must equal USBCOM_ACK. Read_d_Alien_CMD_LL uses it to take the reply to
        /// its read packet.
        /// </summary>
        bool VerificaRispostaLettura(ClassComUSB ClassUsb, uint ResLen, ref string sRet, ref byte[] ResDataRet)
        {
            Byte[] RxBuff = new Byte[pktLen];
            int rec = 0;
            int Lenght = 0;
            System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
            sRet = "";
            bool ret = false;


            if (ClassUsb.Read(500, System.Convert.ToInt32(ResLen + 2), ref RxBuff, ref Lenght, USB_XOR))
            {
                if (Lenght == ResLen + 2)
                {
                    ResDataRet = new byte[ResLen];
                    for (int i = 0; i < ResLen; i++)
                        ResDataRet[i] = RxBuff[i];
                    rec = (RxBuff[ResLen + 1] << 8) | (RxBuff[ResLen]);
                    if (rec == USBCOM_ACK)
                    {
                        sRet = enc.GetString(RxBuff, 0, System.Convert.ToInt32(ResLen));

                        sRet = sRet.Replace('\0', ' ');
                        ret = true;
                    }
                    else
                        ret = false;
                }
                else
                    ret = false;
            }
            else
                ret = false;

            return ret;
        }

        /// <summary>
        /// Asks for and requires ResLen payload bytes plus the two status bytes, taken from
        /// RxBuff[ResLen] and RxBuff[ResLen+1].
        /// </summary>
        bool VerificaRispostaLettura2(ClassComUSB ClassUsb, uint ResLen, ref string sRet, ref byte[] ResDataRet)
        {
            Byte[] RxBuff = new Byte[pktLen];
            int rec = 0;
            int Lenght = 0;
            System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
            sRet = "";
            bool ret = false;


            if (ClassUsb.Read(500, System.Convert.ToInt32(ResLen + 2), ref RxBuff, ref Lenght, USB_XOR))
            {
                if (Lenght == ResLen + 2)
                {
                    ResDataRet = new byte[ResLen];
                    for (int i = 0; i < ResLen; i++)
                        ResDataRet[i] = RxBuff[i];
                    rec = (RxBuff[ResLen + 1] << 8) | (RxBuff[ResLen]);
                    if (rec == USBCOM_ACK)
                    {
                        sRet = enc.GetString(RxBuff, 0, System.Convert.ToInt32(ResLen));

                        sRet = sRet.Replace('\0', ' ');
                        ret = true;
                    }
                    else
                        ret = false;
                }
                else
                    ret = false;
            }
            else
                ret = false;

            return ret;
        }      

        /// <summary>
        /// Reads Len bytes from a device address. It builds a zeroed pktLen packet, fills in the
        /// command and length through riempiBufferCMD, and writes the 32-bit address most
        /// significant byte first. It then calls riempiBufferCRC, sends the packet with USB_XOR and
        /// checks the reply through VerificaRispostaLettura. Any exception on the way makes the
        /// method return false.
        /// </summary>
        bool Read_d_Alien_CMD_LL(ClassComUSB ClassUsb, Int32 Cmd, uint Len, uint Address, ref string sRet, ref byte[] bRet)
        {
            bool ret = false;

            try
            {
                Byte[] Buff = new Byte[pktLen];
                for (int i = 0; i < Buff.Length; i++) Buff[i] = 0;
                riempiBufferCMD(ref Buff, (Int32)Cmd, (uint)Len);

                // The four address bytes go into bytes 12 to 15. For example, address 0x00012345
                // puts 0x00 at byte 15, 0x01 at byte 14, 0x23 at byte 13 and 0x45 at byte 12.
                Buff[15] = (Byte)(Address >> 24);
                Buff[14] = (Byte)(Address >> 16);
                Buff[13] = (Byte)(Address >> 8);
                Buff[12] = (Byte)Address;

                // riempiBufferCRC runs last, after the command, length and address bytes are all
                // in place; any new field must be written before this call.
                riempiBufferCRC(ref Buff);

                ClassUsb.Write(Buff, USB_XOR);
                ret = VerificaRispostaLettura(ClassUsb, Len, ref sRet, ref bRet);
            }
            catch
            {
                ret = false;
            }
        
            return ret;
        }
    }
}
