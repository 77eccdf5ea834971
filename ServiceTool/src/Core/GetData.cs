/*
 * Reads pump values over the slow or fast infrared link, decodes and converts them, and shows them
 * as list-view rows or collects them as CSV text. GetNodeData walks a parameter list, builds a
 * frame for each parameter and reads it through GetPumpValue. GetPumpValue calls the interface,
 * checks the reply in DoCheckReceiveError and scales it in DoConvertUnits or GetRequestResult.
 * Rows are built by OnCmdSollwert or AddListViewItem, and both end in DoBuildData. Decoded
 * settings are stored on the shared CorePump object, later reads depend on them, and every reader
 * signals failure with -255.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace ServiceTool.Core
{
    ///<summary>
    ///Holt die Daten von der Pumpe.
    /// </summary>
    public class GetData
    {
        #region Felder
        /// <summary>
        /// The two interface handles are assigned only in the constructor. Each request picks one
        /// of them by checking corePump.CommunicationInterface at call time, so changing that value
        /// on the pump object redirects all later reads and writes without creating a new instance.
        /// </summary>
        private ServiceTool.SerialInterface.FastIRSerial irFast; //!< IR Fast Schnittstelle
        private ServiceTool.SerialInterface.SlowIRSerial irSlow; //!< IR Slow Schnittstelle
        /// <summary>
        /// Shared pump state. Most getters write their decoded result here instead of returning it,
        /// and other methods read those stored values back. For example, the control mode chooses
        /// the limit registers and the pump type decides whether slave results are read, so the
        /// order in which the getters run changes what later reads do.
        /// </summary>
        private CorePump corePump; //!< Instanz für das ausgewählte Pumpenobjekt
        /// <summary>
        /// Set to true just before the parameter loop in GetNodeData and cleared at its normal end.
        /// The loops in GetNodeData and GetPumpErrorCounter test it before every request, so
        /// clearing it from outside ends a run after the request in progress.
        /// </summary>
        private bool _isbusy; //!< Variable welche die Parametrierung blockiert.
        /// <summary>
        /// Set to each parameter in turn by GetNodeData and never cleared afterwards. DoMessage,
        /// DoConvertUnits, GetRequestResult and DoCheckReceiveError read it, and the conversion
        /// helpers change its unit code or number flag. A read made later through another public
        /// getter can therefore still change the last parameter of the previous run.
        /// </summary>
        private Parameter pActualParameter; //!< Parameter der von der Pumpe abgefragt wird.
        /// <summary>
        /// Assigned by GetNodeData before its loop. DoMessage adds CAN reply rows to this list
        /// view, because the CAN path of GetNodeData only sends requests.
        /// </summary>
        private ListView lvActialListView; //!< Aktuelle Listview
        /// <summary>
        /// CSV buffer that DoBuildData fills when a parameter has SaveThis set to 1.
        /// DoInitStringBuilder replaces it with a new, empty buffer, and GetNodeData writes its
        /// content to a file at the end of a run with no counted errors.
        /// </summary>
        public StringBuilder data2save;
        /// <summary>
        /// Holds the ssm_value of the most recent IR-Fast pump test. DoCheckReceiveError uses it to
        /// append a relay text to a negative reply with code 21 on parameter 0x26f2.
        /// </summary>
        private int RelaisTestSubindex;
        /// <summary>
        /// Number of counted read failures in the current GetNodeData run. It is reset to 0 at the
        /// start of the run and raised only by DoCheckReceiveError. The CSV file is written only
        /// when it is still 0 or less at the end.
        /// </summary>
        public int iErrorCounter;
        /// <summary>
        /// Even and odd row backgrounds for read-only rows. AddListViewItem and
        /// AddListViewFehlerzähler pick one of them by row parity, and the constructor replaces
        /// both with other colours when Globals.BrandType is 2.
        /// </summary>
        private Color geradeZeilen = Color.Gainsboro;
        private Color ungeradeZeilen = Color.White;
        /// <summary>
        /// Text colour for ordinary values and for error-history and error-counter rows that did
        /// not fail.
        /// </summary>
        private Color normalColor = Color.DarkSlateGray;
        /// <summary>
        /// Backgrounds and text colour for rows whose IRAccessRightsNormal is not 2. The
        /// constructor also replaces these two background colours for BrandType 2, and the text
        /// colour stays the same.
        /// </summary>
        private Color geradeZeilenSchreiben = Color.Gainsboro;
        private Color ungeradeZeilenSchreiben = Color.White;
        private Color normalColorSchreiben = Color.Black;
        /// <summary>
        /// Text colour for failed reads. AddListViewItem keeps it on writable rows too, where every
        /// other colour is replaced by normalColorSchreiben.
        /// </summary>
        private Color errorColor = Color.Red;
        /// <summary>
        /// Last external setpoint reading from parameter 0x2075. GetRequestResult compares a new
        /// reading against it, both rounded to two decimals, and stores the new one only when they
        /// differ.
        /// </summary>
        private double prev_ext_setpoint_value = 0;
        /// <summary>
        /// Set to true by GetRequestResult when that external setpoint changes. This class only
        /// ever sets it to true.
        /// </summary>
        public bool do_refresh_display = false;
        /// <summary>
        /// The localized texts are read once when the object is built and again by UpdateGUI at the
        /// start of every GetNodeData run, so a language change takes effect on the next run.
        /// </summary>
        private string _keinFehler = Localization.GetAppLocalString("238");
        /// <summary>
        /// Element 0 is the text for rows without an error and element 1 the text for rows with an
        /// error, as used by the 0x3000 and 0x3001 rows in GetNodeData.
        /// </summary>
        private string[] _fehlerstatus = new string[2]{Localization.GetAppLocalString("216"),
            Localization.GetAppLocalString("305")};
        /// <summary>
        /// Built from the same key as _keinFehler, followed by a colon and a space.
        /// </summary>
        private string _fehlerreset = Localization.GetAppLocalString("238") + ": ";
        /// <summary>
        /// Collects the name and value of every list-view row of one run for the running log.
        /// GetNodeData clears it after each write, so no run is written twice.
        /// </summary>
        private StringBuilder logdata = new StringBuilder();
        /// <summary>
        /// Name of the current log file. It is empty until the first log write and is replaced each
        /// time Save2File reports that the size limit is exceeded.
        /// </summary>
        private string LogFilename = "";
        /// <summary>
        /// GetNodeData compares it with a fixed set of folder numbers to choose the write text
        /// colour. The start value -1 matches none of them.
        /// </summary>
        private int _treeviewfolder = -1; //!< Nummer des aktiven TreeView Elements.
        ///<summary>
        ///Tabelle von möglichen Fehlerzähler Parametern bei IR Low.
        /// </summary>
        private byte[] fc_tabelle = new byte[54] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 
            12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 
            30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46, 47,
            48, 49, 50, 51, 52, 53, 54};
        /// <summary>
        /// Größe des Parameter-Fenster. Wird an Hintergrund-Busy-Fenster gegeben.
        /// </summary>
        public Size FormSize = new Size(Int32.MaxValue, Int32.MaxValue);
        /// <summary>
        /// Fenster, das gerade im Vordergrund ist.
        /// </summary>
        public Form ParentForm = new Form();

        /// <summary>
        /// Hintergrund-Busy-Fenster.
        /// </summary>
        private GUI.WaitForm wt_frm;
        #endregion

        #region Eigenschaften
        /// <summary>
        /// Eigenschaft: Der Thread liest gerade Parameter von der Pumpe aus.
        /// </summary>
        public bool IsBusy { get { return _isbusy; } set { _isbusy = value; } }
        /// <summary>
        /// Eigenschaft: Nummer des aktiven TreeView Elements.
        /// </summary>
        public int TreeViewFolder { get { return _treeviewfolder; } set { _treeviewfolder = value; } }
        #endregion
        #region Construction Methods
        ///<summary>
        ///Konstruktor für die Parametrier-Oberfläche.
        /// </summary>
        /// <param name="irfast">Instance für die IR-Fast Schnittstelle.</param>
        /// <param name="irslow">Instance für die IR-Low Schnittstelle.</param>
        /// <param name="pump">Instance der Pumpe mit den Eigenschaften des Pumpentyps</param>
        /// <param name="CANcomm"></param>
        public GetData(ServiceTool.SerialInterface.FastIRSerial irfast, ServiceTool.SerialInterface.SlowIRSerial irslow, CorePump pump, ServiceTool.SerialInterface.SerialCAN CANcomm)
        {
            // The three references are stored as given. The colour fields already hold their
            // defaults from the field initialisers, so only the brand override below can change
            // them.
            this.irFast = irfast;
            this.irSlow = irslow;
            this.corePump = pump;
            // BrandType 2 swaps only the four background colours. The text colours and the error
            // colour stay as initialised.
            if (Globals.BrandType == 2)
            {
                geradeZeilen = Color.FromArgb(209, 200, 196);
                ungeradeZeilen = Color.FromArgb(243, 240, 238);
                geradeZeilenSchreiben = Color.FromArgb(209, 200, 196);
                ungeradeZeilenSchreiben = Color.FromArgb(243, 240, 238);
            }
        }

        #endregion

        #region ICANModule Members
        ///<summary>
        ///Disposer.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion

        ///<summary>
        ///Verarbeitet CAN-Empfangsdaten.
        /// </summary>
        /// <param name="Data">Empfangsdaten.</param>
        private void canComm_DataThere(byte[] Data)
        {
            // Only 0x4F replies carry data. The other listed codes are accepted and ignored.
            switch (Data[0])
            {
                case 0x4F:
                    {
                        // DoMessage accepts the reply only when index and subindex match
                        // pActualParameter, so a reply that arrives after GetNodeData has moved to
                        // the next parameter is dropped.
                        DoMessage(Data);
                        break;
                    }
                case 0x00:
                    {
                        break;
                    }
                case 0x10:
                    {
                        break;
                    }
                case 0x41:
                    {
                        break;
                    }
            }
        }

        ///<summary>
        ///Wertet eine CAN-Antwort für den aktuellen Parameter aus.
        /// </summary>
        /// <param name="Data">Empfangsdaten.</param>
        private void DoMessage(byte[] Data)
        {
            // The CAN parameter index is little-endian. Data[1] is the low byte and Data[2] is the
            // high byte.
            int MessageID = Data[2];
            // For example, Data[1] = 0x48 and Data[2] = 0x20 give 0x20 shifted left by 8, plus
            // 0x48, which is 0x2048.
            MessageID <<= 8;
            MessageID += Data[1];
            int MessageData = 0;
            // Replies that do not match the parameter currently requested are ignored, because
            // only one request is in flight.
            if (pActualParameter.CanParameter == MessageID && pActualParameter.Subindexnumber == Data[3])
            {
                // Unlike the index, the payload is big-endian. A VarType other than 1, 2 or 4
                // leaves the value at 0.
                switch (pActualParameter.VarType)
                {
                    case 1:
                        {
                            // VarType 1 takes a single byte, so the value is always between 0 and
                            // 255.
                            MessageData = Data[4];
                            break;
                        }
                    case 2:
                        {
                            // For example, Data[4] = 0x01 and Data[5] = 0x2C give 0x0100 + 0x2C =
                            // 300.
                            MessageData = Data[4];
                            MessageData <<= 8;
                            MessageData += Data[5];
                            break;
                        }
                    case 4:
                        {
                            // Four bytes, most significant first. For example, 0x00 0x00 0x01 0x00
                            // gives 256.
                            MessageData = Data[4];
                            MessageData <<= 8;
                            MessageData += Data[5];
                            MessageData <<= 8;
                            MessageData += Data[6];
                            MessageData <<= 8;
                            MessageData += Data[7];
                            break;
                        }
                }

                // A resolution of zero is set permanently to 1 on the parameter object, so that
                // the raw value is shown unscaled.
                if (pActualParameter.Resolution == 0)
                {
                    pActualParameter.Resolution = 1;
                }

                // The scaled value goes first to OnCmdSollwert, which handles setpoint and
                // delivery-range parameters and adds their rows itself. For example, a raw 250
                // with resolution 0.1 is passed as 25.0.
                if (!this.OnCmdSollwert(pActualParameter, lvActialListView, (float)(MessageData * pActualParameter.Resolution), 0))
                {
                    // Every CAN row is added with row counter 0, so all CAN rows get the even-row
                    // background colour.
                    AddListViewItem(lvActialListView, 0, pActualParameter, (float)(MessageData * pActualParameter.Resolution), normalColor, false, string.Empty, false, string.Empty, false);
                }
            }
        }

        ///<summary>
        ///Schaltet auf die langsame IR-Schnittstelle um.
        /// </summary>
        public void DoSwitch2Low()
        {
            // The mode switch comes before the port initialisation on the slow interface.
            // DoSwitch2Fast uses the same order on the fast interface.
            this.irSlow.Switch2Slow();
            this.irSlow.SerialPortInitializing();
        }

        ///<summary>
        ///Schaltet auf die schnelle IR-Schnittstelle um.
        /// </summary>
        public void DoSwitch2Fast()
        {
            this.irFast.Switch2Fast();
            this.irFast.SerialPortInitializing();
        }
        ///<summary>
        ///Stellt das Warte-Fenster in den Vordergrund.
        /// </summary>
        public void GotFocus()
        {
            // wt_frm is set only when a pump test opens its wait form, so before the first test
            // this call does nothing.
            if (wt_frm != null)
                wt_frm.BringToFront();
        }
        ///<summary>
        /// Führt Pumpen-Tests aus.
        ///</summary>
        ///<param name="Parameter">Test.</param>
        ///<param name="Offset">Offset des Tests: Für die Zeit, oder die spezifische Testart.</param>
        ///<param name="ssm_value">Wert für Relaissteuerung (Offen oder geschlossen) bei SSM-/SBM-Test.</param>
        ///<param name="erg_ma">Testergebnis Master.</param>
        ///<param name="erg_sl">Testergebnis Slave.</param>
        ///<param name="erg_plr">Kombiniertes Testergebnis.</param>
        ///<param name="erg_beschr_ma">Beschreibung des Mastertestergebnisses als Klartext.</param>
        ///<param name="erg_beschr_sl">Beschreibung des Slavetestergebnisses als Klartext.</param>
        public int DoStartePumpTest(int Parameter, byte Offset, byte ssm_value, 
            ref int erg_ma, ref int erg_sl, ref int erg_plr, 
            ref string erg_beschr_ma, ref string erg_beschr_sl)
        {
            // ErrorValue and ErrorValue2 collect the error text and codes of the reads in this
            // method. On IR-Low, a failed duration read copies ErrorValue into erg_beschr_ma.
            string ErrorValue = "";
            // Starts at -1, so an interface other than IR-Fast and IR-Low returns -1 without
            // sending anything and leaves all ref outputs unchanged.
            int result = -1;
            string testErrMsg = "";
            byte[] invalue = new byte[0];
            int ErrorValue2 = 0;
            double timeVal;

            // Only the IR-Fast and IR-Low interfaces are handled. Each branch starts the test,
            // reads its duration, waits in a modal wait form and then reads the results.
            switch (corePump.CommunicationInterface)
            {
                //IRFast
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast:

                    // The relay subindex is kept so that DoCheckReceiveError can describe a relay
                    // failure while this test's reads run.
                    RelaisTestSubindex = ssm_value;

                    // The system test (9970) puts ssm_value in a short frame. The other tests send
                    // a longer frame with a fixed trailer.
                    if (Parameter != 9970)
                    {
                        // In every IR-Fast frame of this class, index 1 holds the pump address,
                        // indexes 3 and 4 hold the parameter number with the high byte first,
                        // index 5 holds a subindex or offset, and the frame begins with 0xe0 and
                        // ends with 0xef.
                        invalue = new byte[] 
                        { 0xe0, 0, 0x03, 0, 0, 0, 0x74, 0x73,  0x65, 0x74, 0xef}; //Test ist SSM oder SBM
                        // The address is cut to one byte before it goes into the frame.
                        invalue[1] = (byte)corePump.InfraRedAddress;
                        // For example, Parameter 0x26f1 puts 0x26 at index 3 and 0xf1 at index 4.
                        invalue[3] = (byte)((Parameter >> 8) & 0xff);
                        invalue[4] = (byte)(Parameter & 0xff);
                        invalue[5] = Offset;
                    }
                    else
                    {
                        // The system-test frame carries one data byte, ssm_value, in place of the
                        // fixed four-byte trailer of the other tests.
                        invalue = new byte[] { 0xe0, 0, 0x03, 0, 0, 0, 0, 0xef }; //Test ist Systemtest

                        invalue[1] = (byte)corePump.InfraRedAddress;
                        invalue[3] = (byte)((Parameter >> 8) & 0xff);
                        invalue[4] = (byte)(Parameter & 0xff);
                        invalue[5] = Offset;
                        invalue[6] = ssm_value;
                    }

                    // The start reply is checked only for -255. Any other value counts as a
                    // started test.
                    float ret1 = this.SetPumpValue(invalue, "Pumpentest", ref testErrMsg);
                    //Bei allen Rückgabewerten außer -255 wurde der Test zumindest gestartet.
                    if (ret1 != -255)
                    {
                        //Die Zeit bis zum Ende des Tests holen.
                        invalue = new byte[] 
                        { 0xe0, 0, 0x01, 0x26, 0xf7, 0x00, 0xef };
                        // The duration request reuses the pump address. Only the address byte
                        // changes between calls, and the rest of the frame is fixed.
                        invalue[1] = (byte)corePump.InfraRedAddress;
                        // Parameter 0x26f7 returns the test duration in seconds.
                        timeVal = this.GetPumpValue(invalue, 1, 
                            "Zeit bis zum Ende des Tests", 
                            ref ErrorValue, 9975, ref ErrorValue2, 3);

                        // When the duration read fails, the wait and all result reads are skipped,
                        // but result still becomes 0 further down.
                        if (timeVal != -255)
                        {
                            // A new wait form is created for each test and kept in wt_frm, so
                            // GotFocus can bring it to the front while the modal dialog runs.
                            wt_frm = new GUI.WaitForm();
                            // The cast applies before the multiplication, so 2.7 s becomes 2000
                            // ms.
                            wt_frm._visibleTime = (int)timeVal * 1000; //Braucht Sekundenwert in Millisekunden

                            // The wait form is kept out of the taskbar and given the parent window
                            // size taken from the public FormSize field.
                            wt_frm.ShowInTaskbar = false;
                            wt_frm.ActiveShadowMode = GUI_Forms.DialogShadowTopForm.ShadowMode.Darken;
                            wt_frm.TimerInitWait = 200;
                            wt_frm.FormSize = FormSize;
                            // The wait form is modal. ShowDialog blocks until the test time has
                            // passed or the form is closed another way, and only OK reads the
                            // results.
                            wt_frm.ShowWaitModule();

                            //Die Sekunden tatsächlich warten.
                            if (wt_frm.ShowDialog() == DialogResult.OK)
                            {
                                // The form is closed and disposed before the result reads, so the
                                // pump is queried only after the dialog has gone.
                                wt_frm.Close();
                                wt_frm.Dispose();

                                // For the system test (9970) no result is read, so the ref outputs
                                // keep whatever the caller passed in.
                                if (Parameter != 9970)
                                {
                                    //Testergebnis holen.
                                    invalue = new byte[] { 0xe0, 0, 0x01, 0x26, 0xf8, 0x01, 0xef };
                                    // Subindex 1 of parameter 0x26f8 holds the master result. The
                                    // slave read below uses subindex 2 of the same parameter.
                                    invalue[1] = (byte)corePump.InfraRedAddress;
                                    // Result reads pass 9976 as the parameter number for the error
                                    // check and VarType 5. GetRequestResult gives VarType 5 no
                                    // special handling, so only the reply length decides the
                                    // decoding.
                                    int ssm_ret = (int)this.GetPumpValue(invalue, 1, 
                                        "testergebnis", ref ErrorValue, 9976, ref ErrorValue2, 5);

                                    // On -255 the master and combined outputs keep their incoming
                                    // values, so a caller cannot tell a failed read from an
                                    // untouched one by these outputs alone.
                                    if (ssm_ret != -255)
                                    {
                                        //Fehler beim Versuch auszulesen oder eine Nackantwort
                                        if (ssm_ret == -200)
                                        {
                                            // -200 sets both erg_plr and erg_ma to -1. When erg_sl
                                            // is also -1, AddListViewtestErgebnis then shows its
                                            // single combined failure text.
                                            erg_plr = -1;
                                            erg_ma = -1;
                                        }
                                        else
                                        {
                                            //Systemtestergebnis für PLR setzen.
                                            if (Parameter == 0x26f1 && Offset == 0x02)
                                            {
                                                // For the combined test (0x26f1 with offset 2) the
                                                // raw word goes to erg_plr. AddListViewtestErgebnis
                                                // shows its low and high bytes as two counts.
                                                erg_plr = ssm_ret;
                                            }
                                            else
                                            {
                                                erg_ma = ssm_ret;
                                                // Result codes start at 1 while the text table
                                                // starts at 0, hence the minus one.
                                                erg_beschr_ma = ErrorDecoding.GetTestErrorString((ssm_ret - 1));
                                            }
                                        }
                                    }
                                }

                                // This repeats the 9970 check, so the slave result is also read
                                // only for tests other than the system test.
                                if (Parameter != 9970)
                                {
                                    //Slave-Ergebnis holen.
                                    if (Parameter == 0x26f1 && Offset != 0x02 && corePump.CANPumptype ==
                                        Util.PumpEnums.CANPumptype.Doublepump)
                                    {
                                        // Subindex 2 of 0x26f8 is the slave result. It is read
                                        // only for 0x26f1 tests other than offset 2, and only on
                                        // pumps whose CANPumptype is Doublepump.
                                        invalue = new byte[] { 0xe0, 0, 0x01, 0x26, 0xf8, 0x02, 0xef };
                                        invalue[1] = (byte)corePump.InfraRedAddress;
                                        double ssm_ret_sl = this.GetPumpValue(invalue, 1,
                                            "testergebnis", ref ErrorValue, 9976, ref ErrorValue2, 5);
                                        if (ssm_ret_sl != -255)
                                        {
                                            //Fehler beim Versuch auszulesen oder eine Nackantwort
                                            if (ssm_ret_sl == -200)
                                            {
                                                // As with the master, -200 marks a failed or
                                                // negative reply and sets the slave result to -1.
                                                erg_sl = -1;
                                            }
                                            else
                                            {
                                                // The slave description uses the same minus-one
                                                // offset into the test text table as the master
                                                // description.
                                                erg_sl = (int)ssm_ret_sl;
                                                erg_beschr_sl = ErrorDecoding.GetTestErrorString((erg_sl - 1));
                                            }
                                        }
                                    }
                                }


                            }
                            else
                            {
                                // Any dialog result other than OK only closes and disposes the
                                // form, and no result is read.
                                wt_frm.Close();
                                wt_frm.Dispose();
                            }
                        }

                        // result is 0 even when the duration read or the wait failed. Only a
                        // failed start gives -1.
                        result = 0;
                    }
                    else
                    {
                        // -1 together with the start error text in the master description marks a
                        // test that never started.
                        result = -1;
                        erg_beschr_ma = testErrMsg;
                    }
                    break;

                //IRLow
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRLow:
                    // The IR-Low test start goes out as a write frame (access nibble 0), with the
                    // test type in the data byte.
                    invalue = new byte[] { 0xe1, 0, 0xa0, 0x01, 0, 0xef };
                    // GetPumpAddressByte(false) gives the write address byte and
                    // GetPumpAddressByte(true) gives the read address byte. For example, pump
                    // address 3 gives 0x03 here and 0x43 for the reads below.
                    invalue[1] = this.GetPumpAddressByte(false);
                    // The test type in Offset becomes the single data byte at index 4 of the start
                    // frame.
                    invalue[4] = Offset;

                    // The text argument appears only in the debug message boxes of
                    // DoCheckReceiveError, so it does not affect the result.
                    int ret2 = this.SetPumpValue(invalue, "Fehlerreset", ref testErrMsg);

                    // On a failed start, result keeps its initial -1. Only erg_beschr_ma is set,
                    // in the else branch at the end.
                    if (ret2 != -255)
                    {
                        // Parameter 0xa4, read with the read address byte, gives the remaining
                        // test time, which is then used as seconds for the wait form.
                        invalue = new byte[] { 0xe1, 0, 0xa4, 0x00, 0xef };
                        invalue[1] = this.GetPumpAddressByte(true);
                        // 164 is 0xa4 in decimal, so the error check applies its rules to the same
                        // parameter that is read. The result reads below follow the same pattern
                        // with 166, 161, 163 and 167.
                        timeVal = this.GetPumpValue(invalue, 1, 
                            "Zeit bis zum Ende des Tests", 
                            ref ErrorValue, 164, ref ErrorValue2, 4);

                        if (timeVal != -255)
                        {
                            // The wait-form setup matches the IR-Fast branch. The cast truncates
                            // the seconds before the multiplication, so 4.9 s becomes 4000 ms.
                            wt_frm = new GUI.WaitForm();
                            wt_frm._visibleTime = (int)timeVal * 1000; //Braucht Sekundenwert in Millisekunden

                            wt_frm.ShowInTaskbar = false;
                            wt_frm.ActiveShadowMode = GUI_Forms.DialogShadowTopForm.ShadowMode.Darken;
                            wt_frm.TimerInitWait = 200;
                            wt_frm.FormSize = FormSize;
                            // ShowWaitModule runs before ShowDialog, as in the IR-Fast branch.
                            wt_frm.ShowWaitModule();

                            //Die Sekunden tatsächlich warten.
                            if (wt_frm.ShowDialog() == DialogResult.OK)
                            {
                                wt_frm.Close();
                                wt_frm.Dispose();

                                //Testergebnis abholen - PLR/LON
                                if ((Offset & 0xff) == 4)
                                {
                                    // Offset 4 reads only the combined result from parameter 0xa6
                                    // (166). Offset 5 reads no result at all.
                                    invalue = new byte[] { 0xe1, 0, 0xa6, 0x01, 0xef };
                                    invalue[1] = this.GetPumpAddressByte(true);
                                    double ret = this.GetPumpValue(invalue, 1,
                                        "Test Ergebnis PLR/LON", ref ErrorValue, 166, ref ErrorValue2, 3);

                                    if (ret != -255)
                                    {
                                        // The raw value goes to erg_plr. On IR-Low,
                                        // AddListViewtestErgebnis shows its high byte first, the
                                        // reverse of IR-Fast.
                                        erg_plr = (int)ret;
                                    }
                                }
                                else 
                                {
                                    //Testergebnis abholen - SSM/SBM/etc.
                                    if ((Offset & 0xff) != 5)
                                    {
                                        // For every offset other than 4 and 5, the master result
                                        // comes from parameter 0xa1 (161).
                                        invalue = new byte[] { 0xe1, 0, 0xa1, 0x00, 0xef };
                                        invalue[1] = this.GetPumpAddressByte(true);
                                        double ret = this.GetPumpValue(invalue, 1,
                                            "Test Ergebnis", ref ErrorValue, 161, ref ErrorValue2, 1);

                                        if (ret != -255)
                                        {
                                            erg_ma = (int)ret;

                                            // The description is read only when the result is 0,
                                            // which these pumps use for a failed test.
                                            if (erg_ma == 0)
                                            {
                                                // The description comes from 0xa7 (167) and goes to
                                                // GetTestErrorString without the minus one used on
                                                // IR-Fast.
                                                invalue = new byte[] { 0xe1, 0, 0xa7, 0x00, 0xef };
                                                invalue[1] = this.GetPumpAddressByte(true);
                                                ret = this.GetPumpValue(invalue, 1,
                                                    "Beschreibung", ref ErrorValue, 167, ref ErrorValue2, 1);
                                                if (ret != -255)
                                                {
                                                    erg_beschr_ma = ErrorDecoding.GetTestErrorString((int)ret);
                                                }
                                            }

                                        }

                                        //Slavetestergebnis
                                        if (corePump.Pumpentype == Util.PumpEnums.Pumptype.Doublepump)
                                        {
                                            // The slave result comes from 0xa3 (163) and is read
                                            // only when the IR-Low Pumpentype is Doublepump. A
                                            // slave result of 0 reads the description from the
                                            // same 0xa7 register as the master.
                                            invalue = new byte[] { 0xe1, 0, 0xa3, 0x00, 0xef };
                                            invalue[1] = this.GetPumpAddressByte(true);
                                            ret = this.GetPumpValue(invalue, 1,
                                                "Test Ergebnis Slave", ref ErrorValue, 163, ref ErrorValue2, 1);

                                            if (ret != -255)
                                            {
                                                erg_sl = (int)ret;

                                                if (erg_sl == 0)
                                                {
                                                    invalue = new byte[] { 0xe1, 0, 0xa7, 0x00, 0xef };
                                                    invalue[1] = this.GetPumpAddressByte(true);
                                                    ret = this.GetPumpValue(invalue, 1,
                                                        "Beschreibung Slave", ref ErrorValue, 167, ref ErrorValue2, 1);
                                                    if (ret != -255)
                                                    {
                                                        erg_beschr_sl = ErrorDecoding.GetTestErrorString((int)ret);
                                                    }
                                                }
                                            }
                                        }


                                    } //Testergebnisempfang IRLow
                                }
                            }//Testergebnisabholung IRLow bei Erfolg des Testabwartens
                        }//Abholung Testdauer
                        else
                        {
                            // A failed duration read copies its error text into the master
                            // description, but result still becomes 0 just below.
                            erg_beschr_ma = ErrorValue;
                        }

                        result = 0;
                    }//Erfolg des Teststartens
                    else
                    {
                        // A failed start keeps result at -1 and passes the start error text back
                        // in erg_beschr_ma.
                        erg_beschr_ma = testErrMsg;
                    }
                    break;

            }//switch kom. schnittstelle

            return result;
        }
        ///<summary>
        /// Löscht die Histograme.
        ///</summary>
        ///<returns>True, wenn die Daten gesendet wurden.</returns>
        public bool bDoResetPumpHistogram()
        {
            // ret is set on every path of the switch. Interfaces other than IR-Fast and IR-Low
            // give false without sending anything.
            bool ret;
            string ErrorValue = "";            


            switch (corePump.CommunicationInterface)
            {
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast:
                    int numberOfTimeRanges = 5;
                    // Starts at 0, so the check after the loop treats the run as successful when
                    // no write returned -255.
                    float ret2 = 0;

                    // Each of the five histogram ranges is cleared with its own write on subindex
                    // 1 to 5. The first failure stops the loop and decides the result.
                    for (int i = 0; i < numberOfTimeRanges; i++)
                    {
                        // Each histogram range is cleared with a write frame for parameter 0x212f,
                        // using byte 0x03 at index 2, the range number at index 5 and zero data
                        // bytes.
                        byte[] invalue = new byte[] { 0xe0, 0, 0x03, 0x21, 0x2f, 
                            0x00, 0x00, 0x00, 0xef };
                        invalue[1] = (byte)corePump.InfraRedAddress;
                        // i runs from 0 to 4, so the subindexes sent are 1 to 5.
                        invalue[5] = (byte)(i + 1);

                        ret2 = this.SetPumpValue(invalue, "Histogram Bereich " + 
                            (i + 1).ToString(), ref ErrorValue);
                        if (ret2 == -255)
                            break;
                    }

                    if (ret2 != -255)
                        ret = true;
                    else
                        ret = false;
                    break;
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRLow:


                    // IR-Low clears all ranges with one frame for parameter 0x96, using the write
                    // address byte, 0x07 at index 3 and seven zero bytes after it.
                    byte[] invalue2 = new byte[] { 0xe1, 0, 0x96, 
                        0x07, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0xef };
                        invalue2[1] = this.GetPumpAddressByte(false);

                        // SetPumpValue returns the raw reply value on success, and for this
                        // parameter the error check gives only 0 or -255, so -255 is the only
                        // failure.
                        int erg = (int)this.SetPumpValue(invalue2, "Histogram löschen", 
                            ref ErrorValue);

                        if (erg != -255)
                            ret = true;
                        else
                            ret = false;
                        break;
                        
                default:
                    ret = false;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Einheiten konvertieren.
        /// </summary>
        /// <param name="parameter">Parameternummer.</param>
        /// <param name="parameterresolution">Auflösung des Parameters.</param>
        /// <param name="parametervalue">Wert der Einheit vor der Konvertierung.</param>
        /// <param name="VarType">Typ des Parameters.</param>
        /// <returns>Wert der konvertierten Einheit.</returns>
        private float DoConvertUnits(int parameter, float parameterresolution, 
            uint parametervalue, int VarType)
        {
            // DoConvertUnits is called only from the IR-Low path of GetPumpValue. It scales the
            // raw reply, optionally makes it signed, and then applies the unit conversion for a
            // few parameter numbers.
            float parameterCalc = 0;
            // Stays 0 unless VarType is 4 and the raw value is above 32767. A value of 0 here
            // means "use the unsigned raw value" in both branches below.
            int parametersigned = 0;

            //If the pumpe sends something like -1 as 0xffff
            if (VarType == 4)
            {
                // A raw value above 32767 is reinterpreted as signed 16 bits. For example, 0xFFFF
                // becomes -1.
                if (parametervalue > 32767)
                {
                    // For example, 0xFFFE is cut to 16 bits and read as a short, which gives -2.
                    short topCut = (short)(parametervalue & 0xFFFF);
                    parametersigned = topCut;
                }
                else if (parametervalue == 0x7fff)
                {
                    // This leaves parametersigned at 0, so 0x7fff reaches the raw-value branches
                    // below unchanged.
                    parametersigned = 0;
                }
            }
           
            // Parameter 9730 is always shown unscaled, as is any parameter with a zero resolution.
            if (parameterresolution == 0 || parameter == 9730)
            {
                // A reinterpreted signed value of exactly 0 cannot be told apart from "not
                // signed", so the raw value is used then.
                if (parametersigned != 0)
                {
                    parameterCalc = parametersigned;
                }
                else
                {
                    // For example, a raw 300 with resolution 0 gives 300.
                    parameterCalc = parametervalue;
                }
            }
            else
            {
                if (parametersigned != 0)
                {
                    // For example, a raw 0xFFF6 with resolution 0.1 becomes -10 and then -10 × 0.1
                    // = -1.0.
                    parameterCalc = parametersigned * parameterresolution;
                }
                else
                {
                    // For example, a raw 250 with resolution 0.1 gives 25.0.
                    parameterCalc = parametervalue * parameterresolution;
                }
            }

            // The conversions below run only in American mode. Each one also changes the unit code
            // of the parameter being read, so the row shows the converted unit.
            switch (parameter)
            {
                //m->ft
                case 0x10:
                case 0x82:
                    {
                        // Parameters 0x10 and 0x82 are converted from metres to feet, and the unit
                        // code is set to 3.
                        if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                        {
                            if (pActualParameter != null)
                            {
                                pActualParameter.ParameterEinheit = 3;
                            }

                            parameterCalc = (float)ServiceTool.Util.UnitConversion.Meter2Feet(parameterCalc);
                        }
                        break;
                    }
                //W->hp
                case 0x37:
                case 0x38:
                case 0x80:
                case 0x81:
                    {
                        // Parameters 0x37, 0x38, 0x80 and 0x81 are converted from watts to
                        // horsepower, and the unit code is set to 20.
                        if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                        {
                            if (pActualParameter != null)
                            {
                                pActualParameter.ParameterEinheit = 20;
                            }

                            parameterCalc = (float)ServiceTool.Util.UnitConversion.Watt2HP(parameterCalc);
                        }
                        break;
                    }
                case 0x3e:
                case 0x3f:
                case 0x87:
                case 0x88:
                    {
                        // Parameters 0x3e, 0x3f, 0x87 and 0x88 are converted from Celsius to
                        // Fahrenheit, and the unit code is set to 17.
                        if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                        {
                            if (pActualParameter != null)
                            {
                                pActualParameter.ParameterEinheit = 17;
                            }

                            parameterCalc = (float)ServiceTool.Util.UnitConversion.Celsius2Fahrenheit(parameterCalc);
                        }
                        break;
                    }
                //kW->hp
                case 0x30:
                case 0x31:
                    {
                        // Parameters 0x30 and 0x31 are converted from kilowatts to horsepower, and
                        // the unit code is set to 21.
                        if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                        {
                            if (pActualParameter != null)
                            {
                                pActualParameter.ParameterEinheit = 21;
                            }

                            parameterCalc = (float)ServiceTool.Util.UnitConversion.kWatt2HP(parameterCalc);
                        }
                        break;
                    }
                // Parameter 0x6d packs maximum and minimum into one word. For example, 0x012C0014
                // at 0.1 gives a maximum of 30.0 and a minimum of 2.0. In Steller mode the
                // resolution is 1.
                case 0x6d:
                    {
                        float resolution = 1;
                        int twowords = 0;

                        // Every control mode except Steller reports in tenths.
                        if (corePump.IrLowRegelart != Util.PumpEnums.Regelarten.Steller)
                        {
                            resolution = 0.1f;
                        }

                        // The value returned for 0x6d is still the scaled whole word. Only the two
                        // limits on corePump are split out here. GetPumpValue also hands back the
                        // exact raw word for 109, which is 0x6d in decimal.
                        twowords = (int)parametervalue >> 16;
                        corePump.MaximumValue = twowords * resolution;
                        twowords = (int)parametervalue & 65535;
                        corePump.MinimumValue = twowords * resolution;
                        break;
                    }

                default:
                    {
                        break;
                    }
            }

            return parameterCalc;
        }

        /// <summary>
        /// Fehler bei der Datenübertragung prüfen.
        /// </summary>
        /// <param name="parameter">Parameternummer.</param>
        /// <param name="parametervalue">Wert der Einheit vor der Konvertierung.</param>
        /// <param name="errordiscription">Fehlerbeschreibung.</param>
        /// <param name="errorvalue">Wert des Fehlers.</param>
        /// <param name="parameterklartext">Klartextbezeichnung des Parameters.</param>
        /// <param name="canerrorvalue">Wert des CAN-Fehlers.</param>
        /// <param name="ErrorValue">Fehlerwert.</param>
        /// <returns>0.0f wenn kein Fehler.</returns>
        private float DoCheckReceiveError(int parameter, uint parametervalue, 
            ref string errordiscription, int errorvalue, 
            string parameterklartext, int canerrorvalue, ref int ErrorValue)
        {
            // The return value means the following: 0 is valid, -255 is a failed read, -2 is an
            // IR-Low counter or motor read that the caller skips, and -11 is the special "not
            // present" case.
            float ret = 0.0f;

            // On IR-Low, errorvalue is the status returned by ReadValue and parametervalue is the
            // raw reply. After a failure, parametervalue is read as the pump's error code.
            if (corePump.CommunicationInterface == ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRLow)
            {
                if (errorvalue < 0)
                {
                    switch (parameter)
                    {
                        // For 0x72 and 0xe3, small negative codes (-1 to -10) give -2 so that
                        // loops can skip the entry without counting an error. The early return
                        // also skips the error text and the error counter.
                        case 0x72:
                        case 0xe3:
                            // For example, errorvalue -5 gives -2, so the caller skips the entry,
                            // and errorvalue -20 gives -255, a real failure.
                            if (errorvalue < -10)
                            {
                                ret = -255;
                            }
                            else
                            {
                                ret = -2;
                            }
                            return ret;
                        default:
                            ret = -255;
                            break;
                    }

                    // The description is built from both the transport status and the pump's code
                    // in parametervalue.
                    errordiscription = ErrorDecoding.GetCommunicationErrors(errorvalue, (int)parametervalue);
                    // The code goes back to the caller through ErrorValue, which callers receive
                    // as ErrorValue2. This is how they see code 2 or code 3 after a -255 result.
                    ErrorValue = (int)parametervalue;

                    // Error-code reads (0x70 and 0x71) never open the debug message box.
                    if (parameter != 0x70 && parameter != 0x71)
                    {
                        if (Globals.DebugUiMode)
                            MessageBox.Show(errordiscription + "\r\nParameter: " + parameterklartext, Localization.GetAppLocalString("0"));
                    }

                    // Parameter 0x51 with code 5 shows a hint to the user, while code 6 is passed
                    // back as -11 instead of -255.
                    if (parameter == 0x51 && parametervalue == 0x05)
                    {
                        Globals.ShowHint(errordiscription, Localization.GetAppLocalString("0"), "");
                    }
                    else if (parameter == 0x51 && parametervalue == 0x06)
                    {
                        ret = -11;
                    }

                    // Code 3 is not counted as an error. Callers treat ErrorValue2 == 3 as "value
                    // not present".
                    if (parametervalue != 0x03)
                    {
                        iErrorCounter++;
                    }
                }
                else
                {
                    ret = 0;
                }

            }
            else
            {
                // IR-Fast: codes below -1 are transport errors, and -1 is a negative reply whose
                // reason is in canerrorvalue.
                if (errorvalue < -1)
                {
                    // Transport failures leave the caller's ErrorValue unchanged, unlike the
                    // negative-reply case below.
                    ret = -255;
                    // For transport failures the description is built from the transport code
                    // itself.
                    errordiscription = ErrorDecoding.GetReadError(errorvalue, (int)parametervalue);
                    if (Globals.DebugUiMode)
                        MessageBox.Show(errordiscription + "\r\nParameter: " + parameterklartext, "Pump-Control");
                    iErrorCounter++;
                }
                else if (errorvalue == -1)
                {
                    // A negative reply on 0x20c0 is returned as -11, not as a failure.
                    if (parameter != 0x20c0)
                    {
                        ret = -255;
                        // For a negative reply, the pump's reason byte is decoded instead of
                        // errorvalue. Callers pass it from outdata[2] of the reply.
                        errordiscription = ErrorDecoding.GetReadError
                            (canerrorvalue, (int)parametervalue);

                        //Beim Relaistest den Relaiszustand an die Fehlerbeschreibung anhängen.
                        if (pActualParameter != null && parametervalue == 21U)
                        {
                            // For a relay test reply with code 21, subindexes 1 and 3 add the
                            // first relay text and subindexes 2 and 4 add the second. Any other
                            // subindex adds nothing.
                            if (pActualParameter.CanParameter == 0x26f2)
                            {
                                if (RelaisTestSubindex == 0x01 || RelaisTestSubindex == 0x03)
                                {
                                    errordiscription += " Ralais ist gezogen.";
                                }
                            }
                            if (pActualParameter.CanParameter == 0x26f2)
                            {
                                if (RelaisTestSubindex == 0x02 || RelaisTestSubindex == 0x04)
                                {
                                    errordiscription += " Modul ist nicht aus.";
                                }
                            }
                        }

                        ErrorValue = (int)parametervalue;

                        if (Globals.DebugUiMode)
                            MessageBox.Show(errordiscription + "\r\nParameter: " + parameterklartext, "Pump-Control");
                    }
                    else
                    {
                        // 0x20c0 returns -11 without a description and without a debug message
                        // box, but it still counts as an error below.
                        ret = -11;
                    }

                    // Negative replies on 0x20f9 do not count, so a pump without error counters
                    // does not block the CSV save.
                    if (parameter != 0x20f9)
                    {
                        iErrorCounter++;
                    }
                }
                else
                {
                    ret = 0;
                }

            }

            return ret;
        }

        /// <summary>
        /// Parameter-Nummer erstellen.
        /// </summary>
        /// <param name="invalue">Wert mit Parameter-Nummer-Bytes.</param>
        /// <returns>Gibt Parameter-Nummer zurück.</returns>
        private int DoCreateParameter(byte[] invalue)
        {
            // On IR-Low the parameter is a single byte at index 2. On IR-Fast it is the two bytes
            // at index 3 and 4, high byte first, so 0x20 and 0x48 give 0x2048.
            int parameter = 0;

            if (corePump.CommunicationInterface == ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRLow)
            {
                // For example, the IR-Low frame e1 43 51 ... gives parameter 0x51.
                parameter = (int)invalue[2];
            }
            else
            {
                // For example, an IR-Fast frame with 0x21 at index 3 and 0x2f at index 4 gives
                // parameter 0x212f.
                parameter = (int)invalue[3];
                parameter <<= 8;
                parameter += invalue[4];
            }

            return parameter;
        }

        /// <summary>
        /// Lokalisierte Texte werden aktualisiert.
        /// </summary>
        private void UpdateGUI()
        {
            this._keinFehler = Localization.GetAppLocalString("238");
            this._fehlerreset = Localization.GetAppLocalString("238") + ": ";
            // The array elements are replaced in place, so the array object stays the same and
            // only its texts change.
            this._fehlerstatus[0] = Localization.GetAppLocalString("216");
            this._fehlerstatus[1] = Localization.GetAppLocalString("305");
        }

        /// <summary>
        /// Parameter-Daten abholen.
        /// </summary>
        /// <param name="parameters">Liste der aktuellen Parameter.</param>
        /// <param name="listview">Listview des Parameter-/Istwert-Fensters.</param>
        /// <param name="progressbar">Status-Balken des Parameter-/Istwert-Fensters.</param>
        /// <returns>Ergebniscode.</returns>
        public int GetNodeData(Parameter[] parameters, ListView listview, ToolStripProgressBar progressbar)
        {
            // The texts are refreshed on every run so that a language change takes effect without
            // rebuilding this object.
            this.UpdateGUI();
            // ret stays 0 on every path except a null list, which returns -1.
            int ret = 0;
            // Counting restarts for each run, so the CSV decision at the end reflects only the
            // reads of this run.
            this.iErrorCounter = 0;
            string ErrorValue = "";
            int ErrorValue2 = 0;

            if (parameters == null)
            {
                return ret = -1;
            }

            byte[] invalue = new byte[0];
            // Row counter that sets the alternating colours. It goes up for every parameter,
            // including parameters that add no row, so the colour sequence can skip.
            int ZeilenZaeler = 0;
            // The list view is kept in a field, because the CAN receive path adds rows to it
            // asynchronously.
            this.lvActialListView = listview; //Listview im Objekt merken, damit Receiver etwas schreiben kann.
            // Rows from an earlier run are removed before any new row is added.
            listview.Items.Clear();

            // SaveThis on the first parameter decides for the whole run whether the output goes to
            // the CSV buffer or to the list view.
            if (parameters[0] != null && parameters[0].SaveThis == 1)
            {
                // A new StringBuilder replaces the old one, so CSV text from an earlier run is
                // dropped.
                DoInitStringBuilder();
            }

            GetDataHelpers.ReInitToolStripProgressBar(parameters, progressbar, corePump);

            // Other code can clear IsBusy to stop a run. The loop and the error-counter reads
            // check it before every request.
            IsBusy = true;    //This flag hast to be true, if the data reading process hast started successfully

            for (int i = 0; i < parameters.Length; i++)
            {
                if (!IsBusy)
                {
                    break;
                }

                Parameter Parameter = parameters[i];

                // A null entry ends the list, so later entries are never read.
                if (Parameter == null)
                {
                    break;
                }

                //Wird für OnCmdSollwert gebraucht, um das Parameter-Objekt zu holen
                pActualParameter = Parameter;

                // The progress bar moves one step for each parameter, before that parameter is
                // read.
                GetDataHelpers.CountUpProgressBar(progressbar);

                //IR-Modul
                if (corePump.CommunicationInterface !=
                    ServiceTool.Util.PumpEnums.CommunicationsInterfaces.CAN)
                {
                    //Nur, wenn es sich nicht um Fehler, 
                    //Fehlerzähler oder Pumpengeschichten wie Pumpenanzahl handelt, hole die Parameter mit GetPumpValue.
                    if (Parameter.CanParameter != 0x3000 && Parameter.CanParameter != 0x3001
                    && !(Parameter.CanParameter == 0x26f1 || Parameter.CanParameter ==
                    0x26f2 || Parameter.CanParameter == 0x76 || Parameter.CanParameter == 0x77
                    || Parameter.CanParameter == 0xa0 || Parameter.CanParameter == 0x20c1
                    || Parameter.CanParameter == 0x20c2 || Parameter.CanParameter == 0x20e0
                    || Parameter.CanParameter == 0x20e1 || Parameter.CanParameter == 0x20f9

                    || Parameter.CanParameter == 0x2605 || Parameter.CanParameter == 0x72
                    || Parameter.CanParameter == 0xffff || Parameter.CanParameter == 0x38ff
                    || Parameter.CanParameter == 0x3aff || Parameter.CanParameter == 0x31ff
                    || Parameter.CanParameter == 0x3fff || Parameter.CanParameter == 0x54

                    || Parameter.CanParameter == 0x262d || Parameter.CanParameter == 0x218c
                    || Parameter.CanParameter == 0x218d || Parameter.CanParameter == 0x241b

                    || Parameter.CanParameter == 0xf4 || Parameter.CanParameter == 0xe0
                    || Parameter.CanParameter == 0xf1 || Parameter.CanParameter == 0xf5
                    || Parameter.CanParameter == 0xf6 || Parameter.CanParameter == 0x2604))
                    {
                        // Only parameters outside the list above take this generic path. Each
                        // listed number is handled by its own block in the else branch, and a
                        // number that matches no block there adds no row.
                        invalue = GetInfraredCommand(Parameter);
                        // Only -255 counts as a failure here. Other check codes, such as -11, pass
                        // as if they were values and are shown in a normal row.
                        double valDebug = this.GetPumpValue(invalue, Parameter.Resolution, Parameter.Klartext, ref ErrorValue, Parameter.CanParameter, ref ErrorValue2, Parameter.VarType);
                        
                        //Wert ist OK.
                        if (valDebug != -255)
                        {
                            // The 0xffffff pseudo-parameter shows its raw word as eight hex
                            // digits, taken from ErrorValue2.
                            if (Parameter.CanParameter == 0xffffff)
                            {
                                System.Drawing.Color rescolor = normalColor;

                                // The value column shows the text passed as SollwertString,
                                // because AddListViewItem uses that string for 0xffffff in place
                                // of a formatted number.
                                AddListViewItem(listview, ZeilenZaeler, Parameter, ErrorValue2, rescolor, false, string.Empty, false, ErrorValue2.ToString("x8"), false);
                            }

                            else
                            {
                                // OnCmdSollwert gets the first chance. It returns true after
                                // adding the row itself for setpoint and delivery-range
                                // parameters, and only otherwise is a plain value row added here.
                                if (!OnCmdSollwert(Parameter, listview, (double)valDebug, ZeilenZaeler))
                                {
                                    Color rescolor = normalColor;

                                    // These tree folders show writable parameters, which get the
                                    // write text colour, except for the three listed parameters.
                                    if (
                                        TreeViewFolder == 10 ||
                                        TreeViewFolder == 11 ||
                                        TreeViewFolder == 12 ||
                                        TreeViewFolder == 29 ||
                                        TreeViewFolder == 10 ||
                                        TreeViewFolder == 17 ||
                                        TreeViewFolder == 18 ||
                                        TreeViewFolder == 19 ||
                                        TreeViewFolder == 23
                                        )
                                    {
                                        if (Parameter.CanParameter != 0x2104
                                            && Parameter.CanParameter != 0x2252
                                            && Parameter.CanParameter != 0x2321)

                                            rescolor = normalColorSchreiben;
                                    }
                                    // The row is added with the colour chosen above, but
                                    // AddListViewItem still replaces it with the write colour when
                                    // the parameter is writable.
                                    AddListViewItem(listview, ZeilenZaeler, Parameter, (double)valDebug, rescolor, false, string.Empty, false, string.Empty, false);
                                }
                            }
                        }
                        else if (Parameter.CanParameter == 0x70 || Parameter.CanParameter == 0x71)
                        {
                            // A failed read of an error code (0x70 or 0x71) is shown as the
                            // no-error text in normal colour instead of as a red error row.
                            AddListViewItem(listview, ZeilenZaeler, Parameter, (double)valDebug, normalColor, true, _keinFehler, false, string.Empty, false);
                        }
                        else
                        {
                            // Other failures show ErrorValue in red. valDebug is -255 here and
                            // ends up only in the tag of the value column.
                            AddListViewItem(listview, ZeilenZaeler, Parameter, (double)valDebug, errorColor, true, ErrorValue, false, string.Empty, false);
                        }
                    }
                    else
                    {
                        #region Sonder - Fehlerparameter
                        if (Parameter.CanParameter == 0x241b)
                        {
                            // The IF module value is read only when its menu maximum is above
                            // zero. Otherwise no row is added.
                            if (this.ReadPumpIFModuleMenuMaxValue(Parameter.Subindexnumber))
                            {
                                // The frame is built here with command 0x01 and the parameter's
                                // own subindex, the same subindex that the menu-max check has just
                                // read.
                                invalue = new byte[] { 0xe0, 0, 0x01, 0, 0, 0, 0xef };
                                invalue[1] = (byte)corePump.InfraRedAddress;
                                invalue[3] = (byte)((Parameter.CanParameter >> 8) & 0xff);
                                invalue[4] = (byte)(Parameter.CanParameter & 0xff);
                                invalue[5] = Parameter.Subindexnumber;
                                double val = this.GetPumpValue(invalue, Parameter.Resolution, Parameter.Klartext, ref ErrorValue,
                                    Parameter.CanParameter, ref ErrorValue2, Parameter.VarType);
                                if (val != -255)
                                {
                                    System.Drawing.Color rescolor = normalColor;
                                    // Folder 29 uses the write text colour for this row.
                                    if (TreeViewFolder == 29)
                                    {
                                        rescolor = normalColorSchreiben;
                                    }
                                    AddListViewItem(listview, ZeilenZaeler, Parameter, val, rescolor, false, string.Empty, false, string.Empty, false);
                                }
                            }
                        }

                        if (Parameter.CanParameter == 0x3000 || Parameter.CanParameter == 0x3001)
                        {
                            if (Parameter.CanParameter == 0x3000)
                            {
                                // GetPumpErrorValue stores HasError and ErrorCode on corePump.
                                // When the read fails, the previous state is left as it was and is
                                // shown unchanged.
                                this.GetPumpErrorValue();
                                if (this.corePump.HasError)
                                {
                                    AddListViewItem(listview, ZeilenZaeler, Parameter, this.corePump.ErrorCode, normalColor, true, _fehlerstatus[1], false, string.Empty, false);
                                }
                                else
                                {
                                    AddListViewItem(listview, ZeilenZaeler, Parameter, this.corePump.ErrorCode, normalColor, true, _fehlerstatus[0], false, string.Empty, false);
                                }
                            }
                            else 
                            {
                                // The slave check returns true only for a nonzero slave code. The
                                // row still shows corePump.ErrorCode, which this check does not
                                // change.
                                if (this.GetSlavePumpErrorValue())
                                {
                                    AddListViewItem(listview, ZeilenZaeler, Parameter, this.corePump.ErrorCode, normalColor, true, _fehlerstatus[1], false, string.Empty, false);
                                }
                                else
                                {
                                    AddListViewItem(listview, ZeilenZaeler, Parameter, this.corePump.ErrorCode, normalColor, true, _fehlerstatus[0], false, string.Empty, false);
                                }
                            }
                        }

                        // These parameters get a row with an empty value text and no pump read.
                        // AddListViewtestErgebnis can later replace the value column of such a
                        // row.
                        if (Parameter.CanParameter == 0x26f1 || Parameter.CanParameter == 0x26f2 || Parameter.CanParameter == 0xa0 || Parameter.CanParameter == 0x262d || Parameter.CanParameter == 0xf4 || Parameter.CanParameter == 0xe0 || Parameter.CanParameter == 0xf5 || Parameter.CanParameter == 0xf1 || Parameter.CanParameter == 0xf6 || Parameter.CanParameter == 0x2604)
                        {
                            AddListViewItem(listview, ZeilenZaeler, Parameter, this.corePump.ErrorCode, normalColor, true, "", false, string.Empty, false);
                        }

                        //Fehlerhistorie
                        if (Parameter.CanParameter == 0x77 || Parameter.CanParameter == 0x76)
                        {
                            // 0x76 selects the master history and 0x77 the slave history.
                            bool MasterFlag = false;
                            if (Parameter.CanParameter == 0x76)
                            {
                                MasterFlag = true;
                            }

                            // The history is always read over the slow interface, whatever
                            // interface is set. The result is an array of code strings with null
                            // in unused slots.
                            string[] liste = GetPumpErrorHistoryValues(MasterFlag);

                            // The error history always starts numbering at row 0, whatever rows
                            // came before it.
                            if (ZeilenZaeler != 0)
                            {
                                ZeilenZaeler = 0;
                            }

                            foreach (string s in liste)
                            {
                                // The history array has fixed slots, and null entries mark unused
                                // ones.
                                if (s != null)
                                {
                                    // Each entry is shown as E plus the code and its decoded text.
                                    // The last argument makes AddListViewItem append the row
                                    // number to the name.
                                    AddListViewItem(listview, ZeilenZaeler, Parameter, this.corePump.ErrorCode, normalColor, true, "E" + s + ", " + ErrorDecoding.GetErrorString(System.Convert.ToInt32(s)), false, string.Empty, true);
                                    ZeilenZaeler++;
                                }
                            }
                        }

                        //Fehlercodes
                        if (Parameter.CanParameter == 0x20c1 || Parameter.CanParameter == 0x20c2 || Parameter.CanParameter == 0x20e0 || Parameter.CanParameter == 0x20e1)
                        {
                            // The four error-code parameters use the generic frame built from the
                            // parameter's own fields.
                            invalue = GetInfraredCommand(Parameter);
                            // On a failed read, val is -255, so the red row shows the text that
                            // ErrorDecoding gives for -255.
                            double val = this.GetPumpValue(invalue, Parameter.Resolution, Parameter.Klartext, ref ErrorValue, Parameter.CanParameter, ref ErrorValue2, Parameter.VarType);
                            if (val != -255)
                            {
                                // For example, a value of 12 shows as E12 followed by the decoded
                                // text for code 12.
                                AddListViewItem(listview, ZeilenZaeler, Parameter, this.corePump.ErrorCode, normalColor, true, "E" + val.ToString("f0") + ", " + ErrorDecoding.GetErrorString(System.Convert.ToInt32(val)), false, string.Empty, false);
                            }
                            else
                            {
                                // The red row shows the decoded text for -255, with no E prefix.
                                AddListViewItem(listview, ZeilenZaeler, Parameter, this.corePump.ErrorCode, Color.Red, true, ErrorDecoding.GetErrorString(System.Convert.ToInt32(val)), false, string.Empty, false);
                            }
                        }

                        if (Parameter.CanParameter == 0x2605)
                        {
                            // 0x2605 gets an empty row without a pump read.
                            AddListViewItem(listview, ZeilenZaeler, Parameter, 0.0, normalColor, true, "", false, string.Empty, false);
                        }

                        //Fehlerzähler
                        if (Parameter.CanParameter == 0x20f9 || Parameter.CanParameter == 0x72)
                        {
                            // The error counters clear the list view and fill it with their own
                            // rows.
                            GetPumpErrorCounter(listview, progressbar, Parameter);
                        }

                        if (Parameter.CanParameter == 0xffff)
                        {
                            // 0xffff is a heading row. In CSV mode DoBuildData writes it as a
                            // section title without a value cell.
                            AddListViewItem(listview, ZeilenZaeler, Parameter, 0.0, normalColor, true, "", false, string.Empty, false);
                        }
                        #endregion
                        //Pumpenwerte
                        #region Pumpenparameter
                        if (Parameter.CanParameter == 0x38ff)
                        {
                            // The power getter adds the master and slave values. American mode
                            // converts watts to horsepower and sets the unit code to 20 before the
                            // row is added.
                            float f = this.GetPumpPowerValue();
                            if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                            {
                                f = (float)ServiceTool.Util.UnitConversion.Watt2HP(f);
                                Parameter.ParameterEinheit = 20;
                            }
                            AddListViewItem(listview, ZeilenZaeler, Parameter, f, normalColor, false, "", false, string.Empty, false);
                        }

                        if (Parameter.CanParameter == 0x3aff)
                        {

                            // Current is the sum of the master and slave readings and is shown
                            // without unit conversion.
                            float f = this.GetPumpCurrentValue();
                            AddListViewItem(listview, ZeilenZaeler, Parameter, f, normalColor, false, "", false, string.Empty, false);
                        }

                        if (Parameter.CanParameter == 0x31ff)
                        {
                            // Consumption is the sum of master and slave. American mode converts
                            // kilowatts to horsepower and sets the unit code to 21.
                            float f = this.GetPumpConsumptionValue();
                            if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                            {
                                f = (float)ServiceTool.Util.UnitConversion.kWatt2HP(f);
                                Parameter.ParameterEinheit = 21;
                            }
                            AddListViewItem(listview, ZeilenZaeler, Parameter, f, normalColor, false, "", false, string.Empty, false);
                        }

                        if (Parameter.CanParameter == 0x3fff)
                        {
                            // The temperature comes from whichever unit draws power, and is 0 when
                            // neither does. American mode converts it to Fahrenheit with unit code
                            // 17.
                            float f = this.GetPumpMediumTemperatureValue();
                            if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                            {
                                f = (float)ServiceTool.Util.UnitConversion.Celsius2Fahrenheit(f);
                                Parameter.ParameterEinheit = 17;
                            }
                            AddListViewItem(listview, ZeilenZaeler, Parameter, f, normalColor, false, "", false, string.Empty, false);
                        }

                        if (Parameter.CanParameter == 0x54)
                        {
                            // 0x54 gets an empty row without a pump read.
                            AddListViewItem(listview, ZeilenZaeler, Parameter, 0.0, normalColor, true, "", false, string.Empty, false);
                        }

                        //String-kodiert:
                        if (Parameter.CanParameter == 0x218c || Parameter.CanParameter == 0x218d)
                        {
                            // The string frame has 0x02 at index 2, where number reads use 0x01,
                            // and subindex 0. GetPumpString reads the reply over the fast
                            // interface.
                            invalue = new byte[] { 0xe0, 0, 0x02, 0, 0, 0, 0xef };
                            invalue[1] = (byte)corePump.InfraRedAddress;
                            invalue[3] = (byte)((Parameter.CanParameter >> 8) & 0xff);
                            invalue[4] = (byte)(Parameter.CanParameter & 0xff);
                            // Ping false allows the debug message on failure. The row then shows
                            // an empty string.
                            string val = this.GetPumpString(invalue, false);
                            Color rescolor = normalColor;
                            if (TreeViewFolder == 29)
                            {
                                rescolor = normalColorSchreiben;
                            }
                            // The text goes in through SollwertString, because AddListViewItem
                            // shows that string for 0x218c and 0x218d in place of a number.
                            AddListViewItem(listview, ZeilenZaeler, Parameter, 0.0, rescolor, false, string.Empty, false, val, false);
                        }
                        #endregion

                    }//Sonder-Fehler-Pumpen-Parameter-Block
                }
                //CAN-Modul
                else
                {
                    // On CAN the return value is not used. DoMessage decodes a CAN reply and adds
                    // its row only while pActualParameter still matches the reply's index and
                    // subindex.
                    invalue = GetInfraredCommand(Parameter);
                    this.GetPumpValue(invalue, Parameter.Resolution, Parameter.Klartext, ref ErrorValue, Parameter.CanParameter, ref ErrorValue2, Parameter.VarType);
                }

                // The row counter only drives alternating colours, and the error history resets
                // it.
                ZeilenZaeler ++;
            }//ParameterSchleife

            //Daten anhängen an die Datenausgabe-Datei für das Sheet
            if (parameters[0] != null && parameters[0].SaveThis == 1 && iErrorCounter <= 0)
            {
                // The CSV is written only when the first parameter asked for it and no read of
                // this run was counted as an error. Reads the check skips without counting, such
                // as IR-Low code 3, do not block it.
                Save2File.Write2File(this.data2save.ToString(), Globals.GenerateFilename(Globals.EquipmentNumber, ".csv"), corePump.PumpName, false);
            }

            if (Globals.LogStarted)
            {
                // Each log line holds a row's name column and its first value column, separated by
                // a semicolon, so rows without a value column would not fit this layout.
                for (int i = 0; i < listview.Items.Count; i++)
                {
                   // Commas are replaced by dots so that decimal commas do not clash with the CSV
                   // field layout.
                   logdata.Append(listview.Items[i].Text + ";" + listview.Items[i].SubItems[1].Text.Replace(",",".") + "\r\n");
                }

                // The first log write creates the file. Later writes append until the size limit
                // is reached, then start a new file.
                if (!Globals.HasWrittenHeader)
                {
                    // The header flag lives in Globals, so it is shared across runs and across
                    // every GetData object.
                    Globals.HasWrittenHeader = true;
                    this.LogFilename = Globals.GenerateFilename(Globals.EquipmentNumber, ".csv");
                    Save2File.Write2File(this.logdata.ToString(), LogFilename, corePump.PumpName, true);
                }
                else
                {
                    if (Save2File.FileSizeExeed(this.LogFilename))
                    {
                        this.LogFilename = Globals.GenerateFilename(Globals.EquipmentNumber, ".csv");
                        // A full file is replaced by one with a new generated name, written the
                        // same way as the first log file.
                        Save2File.Write2File(this.logdata.ToString(), LogFilename, corePump.PumpName, true);
                    }
                    else
                    {
                        // While the file is below the size limit, each run appends its rows to the
                        // same file.
                        Save2File.Append2File(this.logdata.ToString(), LogFilename, corePump.PumpName);
                    }
                }

                // The buffer is cleared after each write, so each run appends only its own rows.
                this.logdata.Remove(0, this.logdata.Length);
            }
            
            // The bar is set back to 0 after the run.
            if (progressbar != null) progressbar.Value = 0;

            // IsBusy is reset only at the normal end of the method. A null parameter list returns
            // earlier, before it is set.
            IsBusy = false;
            return ret;
        }
 
        ///<summary>
        /// Versionsnummer der Firmware des IR-Sticks abholen. Setzt das Feld in Globals.
        ///</summary>
        ///<returns>die Softwareversion.</returns>
        public int GetStickSoftwareVersion()
        {
            // 18-byte buffer for the stick's reply. Only the numeric result in out1 is used.
            byte[] invalue = new byte[18];
            uint out1 = 0;
            int testvar = 0;

            // For PLR, LON, CAN or any other interface not listed, nothing is read. The version is
            // then set to 0 and -1 is returned.
            switch (corePump.CommunicationInterface)
            {
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRLow:
                    // The same two-byte query goes to the stick on every interface. The slow
                    // interface also gets the IR-Low control mode.
                    testvar = this.irSlow.ReadValue(new byte[2] { 0xc1, 0xef }, ref invalue, ref out1, corePump.IrLowRegelart);
                    break;
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast:
                    testvar = this.irFast.ReadValue(new byte[2] { 0xc1, 0xef }, 
                        ref invalue, ref out1);
                    break;
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.None:
                    // With no interface selected, the fast interface is used.
                    testvar = this.irFast.ReadValue(new byte[2] { 0xc1, 0xef }, 
                        ref invalue, ref out1);
                    break;
            }

            // The version is stored even when the read failed. Only the return value signals
            // failure, as -1.
            Globals.StickSoftwareVersion = (int)out1;
            // A positive status from the read means success.
            if (testvar > 0)
                return Globals.StickSoftwareVersion;
            return -1;
        }


        #region Value getter
        
        /// <summary>
        /// Sendet einen Befehl an die Pumpe, ohne die Antwort auszuwerten.
        /// </summary>
        /// <param name="invalue">Eingangswert.</param>
        /// <param name="ValueResolution">Auflösung des Wertes.</param>
        /// <param name="Parametertext">Text der ausgelesenen Pumpe.</param>
        /// <param name="ErrorValue">Fehlerbeschreibung.</param>
        /// <param name="Parameter">Parameternummer.</param>
        /// <returns>Immer 0.</returns>
        public float DoSendPumpDummyValue(byte[] invalue, double ValueResolution,
            string Parametertext, ref string ErrorValue, int Parameter)
        {
            // The reply, the raw result and the read status are all discarded, so the method
            // returns 0 even when the send fails.
            byte[] outdata = new byte[36];
            float retvalue = 0.0f;
            uint resultlow = 0;
            uint resulthigh = 0;

            // Only IR-Low and IR-Fast send the frame. PLR, LON and CAN do nothing.
            switch (corePump.CommunicationInterface)
            {
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRLow:
                    irSlow.ReadValue(invalue, ref outdata, ref resultlow, corePump.IrLowRegelart);
                    break;
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast:
                    irFast.ReadValue(invalue, ref outdata, ref resulthigh);
                    break;
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.PLR:
                    break;
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.LON:
                    break;
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.CAN:
                    break;
            }

            return retvalue;
        }

        ///<summary>
        /// Handelt den Empfang von einer Istwert-Anfrage ab.
        ///</summary>
        /// <param name="Data">Empfangsdaten.</param>
        /// <param name="size">Anzahl empfangener Bytes.</param>
        /// <param name="VarType">Erwarteter Typ der Variablen.</param>
        /// <param name="result">Rohwert.</param>
        /// <param name="res">Umgerechneter Wert.</param>
        /// <param name="ValueResolution">Auflösung des Wertes.</param>
        /// <param name="Parameter">Parameternummer.</param>
        /// <param name="startIndex">Startindex der Nutzdaten.</param>
        /// <returns>Ergebnis des Lesens wie der Wert.</returns>
        private double GetRequestResult(byte[] Data, int size, int VarType, 
            ref int result, ref double res, 
            double ValueResolution, int Parameter,  int startIndex)
        {
            // Holds the four-byte value when its first payload byte is above 127. Otherwise the
            // value is in result. The branches below choose between the two the same way.
            uint result2 = 0;

            // The reply length minus eight framing bytes is the payload width, so 9 bytes means
            // one data byte, 10 means two and 12 means four. Any other length leaves res
            // untouched, so the caller gets 0.0.
            switch (size - 8)
            {
                // One payload byte. Masking with 0xFF keeps the value unsigned, so 200 stays 200
                // even when VarType is 2.
                case 1:
                    // startIndex is 6 in GetPumpValue, so the payload starts right after a
                    // six-byte reply header.
                    result = System.Convert.ToInt32(Data[startIndex]);
                    if (VarType == 2 && result > 127)
                    {
                        byte lower = (byte)(result & 0xFF);
                        result = lower;
                    }

                    // Parameter 0x2602 is always taken raw and its resolution is ignored. The same
                    // exception is repeated for the two- and four-byte cases below.
                    if (ValueResolution != 0 && Parameter != 0x2602)
                    {
                        // For example, a raw 25 with resolution 0.5 gives 12.5.
                        res = result * ValueResolution;
                    }
                    else
                    {
                        // A resolution of 0, and parameter 0x2602, both leave the raw value as it
                        // is.
                        res = result;
                    }
                    break;
                case 2:
                    // Two payload bytes, high byte first. For example, 0x01 and 0x2C give 300.
                    result = System.Convert.ToInt32(Data[startIndex]);
                    // The first byte becomes the high byte of the 16-bit value.
                    result = result << 8;
                    result = result + System.Convert.ToInt32(Data[startIndex + 1]);
                    // VarType 4 is a signed 16-bit value. For example, 0xFFFE becomes -2, and
                    // 0x7FFF is read as 0.
                    if (VarType == 4)
                    {
                        if (result > 32767)
                        {
                            short lower = (short)(result & 0xFFFF);
                            result = lower;
                        }
                        else if (result == 0x7fff)
                        {
                            result = 0;
                        }
                    }
                    else if (result == 0xffff && Parameter != 0x2075)
                    {
                        // For unsigned two-byte values, 0xFFFF reads as 0. 0x2075 is excluded,
                        // because its signal scaling below divides by 65535 and needs the
                        // full-scale value.
                        result = 0;
                    }


                    if (ValueResolution != 0 && Parameter != 0x2602)
                    {
                        // For example, a raw 300 with resolution 0.01 gives 3.0.
                        res = result * ValueResolution;
                    }
                    else
                    {
                        res = result;
                    }
                    break;
                case 4:
                    // When the high bit is set, the four bytes are assembled into an unsigned
                    // value so they do not wrap negative. result2 carries that value and result
                    // carries the positive case.
                    if (System.Convert.ToInt32(Data[6]) > 127) //bei großen Werten vorzeichenlos zusammensetzen
                    {
                        // For example, 0x80 0x00 0x00 0x01 gives 2147483649 as an unsigned value.
                        result2 = System.Convert.ToUInt32(Data[startIndex]);
                        result2 <<= 8;
                        result2 = result2 + System.Convert.ToUInt32(Data[startIndex + 1]);


                        result2 = result2 << 8;
                        result2 = result2 + System.Convert.ToUInt32(Data[startIndex + 2]);


                        result2 = result2 << 8;
                        result2 = result2 + System.Convert.ToUInt32(Data[startIndex + 3]);
                    }
                    else
                    {
                        // For example, 0x00 0x01 0x86 0xA0 gives 100000.
                        result = System.Convert.ToInt32(Data[startIndex]);
                        result = result << 8;
                        result = result + System.Convert.ToInt32(Data[startIndex + 1]);

                        result = result << 8;
                        result = result + System.Convert.ToInt32(Data[startIndex + 2]);

                        result = result << 8;
                        result = result + System.Convert.ToInt32(Data[startIndex + 3]);

                    }

                    if (VarType == 6)
                    {
                        if (result > int.MaxValue)
                        {
                            int lower = (int)(result & 0xFFFFFFFF);
                            result = lower;
                        }
                        else if (result == int.MaxValue)
                        {
                            result = 0;
                        }
                    }
                    else if (result2 == 0xffffffff)
                    {
                        // An unsigned four-byte 0xFFFFFFFF reads as 0.
                        result2 = 0;
                    }

                    // The same high-bit test picks which of the two accumulators holds the value.
                    // Both branches of the outer if must stay in step with the assembly above.
                    if (ValueResolution != 0 && Parameter != 0x2602)
                    {
                        if (System.Convert.ToInt32(Data[startIndex]) > 127)
                        {
                            // For example, result2 = 2147483649 with resolution 0.001 gives about
                            // 2147483.6.
                            res = result2 * ValueResolution;
                        }
                        else
                        {
                            res = result * ValueResolution;
                        }

                    }
                    else
                    {
                        if (System.Convert.ToInt32(Data[startIndex]) > 127)
                        {
                            res = result2;

                        }
                        else
                        {
                            res = result;

                        }
                    }

                    break;
                // A reply of exactly eight bytes has no payload, so res keeps the 0.0 that the
                // caller passed in.
                case 0:
                    break;
            }



            //Bei bestimmten Parametern muss noch eine Umrechnung von Einheiten extra gemacht werden
            switch (Parameter)
            {
                case 0x208a:
                case 0x208b: //Druckwerte
                    // On the MVIE family pressure is shown in bar. Every other family gets metres
                    // of head, or feet in US mode.
                    if (corePump.PumpenFamilie != ServiceTool.Util.PumpEnums.PumpenFamilie.MVIE)
                    {
                        //Metersystem
                        if ((int)Globals.ProgramUnits == (int)Globals.ConversionUnits.Celsius)
                        {
                            res = ServiceTool.Util.UnitConversion.Kilopascal2Meter((float)res);
                        }
                        //US-Format
                        else
                        {
                            // The metric branch keeps the parameter's own unit code. Only the US
                            // branch (feet, code 3) and the MVIE branch (bar, code 2) change it.
                            if (pActualParameter != null)
                            {
                                pActualParameter.ParameterEinheit = 3;
                            }

                            res = ServiceTool.Util.UnitConversion.Kilopascal2Feet((float)res);
                        }//Umrechnung
                    }
                    //MVI-E: Anzeige in bar
                    else
                    {
                        res = ServiceTool.Util.UnitConversion.Kilopascal2Bar((float)res);
                        if (pActualParameter != null)
                        {
                            pActualParameter.ParameterEinheit = 2;
                        }
                    }
                    break;
                case 0x2090:
                case 0x2093:
                case 0x20d8:
                    
                    // The power parameters stay in watts unless American mode is set. Then they
                    // become horsepower with unit code 20.
                    if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                    {
                        res = ServiceTool.Util.UnitConversion.Watt2HP(res);
                        if (pActualParameter != null)
                        {
                            pActualParameter.ParameterEinheit = 20;
                        }
                    }
                    break;
                case 0x20a0:
                case 0x20d9:
                    // Both temperatures arrive in Kelvin. Only metric mode keeps Celsius, and
                    // every other unit setting falls through to Fahrenheit.
                    if ((int)Globals.ProgramUnits == (int)Globals.ConversionUnits.Celsius)
                    {
                        // Metric mode keeps the unit code of the parameter and only converts the
                        // value.
                        res = ServiceTool.Util.UnitConversion.Kelvin2Celsius((float)res);
                    }
                    else
                    {
                        if (pActualParameter != null)
                        {
                            pActualParameter.ParameterEinheit = 17;
                        }

                        res = ServiceTool.Util.UnitConversion.Kelvin2Fahrenheit((float)res);
                    }
                    break;
                case 0x20d1:
                    // The raw value is stored as the control mode used for error handling.
                    // OnCmdSollwert reads it for parameter 0x20dc.
                    corePump.CANFehlerRegelart = (Util.PumpEnums.CANRegelarten)((int)res);
                    // The enum cast takes the truncated value without a range check, so any
                    // integer is stored as the error-handling control mode.
                    break;
                case 0x2052:
                    if (pActualParameter != null && pActualParameter.Subindexnumber == 0x01)
                    {
                        // Bit 1 of subindex 1 is the ready-for-operation flag. For example, 6
                        // (binary 110) gives 1.
                        corePump.PumpReadyForOperation = (int)res >> 1 & 1;
                    }
                    break;
                    //ext. Drucksignale:
                case 0x2075:
                    // The setpoint sensor type is read again here so that the scaling below
                    // matches the current setting.
                    this.ReadDryRunnerExtSetvalueSensor();

                    // The raw value is a fraction of full scale. For example, 32767 / 65535 ≈ 0.5
                    // gives 5 V on a 0–10 V input and 10 mA on a 0–20 mA input.
                    double sigmod = ((double)res) / 65535;

                    if (pActualParameter != null)
                    {
                        // Subindex 1 is scaled by the pressure sensor type, and every other
                        // subindex by the setpoint signal type.
                        if (pActualParameter.Subindexnumber == 0x01)
                        {
                            switch (corePump.PumpPressureSignalType)
                            {
                                case ServiceTool.Util.PumpEnums.SetpointSignalType.Off:
                                    // Off clears NumberParameter, so AddListViewItem shows a text
                                    // lookup instead of a number, and res is not scaled.
                                    pActualParameter.NumberParameter = 0;
                                    break;
                                case ServiceTool.Util.PumpEnums.SetpointSignalType._0_10V:
                                    // The 0–10 V and 2–10 V types both give 10 times the fraction,
                                    // and the two mA types both give 20 times it.
                                    res = 10 * sigmod;
                                    break;
                                case ServiceTool.Util.PumpEnums.SetpointSignalType._2_10V:
                                    res = 10 * sigmod;
                                    break;
                                case ServiceTool.Util.PumpEnums.SetpointSignalType._0_20mA:
                                    res = 20 * sigmod;
                                    break;
                                case ServiceTool.Util.PumpEnums.SetpointSignalType._4_20mA:
                                    res = 20 * sigmod;
                                    break;
                            }
                        }
                        else
                        {
                            switch (corePump.PumpSetpointSignalType)
                            {
                                case ServiceTool.Util.PumpEnums.SetpointSignalType.Off:
                                    pActualParameter.NumberParameter = 0;
                                    break;
                                case ServiceTool.Util.PumpEnums.SetpointSignalType._0_10V:
                                    res = 10 * sigmod;
                                    break;
                                case ServiceTool.Util.PumpEnums.SetpointSignalType._2_10V:
                                    res = 10 * sigmod;
                                    break;
                                case ServiceTool.Util.PumpEnums.SetpointSignalType._0_20mA:
                                    res = 20 * sigmod;
                                    break;
                                case ServiceTool.Util.PumpEnums.SetpointSignalType._4_20mA:
                                    res = 20 * sigmod;
                                    break;
                            }

                            //Wenn es sich um den ext-Sollwert handelt und der sich geändert hat, dann gib einen
                            //Refresh-Command
                            if (Math.Round(res, 2) != Math.Round(prev_ext_setpoint_value, 2))
                            {
                                // Only the setpoint subindexes update the stored value, so
                                // subindex 1 never raises the refresh flag.
                                prev_ext_setpoint_value = res;
                                this.do_refresh_display = true;
                            }
                            
                            
                        }
                    }
                    break;
                case 0x2101:
                case 0x2102:
                case 0x2103:
                case 0x2104:
                case 0x2321:
                    // The division cuts to whole units. For example, 125 becomes 2.
                    res = (int)(res / 60);
                    // This covers five time-like parameters. Their results are whole numbers after
                    // the division.
                    break;
                case 0x2113:
                case 0x2114:
                    if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                    {
                        // American mode converts these two from kilowatts to horsepower and sets
                        // the unit code to 21.
                        res = ServiceTool.Util.UnitConversion.kWatt2HP(res);
                        if (pActualParameter != null)
                        {
                            pActualParameter.ParameterEinheit = 21;
                        }
                    }
                    break;
                case 0x220c:
                    if (pActualParameter != null)
                    {
                        if (res == 0)
                        {
                            // A value of 0 switches the row to text display. Any other value is
                            // turned into a speed below.
                            pActualParameter.NumberParameter = 0;
                        }
                        else
                        {
                            pActualParameter.NumberParameter = 1;
                            // A nonzero value is a percentage of maximum speed. For example, 50
                            // with PumpMaxSpeed 4000 gives 2000.
                            res = Math.Round(res / 100 * corePump.PumpMaxSpeed, 0);
                        }
                    }
                    // Without a parameter in progress, the value is returned unscaled.
                    break;
                case 0x2238:
                    // The raw value is in units of 0.1 Pa. For example, 50000 becomes 5000 Pa and
                    // then 0.05 bar.
                    res = ServiceTool.Util.UnitConversion.Kilopascal2Bar((float)res * 0.1f);
                    // The result is handed back with the unit code unchanged.
                    break;
                case 0x2228:
                case 0x2251:
                case 0x2322:
                case 0x2403:
                    // For these four parameters, 0 switches the row to text display, and other
                    // values stay numeric and unchanged.
                    if (res == 0 && pActualParameter != null)
                    {
                        pActualParameter.NumberParameter = 0;
                    }
                    break;
                case 0x2252:
                    // Values above 60 switch the unit to 7 and are divided by 60. For example, 150
                    // becomes 3 after rounding.
                    if (pActualParameter != null && res > 60)
                    {
                        pActualParameter.ParameterEinheit = 7;
                        res = Math.Round(res / 60, 0);
                    }
                    break;
                case 0x2400:
                case 0x2418:
                    //Handling der Steuermodule nach Version
                    if (corePump.PumpRevisionNumber < 1.01f)
                    {
                        if(res == 0 && pActualParameter != null)
                            pActualParameter.NumberParameter = 0;
                    }
                    else
                    {
                        if (corePump.PumpActivateIfModuleAddress > 0)
                        {
                            if (res < 0 && pActualParameter != null)
                           pActualParameter.NumberParameter = 0;
                        }
                        else
                        {
                            if (res == 0 && pActualParameter != null)
                            pActualParameter.NumberParameter = 0;
                        }
                    }
                    break;
                default:
                    break;
            }

            return res;
        }

        /// <summary>
        /// Liest einen Wert von der Pumpe.
        /// </summary>
        /// <param name="invalue">Eingangswert.</param>
        /// <param name="ValueResolution">Auflösung des Wertes.</param>
        /// <param name="Parametertext">Text der ausgelesenen Pumpe.</param>
        /// <param name="ErrorValue">Fehlerbeschreibung.</param>
        /// <param name="Parameter">Parameternummer.</param>
        /// <param name="ErrorValue2">Errorcode.</param>
        /// <param name="VarType">Erwarteter Typ der Variablen.</param>
        /// <returns>Ergebnis des Lesens wie der Wert.</returns>
        public double GetPumpValue(byte[] invalue, double ValueResolution,
            string Parametertext, ref string ErrorValue, int Parameter, ref int ErrorValue2,  int VarType)
        {
            // -255 is the common failure marker that every caller tests. Any interface other than
            // IR-Low and IR-Fast returns it unchanged.
            double retvalue = -255;
            // 36-byte buffer for the raw reply. On IR-Fast, its byte 2 is passed to the check as
            // the reason for a negative reply.
            byte[] outdata = new byte[36];
            uint resultLow = 0;
            uint resultFast = 0;
            int result = 0;
            double res = 0.0;
            // n is the read status from the interface. The check receives it as errorvalue, and
            // IR-Fast also uses it as the reply length that picks the payload width.
            int n = -1;

            switch (corePump.CommunicationInterface)
            {
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRLow:
                    n = irSlow.ReadValue(invalue, ref outdata, ref resultLow, corePump.IrLowRegelart);

                    // Only a result of 0 from DoCheckReceiveError means the reply is valid. Any
                    // other value is returned as it is, for example -2 or -11.
                    retvalue = DoCheckReceiveError(Parameter, resultLow, ref ErrorValue, 
                        n, Parametertext, 0, ref ErrorValue2);

                    if (retvalue == 0)
                    {
                        // IR-Low values are scaled and converted by DoConvertUnits, and IR-Fast
                        // values by GetRequestResult. Both use the same resolution argument.
                        retvalue = DoConvertUnits(Parameter, 
                            (float)ValueResolution, resultLow, VarType);
                    }

                    // For parameter 109 the raw word is handed back through ErrorValue2, because
                    // it holds maximum and minimum packed together.
                    if (Parameter == 109)
                    {
                        // This runs whether or not the read succeeded, so after a failure
                        // ErrorValue2 holds the raw reply instead of the error code.
                        ErrorValue2 = (int)resultLow;
                    }
                    break;
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast:
                    n = irFast.ReadValue(invalue, ref outdata, ref resultFast);
                    retvalue = DoCheckReceiveError(Parameter, resultFast, ref ErrorValue, 
                        n, Parametertext, outdata[2], ref ErrorValue2);

                    // Parameter 0xffffff skips decoding. The raw word ends up in ErrorValue2 only
                    // through the else branch, which runs for it when the check gave 0, and for
                    // any other code except -255.
                    if (retvalue == 0 && Parameter != 0xffffff)
                    {
                        // The payload starts at outdata[6], and n, the reply length, decides
                        // whether one, two or four bytes are decoded.
                        retvalue = GetRequestResult(outdata, n, VarType, ref result, ref res, ValueResolution, Parameter, 6);
                    }
                    else if (retvalue != -255)
                    {
                        // A non-fatal check code (-2 or -11) is reported through ErrorValue2, and
                        // the raw reply is returned as the value.
                        ErrorValue2 = (retvalue == 0) ? (int)resultFast : (int)retvalue;
                        retvalue = (double)resultFast;
                    }
                    break;
                default:
                    // Other interfaces return -255 without touching ErrorValue or ErrorValue2.
                    return retvalue;
            }
            return retvalue;
        }

        ///<summary>
        ///Liest ein Datenfeld von der Pumpe.
        /// </summary>
        /// <param name="message">Befehl.</param>
        /// <param name="ergebnisLow">Rohwert IR-Low.</param>
        /// <param name="Parametertext">Text der ausgelesenen Pumpe.</param>
        /// <param name="dataIRFast">data IR fast</param>
        /// <param name="resolution">Auflösung.</param>
        /// <returns>Ergebnis des Lesens wie der Wert.</returns>
        public float GetPumpDatenfeldValue(byte[] message, ref UInt32 ergebnisLow, 
            ref float a, ref float b, ref float c, ref float q, string Parametertext, 
            ref float dataIRFast, float resolution)
        {
            // Interfaces other than IR-Low and IR-Fast read nothing and return 0.
            int n = -255;
            byte[] outdata = new byte[36];
            float retvalue = 0.0f;
            string errorValue = "";
            int errorValue2 = 0;

            switch (corePump.CommunicationInterface)
            {
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRLow:

                    // On IR-Low, the coefficients a, b, c and q come back through the ref
                    // parameters, and the method returns 0 after a successful check.
                    n = irSlow.ReadDatenfeldValue(message, ref outdata, ref ergebnisLow, 
                        ref a, ref b, ref c, ref q);

                    // The parameter number for the check is taken from the frame itself, because
                    // this method has no separate parameter argument.
                    retvalue = this.DoCheckReceiveError(this.DoCreateParameter(message), 
                        ergebnisLow, ref errorValue, n, Parametertext, 0, ref errorValue2);
                    if (retvalue != 0)
                        return retvalue;
 
                    break;
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast:
                    // On IR-Fast, the interface scales the value with resolution and returns it
                    // through dataIRFast, which becomes the return value after a successful check.
                    n = (int)this.irFast.ReadValue2(message, ref outdata, 
                        ref dataIRFast, resolution);

                    // The float value is cast to uint for the check, which uses it as the reason
                    // code when the read failed.
                    retvalue = this.DoCheckReceiveError(this.DoCreateParameter(message),
                        (uint)dataIRFast, ref errorValue, n, Parametertext, outdata[2], 
                        ref errorValue2);

                    if(retvalue == 0)
                        retvalue = dataIRFast;
                    break;
            }


            return retvalue;
        }

        /// <summary>
        /// Liest ein Histogramm von der Pumpe.
        /// </summary>
        /// <param name="message">Befehl.</param>
        /// <param name="ergebnisLow">Rohwert IR-Low.</param>
        /// <param name="Parametertext">Text der ausgelesenen Pumpe.</param>
        /// <param name="dataIRFast">data IR fast</param>
        /// <param name="resolution">Auflösung.</param>
        /// <returns>Ergebnis des Lesens wie der Wert.</returns>
        public float GetPumpHistogramValue(byte[] message, ref UInt32 ergebnisLow, 
            ref int a, ref int b, ref int c, ref int d, ref int e, ref double q, 
            string Parametertext, ref float dataIRFast, float resolution)
        {
            // Only IR-Low is read. Every other interface returns 0 and leaves the ref values
            // unchanged.
            int n = -255;
            byte[] outdata = new byte[36];
            float retvalue = 0.0f;
            string errorValue = "";
            int errorValue2 = 0;


            switch (corePump.CommunicationInterface)
            {
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRLow:

                    // The five counters a to e and q come back through the ref parameters. The
                    // return value is the check result, which is 0 on success.
                    n = irSlow.ReadHistogramValue(message, ref outdata, ref ergebnisLow, 
                        ref a, ref b, ref c, ref d, ref e, ref q);

                    retvalue = this.DoCheckReceiveError(this.DoCreateParameter(message), 
                        ergebnisLow, ref errorValue, n, Parametertext, 0, ref errorValue2);
                    break;
            }


            return retvalue;
        }

        ///<summary>
        /// Echtes Auslesen des Pumpennamens von der Pumpe.
        ///</summary>
        ///<param name="Pumpenadresse">Kommunikationsadresse.</param>
        ///<param name="Ping">Die Fehlermeldung wird nicht angezeigt. 
        ///Die Information reicht.</param>
        ///<returns>Pumpenname als String</returns>
        public string GetPumpName(byte Pumpenadresse, bool Ping)
        {
            // An empty string is returned on failure and for any interface other than IR-Low and
            // IR-Fast.
            string value = string.Empty;
            int retint = 0;
            byte[] invalue = new byte[0x40];
            uint valueint = 0;
            uint valueBINT = 0;

            switch (corePump.CommunicationInterface)
            {
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRLow:
                    // The slow interface reads the name by pump address. No frame is built here.
                    retint = this.irSlow.ReadPumpenString(Pumpenadresse, ref invalue, 
                        ref valueint, ref value);
                    if (retint < 0)
                    {
                        value = string.Empty;

                        if (!Ping)
                        {
                            if(Globals.DebugUiMode)
                                MessageBox.Show(ErrorDecoding.GetCommunicationErrors(retint, (int)valueint) +
                                " bei dem Parameter: Pumpenname.", "Pump-Control");
                        }
                    }
                    break;
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast:
                    // The fast interface decodes its errors with GetReadError, while the slow one
                    // uses GetCommunicationErrors.
                    retint = this.irFast.ReadPumpenString(
                        Pumpenadresse, ref invalue, ref valueBINT, ref value);
                    if (retint < 0)
                    {
                        value = string.Empty;

                        if (!Ping)
                        {
                            if(Globals.DebugUiMode)
                                MessageBox.Show(ErrorDecoding.GetReadError(retint, (int)valueBINT) +
                                " bei dem Parameter: Pumpenname.", "Pump-Control");
                        }
                    }
                    break;
                default:
                    return value;
            }

            return value;
        }
        
        ///<summary>
        ///Echtes Auslesen des Strings von der Pumpe.
        /// </summary>
        /// <param name="message">Aufrufmethode.</param>
        /// <param name="Ping">Die Fehlermeldung wird nicht angezeigt. 
        ///Die Information reicht.</param>
        /// <returns>PumpenString als String</returns>
        public string GetPumpString(byte[] message, bool Ping)
        {
            string value = string.Empty;
            int retint = 0;
            byte[] invalue = new byte[0x40];
            uint valueint = 0;

            // The read always goes over the fast interface, whatever interface is set. message
            // must be a complete frame built by the caller.
            retint = this.irFast.ReadPumpenString(message, ref invalue, ref valueint, ref value);
            if (retint < 0)
            {
                value = string.Empty;

                if (!Ping)
                {
                    if(Globals.DebugUiMode)
                        MessageBox.Show(ErrorDecoding.GetReadError(retint, (int)valueint) +
                        " bei dem Parameter: Pumpenstring.", "Pump-Control");
                }
            }

            return value;
        }

        ///<summary>
        ///Echtes Auslesen der Autonachtbetrieb von der Pumpe;
        /// </summary>
        /// <returns>Status in der Pumpe.</returns>
        public int GetPumpAutoNightMode()
        {
            // Stays -1 for interfaces other than IR-Fast and IR-Low. Otherwise every path sets it
            // to ErrorValue2 from the last read, which stays 0 when all reads succeed.
            int ret = -1;
            string ErrorValue = "";
            int ErrorValue2 = 0;
            byte[] invalue = new byte[0];
            

            if (corePump.CommunicationInterface == ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast)
            {
                invalue = new byte[] { 0xe0, 0, 0x01, 0x22, 0x29, 0x00, 0xef };
                invalue[1] = (byte)corePump.InfraRedAddress;
                // A nonzero value of 0x2229 leads to a read of state word 0x2050. A value of 0
                // stores -1 in AutoNight and skips that read.
                double autoNres = this.GetPumpValue(invalue, 1, "AutoNacht", ref ErrorValue, 0x2229, ref ErrorValue2, 1);

                if (autoNres != -255)
                {
                    if (autoNres != 0)
                    {
                        invalue = new byte[] { 0xe0, 0, 0x01, 0x20, 0x50, 0x00, 0xef };
                        invalue[1] = (byte)corePump.InfraRedAddress;
                        double autoRes = this.GetPumpValue(invalue, 1, "AutoNacht Betrieb", ref ErrorValue, 0x2050, ref ErrorValue2, 1);
                        if (autoRes != -255)
                        {
                            int tmp = (int)autoRes;
                            //Status steht in Bit 6
                            tmp >>= 6;
                            // For example, a state word of 0x48 (binary 1001000) gives (0x48 >> 6)
                            // & 1 = 1.
                            corePump.AutoNight = tmp & 1;
                            ret = ErrorValue2;
                        }
                        else
                        {
                            ret = ErrorValue2;
                        }
                    }
                    else
                    {
                        corePump.AutoNight = -1;
                        ret = ErrorValue2;
                    }
                }
                else
                {
                    ret = ErrorValue2;
                }

            }
            else if (corePump.CommunicationInterface == ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRLow)
            {
                // IR-Low uses two bit reads with the read address byte: parameter 0x51 with
                // subindex 0x0a to see whether the mode is enabled, then 0x52 with subindex 0 for
                // its state.
                byte lowId = this.GetPumpAddressByte(true);

                invalue = new byte[] { 0xe1, 0, 0x51, 0x01, 0x0a, 0xef };
                {
                    invalue[1] = lowId;
                    // Passing 0x51 applies the 0x51 rules of the error check, where pump code 6
                    // gives -11. -11 is neither -255 nor 0, so the state read still follows.
                    int enabled = (int)this.GetPumpValue(invalue, 1, "Autonacht", ref ErrorValue, 0x51, ref ErrorValue2, 1);

                    invalue = new byte[] { 0xe1, 0, 0x52, 0x01, 0x00, 0xef };
                    {
                        invalue[1] = lowId;
                        if (enabled != -255)
                        {
                            if (enabled == 0)
                            {
                                corePump.AutoNight = -1;
                                ret = ErrorValue2;
                            }
                            else
                            {
                                // The second read also passes 0x51 to the check, so both reads use
                                // the same error rules.
                                int inNight = (int)this.GetPumpValue(invalue, 1, "Autonachtbetrieb", ref ErrorValue, 0x51, ref ErrorValue2, 1);
                                if (inNight != -255)
                                {
                                    // The raw state value is stored in AutoNight as it is, without
                                    // any bit extraction.
                                    corePump.AutoNight = inNight;
                                    ret = ErrorValue2;
                                }
                                else
                                {
                                    ret = ErrorValue2;
                                }
                            }
                        }
                        else
                        {
                            ret = ErrorValue2;
                        }
                    }
                }
            }

            return ret;
        }

        ///<summary>
        ///Echtes Auslesen des Sollwertes von der Pumpe.
        /// </summary>
        /// <returns>true, falls der Sollwert aus der Pumpe gelesen werden kann.</returns>
        public bool GetPumpSollwertValue()
        {
            string ErrorValue = "";
            int ErrorValue2 = 0;
            bool ret = false;
            byte[] invalue = new byte[0];

            if (corePump.CommunicationInterface == ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRLow)
            {
                #region IR-Low
                byte address = this.GetPumpAddressByte(true);

                // Parameter 0x10 at resolution 0.1 is read, unless the control mode is Steller.
                byte param = 0x10;
                //Regelart Universalsteller hat anderen Parameter
                float res = 0.1f;


                if (corePump.IrLowRegelart == Util.PumpEnums.Regelarten.Steller)
                {
                    param = 0x16;
                    res = 1f;
                }

                invalue = new byte[] { 0xe1, address, param, 0x00, 0xef };
                // VarType 4 makes DoConvertUnits treat the value as signed 16 bits. For 0x10 in
                // American mode it also converts to feet and sets the unit code of
                // pActualParameter to 3, if one is set.
                double setRes = this.GetPumpValue(invalue, res, "Sollwert", ref ErrorValue, param, ref ErrorValue2, 4);

                if (Globals.ProgramUnits == Globals.ConversionUnits.American && corePump.IrLowRegelart !=
                    Util.PumpEnums.Regelarten.Steller && setRes != -255)
                {
                    // This turns the feet from DoConvertUnits back into metres, so SetValue is
                    // always stored in metres.
                    setRes = ServiceTool.Util.UnitConversion.Feet2Meter(setRes);
                }

                if (setRes != -255)
                {
                    corePump.SetValue = (float)setRes;
                    ret = true;
                }
                else
                {
                    return false;
                }

                // A combined min/max of 0 is read up to five more times, 100 ms apart, before it
                // is accepted.
                int maxmin = this.GetPumpMinMaxValue();
                // GetPumpMinMaxValue already stores both limits on corePump through
                // DoConvertUnits. The lines below set them again from the same packed word.
                if (maxmin == 0)
                {
                    for (int i = 0; i < 5; i++)
                    {
                        maxmin = this.GetPumpMinMaxValue();
                        if (maxmin != 0)
                        {
                            break;
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(100);
                        }
                    }
                }
                
                // A 0 that remains after all retries is accepted, and it gives both limits 0
                // before the minimum fallback below.
                if (maxmin != -255)
                {
                    float resolution = 0.1f;
                    if (corePump.IrLowRegelart == Util.PumpEnums.Regelarten.Steller)
                    {
                        resolution = 1.0f;
                    }
                    // Upper 16 bits hold the maximum and lower 16 bits the minimum. For example,
                    // 0x00C8000A gives 20.0 and 1.0 at 0.1.
                    corePump.MaximumValue = (maxmin >> 16) * resolution;
                    corePump.MinimumValue = (maxmin & 65535) * resolution;

                    // A minimum of 0 falls back to 2000 in Steller mode and to 2 otherwise.
                    if (corePump.IrLowRegelart == Util.PumpEnums.Regelarten.Steller)
                    {
                        if (corePump.MinimumValue == 0f)
                        {
                            corePump.MinimumValue = 2000f;
                        }
                    }
                    else
                    {

                        if (corePump.MinimumValue == 0f)
                        {
                            corePump.MinimumValue = 2f;
                        }
                    }

                    ret = true;
                }
                else
                {
                    return false;
                }
                #endregion
            }    
            else if(corePump.CommunicationInterface == 
                ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast)
            {
                #region IRFast
                // The IR-Fast limit registers depend on corePump.CANRegelart, which
                // GetServiceToolMode sets. A stale control mode reads the registers of the wrong
                // mode.
                float maximum = this.GetPumpMaximumValue(corePump.InfraRedAddress);
                float minimum = this.GetPumpMinimumValue(corePump.InfraRedAddress);

                // A zero limit is read up to four more times, 100 ms apart. PID and
                // constant-pressure modes skip the retries, because a zero minimum is normal
                // there.
                if (maximum == 0f || minimum == 0f)
                {
                    if (corePump.CANRegelart != Util.PumpEnums.CANRegelarten.PID && corePump.CANRegelart != Util.PumpEnums.CANRegelarten.DruckKonstant)
                    {
                        for (int j = 0; j < 4; j++)
                        {
                            maximum = this.GetPumpMaximumValue(corePump.InfraRedAddress);
                            minimum = this.GetPumpMinimumValue(corePump.InfraRedAddress);

                            if (maximum != 0f && minimum != 0f)
                            {
                                break;
                            }
                            else
                            {
                                System.Threading.Thread.Sleep(100);
                            }
                        }
                    }
                }

                // A zero or failed maximum fails the whole read and leaves SetValue and both
                // limits unchanged.
                if (maximum == -255f || maximum == 0f)
                {
                    return false;
                }

                // In PID and constant-pressure modes, a zero or failed minimum is accepted.
                if (minimum == -255f || minimum == 0f)
                {
                    if (corePump.CANRegelart != Util.PumpEnums.CANRegelarten.PID && corePump.CANRegelart != Util.PumpEnums.CANRegelarten.DruckKonstant)
                    {
                        return false;
                    }

                }

                corePump.MaximumValue = maximum;
                corePump.MinimumValue = minimum;

                invalue = new byte[] { 0xe0, 0, 0x01, 0x20, 0x48, 0x00, 0xef };
                invalue[1] = (byte)corePump.InfraRedAddress;
                // 0x2048 is read at resolution 0.01 as a signed 16-bit value, which gives the
                // setpoint as a percentage that the branches below scale by the maximum.
                double setRes = this.GetPumpValue(invalue, 0.01, "Sollwert", 
                    ref ErrorValue, 0x2048, ref ErrorValue2, 4);

                if (setRes != -255)
                {
                    if (corePump.CANRegelart != Util.PumpEnums.CANRegelarten.PID)
                    {
                        if (corePump.CANRegelart == Util.PumpEnums.CANRegelarten.Steller)
                        {
                            // The setpoint percentage becomes a speed rounded to whole tens. For
                            // example, 52.3 % of 3000 is 1569, which becomes 1570, and 1564 would
                            // become 1560.
                            float num19 = (float)System.Math.Round((double)((float)Math.Round(setRes, 1) / 100f * maximum), 0);
                            // The remainder of the speed divided by 10 decides whether it rounds
                            // up or down to the next ten.
                            int num20 = (int)num19 % 10;

                            if (num20 >= 5)
                            {
                                num19 += (10 - num20);
                            }
                            else if (num20 < 5)
                            {
                                num19 -= num20;
                            }

                            // The rounded speed is stored first and is replaced only in the MVIE
                            // case below.
                            this.corePump.SetValue = num19;

                            // MVIE with the analog input active shows the setpoint as a percentage
                            // of maximum instead of a speed.
                            if (corePump.PumpenFamilie == ServiceTool.Util.PumpEnums.PumpenFamilie.MVIE && corePump.AnalogEingangAn > 0)
                            {
                                string stellwert = "";
                                float stelldrehzahl = 0;

                                this.GetMvieSetValuePercent(ref ErrorValue, maximum, ref ErrorValue2, ref stellwert, num19, ref stelldrehzahl);

                                this.corePump.SetValue = stelldrehzahl;
                            }
                        }
                        else
                        {
                            // For example, 25 % with a maximum of 8 gives 2.
                            this.corePump.SetValue = (float)(setRes / 100 * maximum);
                        }
                    }
                    else
                    {
                        // In PID mode the setpoint is used directly, rounded to one decimal.
                        this.corePump.SetValue = (float)System.Math.Round(setRes, 1);
                    }

                    ret = true;
                }
                else
                {
                    ret = false;
                }
                #endregion
            }

            return ret;
        }

        ///<summary>
        ///Echtes Auslesen des maximalen Wertes von der Pumpe.
        /// </summary>
        /// <param name="irPumpAdress">Adresse der auszulesenden Pumpe</param>
        /// <returns>Maximaler Wert als float.</returns>
        public float GetPumpMaximumValue(int irPumpAdress)
        {
            // Each control mode has its own maximum register. The frame stays empty for a mode
            // that is not listed.
            byte[] invalue = new byte[0];
            string ErrorValue = "";
            int ErrorValue2 = 0;

            switch (corePump.CANRegelart)
            {
                case Util.PumpEnums.CANRegelarten.Steller:
                    invalue = new byte[] { 0xe0, 0, 0x01, 0x21, 0xa1, 0x00, 0xef };
                    invalue[1] = (byte)irPumpAdress;
                    break;
                case Util.PumpEnums.CANRegelarten.DpKonstant: 
                case Util.PumpEnums.CANRegelarten.DpTemperatur:
                    invalue = new byte[] { 0xe0, 0, 0x01, 0x21, 0xad, 0x00, 0xef };
                    invalue[1] = (byte)irPumpAdress;
                    break;
                case Util.PumpEnums.CANRegelarten.DpVariabel:
                    invalue = new byte[] { 0xe0, 0, 0x01, 0x21, 0xa5, 0x00, 0xef };
                    invalue[1] = (byte)irPumpAdress;
                    break;
                case Util.PumpEnums.CANRegelarten.DruckKonstant:
                    invalue = new byte[] { 0xe0, 0, 0x01, 0x22, 0x38, 0x00, 0xef };
                    invalue[1] = (byte)irPumpAdress;
                    break;
            }

            double ret = 0.0;
            // PID has no maximum register, so 100 is used.
            if (corePump.CANRegelart != Util.PumpEnums.CANRegelarten.PID)
            {
                // The limit is read at resolution 1 with VarType 3. The scaling for each mode
                // follows below.
                ret = this.GetPumpValue(invalue, 1d, "Maximim", ref ErrorValue, 0x21a1, ref ErrorValue2, 3);
            }
            else
            {
                ret = 100;
            }

            if (ret != -255)
            {
                int res = 10;

                if (corePump.CANRegelart == Util.PumpEnums.CANRegelarten.Steller)
                {
                    // Steller returns the raw speed value unscaled.
                    return (float)ret;
                }
                else if (corePump.CANRegelart == Util.PumpEnums.CANRegelarten.DruckKonstant)
                {
                    // The constant-pressure maximum is divided by 1000. For example, 6000 gives 6.
                    return (float)ret / 1000f;
                }
                else if (corePump.CANRegelart != Util.PumpEnums.CANRegelarten.PID)
                {
                    // Differential-pressure limits are read in tenths of a pascal. For example,
                    // 60000 becomes 6000 Pa before the conversion to metres.
                    return ServiceTool.Util.UnitConversion.Kilopascal2Meter((float)ret / (float)res);
                }
                else
                {
                    return 100;
                }
            }

            // -255 marks a failed read, as in GetPumpValue.
            return -255f;
        }


        ///<summary>
        ///Echtes Auslesen des minimalen Wertes von der Pumpe.
        /// </summary>
        /// <param name="irPumpAdress">Adresse der auszulesenden Pumpe</param>
        /// <returns>Minimaler Wert als float.</returns>
        public float GetPumpMinimumValue(int irPumpAdress)
        {
            // The minimum registers are one below the matching maximum registers: 0x21a0, 0x21ac
            // and 0x21a4.
            byte[] invalue = new byte[0];
            string ErrorValue = "";
            int ErrorValue2 = 0;

            switch (corePump.CANRegelart)
            {
                case Util.PumpEnums.CANRegelarten.Steller:
                    invalue = new byte[] { 0xe0, 0, 0x01, 0x21, 0xa0, 0x00, 0xef };
                    invalue[1] = (byte)irPumpAdress;
                    break;
                case Util.PumpEnums.CANRegelarten.DpKonstant:
                case Util.PumpEnums.CANRegelarten.DpTemperatur:
                    invalue = new byte[] { 0xe0, 0, 0x01, 0x21, 0xac, 0x00, 0xef };
                    invalue[1] = (byte)irPumpAdress;
                    break;
                case Util.PumpEnums.CANRegelarten.DpVariabel:
                    invalue = new byte[] { 0xe0, 0, 0x01, 0x21, 0xa4, 0x00, 0xef };
                    invalue[1] = (byte)irPumpAdress;
                    break;
            }

            double ret = 0;

            // PID and constant-pressure modes have no minimum register, so the minimum is 0.
            if (corePump.CANRegelart != Util.PumpEnums.CANRegelarten.PID && corePump.CANRegelart != Util.PumpEnums.CANRegelarten.DruckKonstant)
            {
                ret = this.GetPumpValue(invalue, 1, "Minimum", ref ErrorValue, 0x21a0, ref ErrorValue2, 3);
            }
            else
            {
                ret = 0;
            }

            if (ret != -255)
            {
                int res = 10;

                if (corePump.CANRegelart == Util.PumpEnums.CANRegelarten.Steller)
                {
                    return (float)ret;
                }
                else if (corePump.CANRegelart != Util.PumpEnums.CANRegelarten.PID && corePump.CANRegelart != Util.PumpEnums.CANRegelarten.DruckKonstant)
                {
                    // For example, a raw 20000 becomes 2000 Pa before the conversion to metres.
                    return ServiceTool.Util.UnitConversion.Kilopascal2Meter((float)ret / (float)res);
                }
                else
                {
                    return 0;
                }
            }

            // -255 marks a failed read, as in GetPumpValue.
            return -255f;
        }

        ///<summary>
        /// Liest Minimal- und Maximalwert als gemeinsamen Rohwert (IR-Low).
        ///</summary>
        public int GetPumpMinMaxValue()
        {
            string ErrorValue = "";
            int ErrorValue2 = 0;
            // IR-Low parameter 0x6d, read with the read address byte.
            byte[] invalue = new byte[] { 0xe1, 0, 0x6d, 0x00, 0xef };
            invalue[1] = this.GetPumpAddressByte(true);
            // VarType 9 has no special handling in DoConvertUnits, so the value is the raw word
            // times 1. Because that value passes through float, a large packed word can come back
            // rounded, while ErrorValue2 keeps the exact bits.
            double ret = this.GetPumpValue(invalue, 1, "Datenfeld", 
                ref ErrorValue, 0x6d, ref ErrorValue2, 9);

            // GetPumpValue puts the raw packed word in ErrorValue2. If it differs from the
            // returned value, the raw word is returned instead.
            if (ret != -255 && ret != ErrorValue2)
            {
                return ErrorValue2;
            }

            // On failure this returns -255, which the caller's retry loop does not retry. It
            // retries only an exact 0.
            return (int)ret;
        }

        /// <summary>
        /// Reads parameter 0x2182, subindex 1, with the broadcast address and returns the raw word.
        /// On IR-Fast, a failed read leaves ErrorValue2 at 0 after a transport error, or returns
        /// the pump's reason code after a negative reply.
        /// </summary>
        public int GetPumpFerigungsValue()
        {
            string ErrorValue = "";
            int ErrorValue2 = 0;
            // The broadcast address 0xff and the pseudo-parameter make GetPumpValue return the raw
            // word through ErrorValue2.
            byte[] invalue = new byte[] { 0xe0, 0xff, 0x13, 0x21, 0x82, 0x01, 0xef };
            this.GetPumpValue(invalue, 1, "Datenfeld", ref ErrorValue, 0xffffff, ref ErrorValue2, 5);
            return ErrorValue2;
        }
        ///<summary>
        /// Gibt das Adressbyte für IR-Low zurück.
        ///</summary>
        /// <param name="ReadOnly">Pumpe nur lesen.</param>
        /// <returns>Adressbyte.</returns>
        private byte GetPumpAddressByte(bool ReadOnly)
        {
            // The IR-Low address byte carries the access mode in the upper nibble (4 for read, 0
            // for write) and the pump address in the lower nibble. For example, address 3 read
            // gives 0x43.
            byte result = 0x4;

            if (!ReadOnly)
            {
                result = 0x0;
            }

            result <<= 4;
            // The pump address goes into the low nibble, below the access mode.
            result += (byte)corePump.InfraRedAddress;
            return result;
        }
        ///<summary>
        ///Echtes Auslesen der Pumpe Ein/Aus von der Pumpe.
        /// </summary>
        /// <returns></returns>
        public bool GetPumpOnValue()
        {
            bool ret = false;
            string ErrorValue = "";
            int ErrorValue2 = 0;

            // Interfaces other than IR-Fast and IR-Low return false without a read.
            switch (corePump.CommunicationInterface)
            {
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast:

                    byte[] invalue = new byte[] { 0xe0, 0, 1, 0x20, 0x42, 0, 0xef };
                    invalue[1] = (byte)corePump.InfraRedAddress;
                    //GetPumpValue returns a double, but in this instance the value should never be higher than 255. Cast to int.
                    int intres = (int)this.GetPumpValue(invalue, 0, "Pumpe Ein/Aus", ref ErrorValue, 0x2042, ref ErrorValue2, 1);

                    // With resolution 0, GetRequestResult keeps the raw value, so the bit test
                    // below works on the unscaled state word.
                    if (intres != -255)
                    {
                        // Only bit 0 carries the on/off state.
                        int tmpres = intres & 0x01;
                        // corePump.PumpeAn is updated only after a successful read. A failure
                        // leaves the previous state.
                        corePump.PumpeAn = Convert.ToBoolean(tmpres);
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                    break;
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRLow:
                    invalue = new byte[] { 0xe1, 0, 0x51, 0x01, 0x00, 0xef };
                    invalue[1] = this.GetPumpAddressByte(true);
                    // IR-Low reads bit parameter 0x51 with subindex 0 and treats any nonzero value
                    // as on.
                    int intres2 = (int)this.GetPumpValue(invalue, 1, "Pumpe ein/aus", ref ErrorValue, 0x51, ref ErrorValue2, 1);

                    if (intres2 != -255)
                    {
                        corePump.PumpeAn = Convert.ToBoolean(intres2);
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Motorgröße abfragen (MG33, MG43, etc)
        /// </summary>
        /// <returns>true, wenn der Wert geholt wurde</returns>
        public bool GetPumpMotorgroeßeValue()
        {
            bool ret = false;
            string ErrorValue = "";
            int ErrorValue2 = 0;                       

            // Only the Stratos and TOPE families are read. Any other family returns false and
            // leaves the motor size unchanged.
            if (corePump.PumpenFamilie == ServiceTool.Util.PumpEnums.PumpenFamilie.Stratos)
            {
                byte[] invalue = new byte[] { 0xe1, 0, 0xe3, 0x01, 0x53, 0xef };
                invalue[1] = this.GetPumpAddressByte(true);
                // 0xe3 gets the soft -2 handling in the error check. -2 is not -255, so it passes
                // the check below and falls to the default size Mg23.
                int intres = (int)this.GetPumpValue(invalue, 1, "Motorgroeße", ref ErrorValue, 0xe3, ref ErrorValue2, 1);

                if (intres != -255)
                {
                    switch (intres)
                    {
                        // The raw motor code maps to a size, and unknown codes fall back to Mg23.
                        case 0x21:
                            corePump.PumpMotorgroeße = ServiceTool.Util.
                                PumpEnums.Motorgroeße.Mg33;
                            break;
                        case 0x2b:
                            corePump.PumpMotorgroeße = ServiceTool.Util.
                                PumpEnums.Motorgroeße.Mg43;
                            break;
                        case 0x35:
                            corePump.PumpMotorgroeße = ServiceTool.Util.
                                PumpEnums.Motorgroeße.Mg53;
                            break;
                        case 0x3f:
                            corePump.PumpMotorgroeße = ServiceTool.Util.
                                PumpEnums.Motorgroeße.Mg63;
                            break;
                        case 0x17:
                        default:
                            corePump.PumpMotorgroeße = ServiceTool.Util.
                                PumpEnums.Motorgroeße.Mg23;
                            break;
                    }

                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            else if (corePump.PumpenFamilie == ServiceTool.Util.PumpEnums.PumpenFamilie.TOPE)
            {
                byte[] invalue = new byte[] { 0xe1, 0, 0xe2, 0x01, 0x0b, 0xef };
                invalue[1] = this.GetPumpAddressByte(true);
                // TOPE reads parameter 0xe2 with subindex 0x0b and compares the value with 100.
                int intres = (int)this.GetPumpValue(invalue, 1, "Motorgroeße", 
                    ref ErrorValue, 0xe2, ref ErrorValue2, 1);

                if (intres != -255)
                {
                    //0x63 = 99, 0x64 = 100
                    if (intres < 100)
                    {
                        corePump.PumpMotorgroeße = ServiceTool.Util.
                                PumpEnums.Motorgroeße.Mg23;
                    }
                    else
                    {
                        corePump.PumpMotorgroeße = ServiceTool.Util.
                                PumpEnums.Motorgroeße.Mg33;
                    }

                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }

            return ret ;
        }
        /// <summary>
        /// Echtes Auslesen des Pumpen-Member-Status von der Pumpe via IR Fast.
        /// </summary>
        /// <returns>Wert der Pumpe, -1 bei Fehler.</returns>
        public int GetPumpMemberValue()
        {
            // Returns -1 on a failed read and for IR-Low, which reads nothing.
            int ret = -1;
            string ErrorValue = "";
            int ErrorValue2 = 0;

            switch (corePump.CommunicationInterface)
            {
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast:
                    byte[] invalue = new byte[] { 0xe0, 0, 0x01, 0x23, 0x23, 0x00, 0xef };
                    invalue[1] = (byte)corePump.InfraRedAddress;
                    int res = (int)this.GetPumpValue(invalue, 1, "Pump Member On/Off", ref ErrorValue, 0x2323, ref ErrorValue2, 1);
                    if (res != -255)
                    {
                        ret = res;
                        break;
                    }
                    ret = -1;
                    break;
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRLow:
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Echtes Auslesen des Betriebsmodus von der Pumpe.
        /// </summary>
        /// <returns></returns>
        public bool GetPumpDPOperationValue()
        {
            bool ret = false;
            string ErrorValue = "";
            int ErrorValue2 = 0;

            switch (corePump.CommunicationInterface)
            {
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast:
                    byte[] invalue = new byte[] { 0xe0, 0, 0x01, 0x23, 0x15, 0x00, 0xef };
                    invalue[1] = (byte)corePump.InfraRedAddress;
                    int res = (int)this.GetPumpValue(invalue, 1, "Doppelpumpe operation", ref ErrorValue, 0x2315, ref ErrorValue2, 1);
                    if (res != -255)
                    {
                        // The raw value is cast to the double-pump operation enum as it is.
                        corePump.DoublePumpOperation = (ServiceTool.Util.PumpEnums.DoublePumpBetrieb)res;
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                    break;
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRLow:
                    invalue = new byte[] { 0xe1, 0, 0x53, 0x01, 0x00, 0xef };
                    invalue[1] = this.GetPumpAddressByte(true);
                    // IR-Low reads parameter 0x53 with subindex 0.
                    int res1 = (int)this.GetPumpValue(invalue, 1, "Doppelpumpe operation", ref ErrorValue, 0x53, ref ErrorValue2, 1);
                    if (res1 != -255)
                    {
                        corePump.DoublePumpOperation = (ServiceTool.Util.PumpEnums.DoublePumpBetrieb)res1;
                        ret = true;
                    }
                    else if (ErrorValue2 != 3)
                    {
                        ret = false;
                    }
                    else
                    {
                        // Code 3 counts as success. DoublePumpOperation keeps its previous value.
                        ret = true;
                    }
                    break;
            }
            return ret;
        }

        ///<summary>
        ///Echtes Auslesen des Pumpentyps von der Pumpe.
        /// </summary>
        /// <param name="address">Adresse.</param>
        /// <returns></returns>
        public bool GetPumpBetriebValue(byte address)
        {
            bool ret = false;
            string ErrorValue = "";
            int ErrorValue2 = 0;

            switch (corePump.CommunicationInterface)
            {
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast:
                    byte[] invalue = new byte[] { 0xe0, 0, 0x01, 0x20, 0x6e, 0x00, 0xef };
                    invalue[1] = (byte)address;
                    // IR-Fast stores the type as CANPumptype, which later decides the slave reads
                    // in pump tests, error codes and error counters.
                    double res = this.GetPumpValue(invalue, 1, "Pumpentyp", ref ErrorValue, 0x206e, ref ErrorValue2, 3);
                    if (res != -255)
                    {
                        corePump.CANPumptype = (ServiceTool.Util.PumpEnums.CANPumptype)((int)res);
                        ret = true;
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRLow:
                    byte pa;
                    // Addresses below 64 get the read access bit added. For example, 3 becomes 67
                    // (0x43).
                    if (address < 64)
                    {
                        pa = (byte)(64 + address);
                    }
                    else
                    {
                        pa = address;
                    }

                    invalue = new byte[] { 0xe1, 0, 0x60, 0x00, 0xef };
                    invalue[1] = pa;
                    double res1 = this.GetPumpValue(invalue, 1, "Pumpentyp", ref ErrorValue, 0x60, ref ErrorValue2, 1);
                    if (res1 != -255)
                    {
                        // IR-Low stores the type as Pumpentype instead, which the IR-Low test and
                        // error-counter paths check.
                        corePump.Pumpentype = (ServiceTool.Util.PumpEnums.Pumptype)((int)res1);
                        ret = true;
                    }
                    else if (ErrorValue2 != 3)
                    {
                        ret = false;
                    }
                    else
                    {
                        // Code 3 counts as success and keeps the previous type.
                        ret = true;
                    }
                    break;
            }
            return ret;
        }

        ///<summary>
        /// Echtes Auslesen der Regelart von der Pumpe.
        ///</summary>
        public bool GetServiceToolMode()
        {
            bool ret = false;
            string ErrorValue = "";
            int ErrorValue2 = 0;

            switch (corePump.CommunicationInterface)
            {
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast:
                    byte[] invalue = new byte[] { 0xe0, 0, 0x01, 0x20, 0x41, 0x00, 0xef };
                    invalue[1] = (byte)corePump.InfraRedAddress;
                    double res = this.GetPumpValue(invalue, 1, "Regelart", ref ErrorValue, 0x2041, ref ErrorValue2, 1);
                    if (res != -255)
                    {
                        // The IR-Fast control mode decides the limit registers in
                        // GetPumpMaximumValue and GetPumpMinimumValue, and the setpoint display in
                        // OnCmdSollwert.
                        corePump.CANRegelart = (ServiceTool.Util.PumpEnums.CANRegelarten)((int)res);
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                    break;
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRLow:
                    invalue = new byte[] { 0xe1, 0, 0x50, 0x00, 0xef };
                    invalue[1] = this.GetPumpAddressByte(true);
                    double res1 = this.GetPumpValue(invalue, 1, "Regelart", ref ErrorValue, 0x50, ref ErrorValue2, 1);
                    if (res1 != -255)
                    {
                        // IR-Low stores its mode in IrLowRegelart, which is also passed to every
                        // slow-interface ReadValue call.
                        corePump.IrLowRegelart = (Util.PumpEnums.Regelarten)((int)res1);
                        ret = true;
                    }
                    else
                    {
                        // Code 2 means the control mode is not supported, so a hint is shown.
                        if (ErrorValue2 == 2)
                        {
                            Globals.ShowHint("PID Control is not supported by this medium.", Localization.GetAppLocalString("0"), "Control Mode");

                        }
                        ret = false;
                    }
                    break;
            }
            return ret;
        }

        ///<summary>
        /// Echtes Auslesen der aktuellen Leistungsaufnahme von der Pumpe.
        ///</summary>
        ///<returns>Leistungsaufnahme als float.</returns>
        public float GetPumpPowerValue()
        {
            float ret = 0.0f;
            string ErrorValue = "";
            int ErrorValue2 = 0;

            byte[] invalue = new byte[] { 0xe1, 0, 0x37, 0x01, 0x00, 0xef };
            invalue[1] = this.GetPumpAddressByte(true);

            // Resolution 10 multiplies the raw byte by ten, so a raw 12 gives 120.
            double p1_1 = this.GetPumpValue(invalue, 10, "P1 (Master)", ref ErrorValue, 0x37, ref ErrorValue2, 1);

            byte[] invalue2 = new byte[] { 0xe1, 0, 0x38, 0x01, 0x00, 0xef };
            invalue2[1] = this.GetPumpAddressByte(true);

            double p1_2 = this.GetPumpValue(invalue2, 10, "P1 (Slave)", ref ErrorValue, 0x38, ref ErrorValue2, 1);

            // Master and slave values are added together. If either read fails, the result is 0.
            if (p1_1 != -255 && p1_2 != -255)
            {
                // For example, 120 from the master and 80 from the slave give 200.
                ret = (float)(p1_1 + p1_2);
            }
            else
            {
                ret = 0.0f;
            }

            return ret;
        }

        ///<summary>
        /// Echtes Auslesen der aktuellen Stromstärke von der Pumpe.
        ///</summary>
        ///<returns>float der Stromstärke.</returns>
        public float GetPumpCurrentValue()
        {
            float ret = 0.0f;
            string ErrorValue = "";
            int ErrorValue2 = 0;

            byte[] invalue = new byte[] { 0xe1, 0, 0x39, 0x01, 0x00, 0xef };
            invalue[1] = this.GetPumpAddressByte(true);

            // Resolution 0.1 with VarType 4 gives a signed value in tenths. For example, a raw
            // 0xFFF6 gives -1.0.
            double i1_1 = this.GetPumpValue(invalue, 0.1, "I (Master)", 
                ref ErrorValue, 0x39, ref ErrorValue2, 4);

            byte[] invalue2 = new byte[] { 0xe1, 0, 0x3a, 0x01, 0x00, 0xef };
            invalue2[1] = this.GetPumpAddressByte(true);

            double i1_2 = this.GetPumpValue(invalue2, 0.1, "I (Slave)", ref ErrorValue, 0x3a, ref ErrorValue2, 4);

            // A failed master or slave read gives 0 for the sum.
            if (i1_1 != -255 && i1_2 != -255)
            {
                ret = (float)(i1_1 + i1_2);
            }
            else
            {
                ret = 0.0f;
            }	

            return ret;
        }

        ///<summary>
        ///Echtes Auslesen des Leistungsverbrauchs von der Pumpe.
        /// </summary>
        /// <returns>Leistungsverbrauch als float.</returns>
        public float GetPumpConsumptionValue()
        {
            float ret = 0.0f;
            string ErrorValue = "";
            int ErrorValue2 = 0;

            byte[] invalue = new byte[] { 0xe1, 0, 0x30, 0x01, 0x00, 0xef };
            invalue[1] = this.GetPumpAddressByte(true);

            // VarType 10 and resolution 1 return the raw values unscaled.
            double w1_1 = this.GetPumpValue(invalue, 1, "W (Master)", 
                ref ErrorValue, 0x51, ref ErrorValue2, 10);

            byte[] invalue2 = new byte[] { 0xe1, 0, 0x31, 0x01, 0x00, 0xef };
            invalue2[1] = this.GetPumpAddressByte(true);

            double w1_2 = this.GetPumpValue(invalue2, 1, "W (Slave)", ref ErrorValue, 0x51, ref ErrorValue2, 10);

            if (w1_1 != -255 && w1_2 != -255)
            {
                ret = (float)(w1_1 + w1_2);
            }
            else
            {
                ret = 0.0f;
            }

            return ret;
        }

        ///<summary>
        ///Echtes Auslesen der Mediumtemperatur von der Pumpe.
        /// </summary>
        /// <returns>Mediumtemperatur als float.</returns>
        public float GetPumpMediumTemperatureValue()
        {
            float retVal1 = 0.0f;
            string ErrorValue = "";
            int ErrorValue2 = 0;
            float temp1 = 0.0f;

            byte[] invalue = new byte[] { 0xe1, 0, 0x37, 0x01, 0x00, 0xef };
            invalue[1] = this.GetPumpAddressByte(true);

            // The master power decides which temperature is read. The same resolution 10 is used
            // as in GetPumpPowerValue.
            double p1_1 = this.GetPumpValue(invalue, 10, "P1 (Master)", ref ErrorValue, 0x51, ref ErrorValue2, 4);

            // The master temperature is used while the master draws power, otherwise the slave
            // temperature. Non-positive temperatures are shown as 0.
            if (p1_1 != -255 && p1_1 > 0)
            {
                byte[] invalue2 = new byte[] { 0xe1, 0, 0x3e, 0x01, 0x00, 0xef };
                invalue2[1] = this.GetPumpAddressByte(true);

                // The cast to int drops any fraction. The positive check below turns every
                // negative result into 0.
                temp1 = (int)this.GetPumpValue(invalue2, 1, "Tmed (Master)", ref ErrorValue, 0x51, ref ErrorValue2, 4);
            }
            else
            {
                byte[] invalue3 = new byte[] { 0xe1, 0, 0x38, 0x01, 0x00, 0xef };
                invalue3[1] = this.GetPumpAddressByte(true);

                double p1_2 = this.GetPumpValue(invalue3, 10, "P1 (Slave)", ref ErrorValue, 0x51, ref ErrorValue2, 4);

                if (p1_2 != -255 && p1_2 > 0)
                {
                    byte[] invalue4 = new byte[] { 0xe1, 0, 0x3f, 0x01, 0x00, 0xef };
                    invalue4[1] = this.GetPumpAddressByte(true);
                    temp1 = (int)this.GetPumpValue(invalue4, 1, "Tmed (Slave)", ref ErrorValue, 0x51, ref ErrorValue2, 4);
                }
            }

            if (temp1 != -255 && temp1 > 0)
            {
                retVal1 = temp1;
            }
            else
            {
                retVal1 = 0.0f;
            }

            return retVal1;
        }

        ///<summary>
        ///Echtes Auslesen des Analogen Eingangs 0-10V von der Pumpe.
        /// </summary>
        ///<param name="_errorvalue">Wert des Fehlers.</param>
        /// <returns>Wert von der Schnittstelle.</returns>
        public bool GetPumpAnalogValue(ref int _errorvalue)
        {
            string ErrorValue = "";
            bool ret = false;
            int res;

            switch (corePump.CommunicationInterface)
            {
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast:
                    byte[] invalue = new byte[] { 0xe0, 0, 0x01, 0x22, 0x35, 0x00, 0xef };
                    invalue[1] = (byte)corePump.InfraRedAddress;
                    // 0x2235 is also the register that ReadDryRunnerExtSetvalueSensor reads as the
                    // setpoint signal type. IR-Fast stores its raw value, so values above 1 are
                    // possible.
                    res = (int)this.GetPumpValue(invalue, 1, "0-10V", ref ErrorValue, 0x2235, ref _errorvalue, 10);
                    if (res != -255)
                    {
                        corePump.AnalogEingangAn = res;
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                    break;
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRLow:
                    invalue = new byte[] { 0xe1, 0, 0x51, 0x01, 0x09, 0xef };
                    invalue[1] = this.GetPumpAddressByte(true);
                    res = (int)this.GetPumpValue(invalue, 1, "0-10V", ref ErrorValue, 0x51, ref _errorvalue, 1);
                    if (res != -255)
                    {
                        if (res != 0)
                        {
                            // IR-Low reduces its bit read to 0 or 1.
                            corePump.AnalogEingangAn = 1;
                        }
                        else
                        {
                            corePump.AnalogEingangAn = 0;
                        }

                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                    break;
            }
            return ret;
        }
        ///<summary>
        ///Echtes Auslesen des PLR/LON Status von der Pumpe.
        /// </summary>
        ///<param name="_errorvalue">Wert des Fehlers.</param>
        /// <returns>Wert von der Schnittstelle.</returns>
        public bool GetPumpBMSControlValue(ref int _errorvalue)
        {
            string ErrorValue = "";
            bool ret = false;
            int res;

            switch (corePump.CommunicationInterface)
            {
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast:
                    byte[] invalue = new byte[] { 0xe0, 0, 0x01, 0x20, 0x56, 0x00, 0xef };
                    invalue[1] = (byte)corePump.InfraRedAddress;
                    res = (int)this.GetPumpValue(invalue, 1, "PLR", ref ErrorValue, 0x2056, ref _errorvalue, 1);
                    if (res != -255)
                    {
                        // Only bit 0 of 0x2056 is kept. IR-Low and other interfaces return false
                        // without a read.
                        corePump.LON_PLR_Controlled = res & 1;
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Echtes Auslesen des Schlüsselstatus von der Pumpe.
        /// </summary>
        /// <returns></returns>
        public bool GetPumpKeyValue()
        {
            string ErrorValue = "";
            bool ret = false;
            int ErrorValue2 = 0;

            switch (corePump.CommunicationInterface)
            {
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast:
                    byte[] invalue = new byte[] { 0xe0, 0, 0x01, 0x22, 0x5b, 0x00, 0xef };
                    invalue[1] = (byte)corePump.InfraRedAddress;
                    int res = (int)this.GetPumpValue(invalue, 1, "Schlüssel Ein/Aus", ref ErrorValue, 0x225b, ref ErrorValue2, 1);
                    if (res != -255)
                    {
                        corePump.KeyAn = Convert.ToBoolean(res);
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                    break;
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRLow:
                    // IR-Low reads bit parameter 0x51 with subindex 6. Any nonzero value means on.
                    invalue = new byte[] { 0xe1, 0, 0x51, 0x01, 0x06, 0xef };
                    invalue[1] = this.GetPumpAddressByte(true);
                    res = (int)this.GetPumpValue(invalue, 1, "Pumpe ein/aus", ref ErrorValue, 0x51, ref ErrorValue2, 1);
                    if (res != -255)
                    {
                        corePump.KeyAn = Convert.ToBoolean(res);
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                    break;
            }
            return ret;
        }

        ///<summary>
        ///Echtes Auslesen der Fehlererkennungs-Stufe von der Pumpe.
        /// </summary>
        /// <returns>true, wenn die Fehlererkennungs-Stufe gelesen wurde.</returns>
        public bool GetPumpErrorDetectionValue()
        {
            string ErrorValue = "";
            bool ret = false;
            int ErrorValue2 = 0;

            // Only IR-Fast is read. Other interfaces return false and keep the stored level.
            if (corePump.CommunicationInterface == ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast)
            {
                byte[] invalue = new byte[] { 0xe0, 0, 0x01, 0x22, 0x07, 0x00, 0xef };
                invalue[1] = (byte)corePump.InfraRedAddress;
                double tmpRes = this.GetPumpValue(invalue, 1, "Fehlererkennung", ref ErrorValue, 0x2207, ref ErrorValue2, 1);
                if (tmpRes != -255)
                {
                    corePump.ErrorDetection = (int)tmpRes;
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            return ret;
        }

        ///<summary>
        ///Schreibt den Demo-Modus in die Pumpe.
        /// </summary>
        /// <param name="reset">Demo-Modus zurücksetzen.</param>
        /// <returns>Immer false.</returns>
        public bool WritePumpDemoMode(bool reset)
        {
            string ErrorValue = "";
            bool ret = false;
            int ErrorValue2 = 0;

            // The data bytes at indexes 6 to 9 are sent as given, unless reset is true.
            byte[] data = new byte[] { 0xe0, 0, 0x03, 0x26, 0x04, 0x00, 0x6f, 0x6d, 0x65, 0x64, 0xef, };
            data[1] = (byte)corePump.InfraRedAddress;

            if (corePump.CommunicationInterface == ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast)
            {
                if (reset)
                {
                    // A reset clears the four payload bytes of the write frame to zero.
                    data[7] = data[8] = data[9] = data[6] = 0x00;
                }

                //Retrieve current setting
                byte[] invalue = new byte[] { 0xe0, 0, 0x01, 0x24, 0x08, 0x00, 0xef };
                invalue[1] = (byte)corePump.InfraRedAddress;
                // The current mode is read before anything is written, and its value decides the
                // follow-up below.
                double res1 = this.GetPumpValue(invalue, 1, "UR-Lesen", ref ErrorValue, 0x2207, ref ErrorValue2, 1);

                //Activate Access for writing
                byte[] invalueaccess = new byte[] { 0xe0, 0, 0x12, 0x24, 0x02, 0x00, 0xef };
                invalueaccess[1] = (byte)corePump.InfraRedAddress;
                // The write-access request is sent first and its result is not checked, so the
                // write below always follows.
                this.SetPumpValue(invalueaccess, "D-Modus schreiben", ref ErrorValue);

                int val1 = (int)this.SetPumpValue(data, "D-Modus schreiben", ref ErrorValue);

                if (val1 != -255)
                {
                    // If the unit was in system mode (4), it is reset and read back. A remaining 4
                    // shows the hint to disconnect the module.
                    if (res1 == 0x04)
                    {
                        //Reset System mode
                        invalue = new byte[] { 0xe0, 0, 0x11, 0x24, 0x02, 0x00, 0xef };
                        invalue[1] = (byte)corePump.InfraRedAddress;
                        // The result of this write is not checked. Only the read-back below
                        // decides whether the hint appears.
                        this.SetPumpValue(invalue, "S-Modus schreiben", ref ErrorValue);

                        //Read back the system mode setting
                        invalue = new byte[] { 0xe0, 0, 0x01, 0x24, 0x08, 0x00, 0xef };
                        invalue[1] = (byte)corePump.InfraRedAddress;
                        double res2 = this.GetPumpValue(invalue, 1, 
                            "S-Modus lesen", ref ErrorValue, 0x2408, ref ErrorValue2, 1);

                        //System mode reset sucessfull, show reminder to remove power supply
                        if (res2 != -255)
                        {
                            if (res2 == 0x04)
                            {
                                Globals.ShowHint(Localization.GetAppLocalString("411") + 
                                    ".\r\n Bitte nehmen Sie das Modul vom Netz.", 
                                    Localization.GetAppLocalString("0"), "");
                            }
                        }
                    }
                }
                else if (res1 == 3)
                {
                    //Enable write access: set to system mode
                    invalue = new byte[] { 0xe0, 0, 0x11, 0x24, 0x02, 0x00, 0xef };
                    // This runs only when the write failed and the mode read returned 3. The demo
                    // write is not repeated afterwards.
                    invalue[1] = (byte)corePump.InfraRedAddress;
                    this.SetPumpValue(invalue, "S-Modus schreiben", ref ErrorValue);
                }
            }
            return ret;
        }

        ///<summary>
        ///Echtes Auslesen der letzten Fehlercodes aus einer Pumpe.
        /// </summary>
        /// <returns>Ein String-Array des Fehlercodes.</returns>
        public string[] GetPumpErrorHistoryValues(bool MasterValues)
        {
            // Sixteen fixed slots. Unused slots stay null, and GetNodeData skips null entries.
            string[] liste = new string[16];
            byte[] tmpListe = new byte[0x24];
            byte[] historyData = new byte[0x10];
            byte[] invalue;
            uint data = 0;
            int readbytes = 0;

            if (MasterValues)
            {
                invalue = new byte[] { 0xe1, 0, 0x76, 0x00, 0xef };
                invalue[1] = this.GetPumpAddressByte(true);

                // readbytes is the reply length reported by the slow interface for the history
                // read.
                readbytes = this.irSlow.ReadErrorHistory(ref tmpListe, invalue, ref data, ref historyData);
            }
            else
            {
                invalue = new byte[] { 0xe1, 0, 0x77, 0x00, 0xef };
                invalue[1] = this.GetPumpAddressByte(true);

                readbytes = this.irSlow.ReadErrorHistory(ref tmpListe, invalue, ref data, ref historyData);
            }

            // A reply of six bytes or fewer, or -1, counts as an empty history and gives the
            // single entry "0".
            if (readbytes <= 6 || readbytes == -1)
            {
                // The single entry "0" is shown by GetNodeData as code E0.
                liste = new string[] { "0" };
            }
            else
            {
                // The payload starts after a four-byte header, and the last two bytes of the reply
                // are not part of it.
                for (int count = 0; count < (readbytes - 6); count++)
                {
                    // For example, a reply of 10 bytes gives 4 entries, taken from tmpListe[4] to
                    // tmpListe[7].
                    liste[count] = tmpListe[count + 4].ToString();
                }
            }

            return liste;
        }

        ///<summary>
        ///Echtes Auslesen des errorcode von der Pumpe.
        /// </summary>
        /// <returns>true, wenn der Fehlercode gelesen wurde.</returns>
        public bool GetPumpErrorValue()
        {
            string ErrorValue = "";
            bool ret = false;
            // Both start at -255. The slave value is checked only for pumps that are not single
            // pumps, where the second read sets it.
            double er1 = -255;
            double er2 = -255;
            int ErrorValue2 = 0;
            int intres;

            switch (corePump.CommunicationInterface)
            {
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast:
                    byte fc1 = 0xc1;
                    byte fc2 = 0x00;
                    // Double pumps read code 0xc2 with subindex 1 for the master and subindex 2
                    // for the slave. Single pumps read 0xc1 with subindex 0.
                    if (corePump.CANPumptype != ServiceTool.Util.PumpEnums.CANPumptype.SinglePumpe)
                    {
                        fc1 = 0xc2;
                        fc2 = 0x01;
                    }
                    byte[] invalue = new byte[] { 0xe0, 0, 0x01, 0x20, 0, 0x00, 0xef };
                    invalue[1] = (byte)corePump.InfraRedAddress;
                    invalue[4] = fc1;
                    invalue[5] = fc2;
                    // Both reads pass 0x20c1 to the error check, whatever code is in the frame.
                    er1 = this.GetPumpValue(invalue, 1, "Fehler", ref ErrorValue, 0x20c1, ref ErrorValue2, 1);

                    if (corePump.CANPumptype != ServiceTool.Util.PumpEnums.CANPumptype.SinglePumpe)
                    {
                        byte[] invalue1 = new byte[] { 0xe0, 0, 0x01, 0x20, 0, 0x02, 0xef };
                        invalue1[1] = (byte)corePump.InfraRedAddress;
                        invalue1[4] = fc1;
                        er2 = this.GetPumpValue(invalue1, 1, "Fehler", ref ErrorValue, 0x20c1, ref ErrorValue2, 1);
                    }

                    if (corePump.CANPumptype != ServiceTool.Util.PumpEnums.CANPumptype.SinglePumpe)
                    {
                        if (er1 != -255 && er2 != -255)
                        {
                            if (er1 != 0 || er2 != 0)
                            {
                                // A master error takes precedence. The slave flags are set only
                                // when the master shows no error.
                                if (er1 != 0)
                                {
                                    this.corePump.HasError = true;
                                    this.corePump.ErrorCode = (int)er1;
                                }
                                else if (er2 != 0)
                                {
                                    this.corePump.HasErrorSlave = true;
                                    this.corePump.ErrorCodeSlave = (int)er2;
                                }
                            }
                            else if (er1 == 0 && er2 == 0)
                            {
                                // Both errors are cleared only when both codes are 0. A master
                                // error leaves the slave flags as they were.
                                this.corePump.HasError = false;
                                this.corePump.ErrorCode = 0;
                                this.corePump.HasErrorSlave = false;
                                this.corePump.ErrorCodeSlave = 0;
                            }
                            else if (er2 == 0)
                            {
                                this.corePump.HasErrorSlave = false;
                                this.corePump.ErrorCodeSlave = 0;
                            }
                            else
                            {
                                this.corePump.HasError = false;
                                this.corePump.ErrorCode = 0;
                            }
                            ret = true;
                        }
                        else
                        {
                            ret = false;
                        }
                    }
                    else 
                    {
                        if (er1 != -255)
                        {
                            if (er1 != 0)
                            {
                                this.corePump.HasError = true;
                                this.corePump.ErrorCode = (int)er1;
                            }
                            else
                            {
                                this.corePump.HasError = false;
                                this.corePump.ErrorCode = 0;
                            }
                            // The error state is stored on corePump, and true means only that the
                            // read succeeded.
                            ret = true;
                        }
                        else
                        {
                            ret = false;
                        }
                    }
                    break;

                    case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRLow:
                    {
                        // IR-Low reads the master code from 0x70 with the read address byte.
                        invalue = new byte[] { 0xe1, 0, 0x70, 0x00, 0xef };
                        invalue[1] = this.GetPumpAddressByte(true);

                        intres = (int)this.GetPumpValue(invalue, 1, "Fehlerkode", ref ErrorValue, 0x70, ref ErrorValue2, 1);

                        // Code 3 counts as "no error present" and clears the error state.
                        if (intres != -255 || (intres == -255 && ErrorValue2 == 3))
                        {
                            if (intres == -255 && ErrorValue2 == 3)
                            {
                                // Code 3 clears the error state like a successful read of 0.
                                this.corePump.HasError = false;
                                this.corePump.ErrorCode = 0;
                            }
                            else if (intres != 0)
                            {
                                corePump.ErrorCode = intres;
                                corePump.HasError = true;
                            }
                            else
                            {
                                this.corePump.HasError = false;
                                this.corePump.ErrorCode = 0;
                            }
                            ret = true;
                        }
                        else
                        {
                            ret = false;
                        }
                        break;
                    }
            }

            return ret;
        }

        ///<summary>
        ///Echtes Auslesen des Slave-Fehlercodes von der Pumpe.
        /// </summary>
        /// <returns>true, wenn ein Fehler anliegt.</returns>
        public bool GetSlavePumpErrorValue()
        {
            string ErrorValue = "";
            bool ret = false;
            double er = -255;
            int ErrorValue2 = 0;
            int intres;

            switch (corePump.CommunicationInterface)
            {
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast:

                    // Subindex 2 of 0x20c2 holds the slave code, as in GetPumpErrorValue.
                    byte[] invalue = new byte[] { 0xe0, 0, 0x01, 0x20, 0xc2, 0x02, 0xef };
                    invalue[1] = (byte)corePump.InfraRedAddress;
                    // Only the return value reports the result. corePump is not changed here.
                    er = this.GetPumpValue(invalue, 1, "Fehler", ref ErrorValue, 0x20c1, ref ErrorValue2, 1);
                    if (er != -255)
                    {
                        if (er != 0)
                        {
                            ret = true;
                        }
                        else
                        {
                            ret = false;
                        }
                    }
                    else
                    {
                        ret = false;
                    }
                    break;
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRLow:

                    // IR-Low reads the slave code from 0x71, but passes 0x70 to the check, so both
                    // codes use the same error rules.
                    invalue = new byte[] { 0xe1, 0, 0x71, 0x00, 0xef };
                    invalue[1] = this.GetPumpAddressByte(true);

                    intres = (int)this.GetPumpValue(invalue, 1, "Fehlerkode", 
                        ref ErrorValue, 0x70, ref ErrorValue2, 1);
                    if (intres != -255)
                    {
                        if (intres != 0)
                        {
                            ret = true;
                        }
                        else
                        {
                            ret = false;
                        }
                    }
                    else
                    {
                        ret = false;
                    }
                    break;
            }

            return ret;
        }

        ///<summary>
        ///Echtes Auslesen der Fehlerzähler von der Pumpe.
        /// </summary>
        /// <param name="lv">Referenz auf die ListView in welche der Fehlercode geschrieben wird.</param>
        /// <param name="progressbar">Aktuelle Progressbar.</param>
        /// <param name="param">Der Parameter.</param>
        /// <returns></returns>
        public bool GetPumpErrorCounter(ListView lv, ToolStripProgressBar progressbar, Parameter param)
        {
            string ErrorValue = "";
            double test_all = 0.0;
            int counter = 0;

            Color testcolor = normalColor;
            byte[] invalue;
            int ErrorValue2 = 0;

            // The list view is cleared here, so rows added by GetNodeData before this parameter
            // are removed.
            lv.Items.Clear();

            switch (corePump.CommunicationInterface)
            {
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast:
                    invalue = new byte[] { 0xe0, 0, 0x01, 0x20, 0xf9, 0x00, 0xef };
                    invalue[1] = (byte)corePump.InfraRedAddress;

                    // The read of 0x20f9 with subindex 0 gives the number of counter entries,
                    // which bounds the loop below.
                    double fc_counter = (double)this.GetPumpValue(invalue, 1, "Fehlerzähler", 
                        ref ErrorValue, 0x20f9, ref ErrorValue2, 1);
                    // A count of 1, like a failed read, means there are no counters to list.
                    if (fc_counter == -255)
                    {
                        return false;
                    }
                    else if (fc_counter == 1)
                    {
                        return false;
                    }

                    // For folder 0x19 the progress maximum is left as it was.
                    if (progressbar != null && param.GUIFolderID != 0x19)
                    {
                        progressbar.Maximum = ((int)fc_counter) + 1;
                    }

                    double test_m;
                    double test_s;

                    testcolor = normalColor;
                    // Each index reads three counters: master (0xf8), slave (0xf9) and, on double
                    // pumps only, the combined value (0xfa). Any failed read aborts the list.
                    for (int i = 1; i <= fc_counter; i++)
                    {
                        if (!IsBusy)
                        {
                            break;
                        }

                        // Subindex i selects the counter entry and is cut to one byte.
                        invalue = new byte[] { 0xe0, 0, 0x01, 0x20, 0xf8, 0x00, 0xef };
                        invalue[1] = (byte)corePump.InfraRedAddress;
                        invalue[5] = (byte)i;

                        test_m = this.GetPumpValue(invalue, 1, "Fehlerzähler", ref ErrorValue, 0x20f8, ref ErrorValue2, 1);


                        invalue = new byte[] { 0xe0, 0, 0x01, 0x20, 0xf9, 0x00, 0xef };
                        invalue[1] = (byte)corePump.InfraRedAddress;
                        invalue[5] = (byte)i;

                        test_s = this.GetPumpValue(invalue, 1, "Fehlerzähler", ref ErrorValue, 0x20f9, ref ErrorValue2, 1);


                        if (corePump.CANPumptype == ServiceTool.Util.PumpEnums.CANPumptype.Doublepump)
                        {
                            invalue = new byte[] { 0xe0, 0, 0x01, 0x20, 0xfa, 0x00, 0xef };
                            invalue[1] = (byte)corePump.InfraRedAddress;
                            invalue[5] = (byte)i;

                            test_all = this.GetPumpValue(invalue, 1, "Fehlerzähler", 
                                ref ErrorValue, 0x20fa, ref ErrorValue2, 1);
                        }

                        // test_all stays 0.0 for single pumps, so only the master and slave reads
                        // can fail there.
                        if (test_m == -255 || test_s == -255 || test_all == -255)
                        {
                            return false;
                        }
                        else
                        {
                            // The three reads fill the code, master and slave arguments in that
                            // order: 0xf8 gives the code column, 0xf9 the first count and 0xfa the
                            // second count.
                            AddListViewFehlerzähler(lv, test_m, test_s, test_all, counter, param, testcolor);
                        }

                        // counter only drives the alternating colours. When a read fails, the
                        // method returns false and the rows added so far stay in the list.
                        counter++;

                        if (progressbar != null)
                        {
                            if (progressbar.Value < progressbar.Maximum)
                            {
                                progressbar.Value += 1;
                            }
                        }
                    }

                    if (progressbar != null)
                    {
                        progressbar.Value = 0;
                    }

                    return true;
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRLow:
                    if (progressbar != null && param.GUIFolderID != 0x19)
                    {
                        progressbar.Maximum = fc_tabelle.Length + 1;
                    }

                    // IR-Low queries every code in the table. A -2 reply means the code does not
                    // exist and is skipped without adding a row.
                    for (int j = 0; j < fc_tabelle.Length; j++)
                    {
                        if (!IsBusy)
                        {
                            break;
                        }

                        invalue = new byte[] { 0xe1, 0, 0x72, 0x01, 0x00, 0xef };
                        invalue[1] = this.GetPumpAddressByte(true);
                        // The code from the table goes into the data byte of the 0x72 frame.
                        invalue[4] = fc_tabelle[j];
                        // VarType 3 has no effect in DoConvertUnits, and 0x72 gets the soft -2
                        // handling in the error check.
                        int test1 = (int)this.GetPumpValue(invalue, 1, "Fehlerzähler", ref ErrorValue, 
                            0x72, ref ErrorValue2, 3);
                        if (corePump.Pumpentype == ServiceTool.Util.PumpEnums.Pumptype.Doublepump)
                        {
                            invalue = new byte[] { 0xe1, 0, 0x73, 0x01, 0x00, 0xef };
                            invalue[1] = this.GetPumpAddressByte(true);
                            invalue[4] = fc_tabelle[j];

                            // The slave count is read from 0x73 but passes 0x72 to the check, so
                            // it gets the same -2 handling.
                            test_all = (int)this.GetPumpValue(invalue, 1, "Fehlerzähler", 
                                ref ErrorValue, 0x72, ref ErrorValue2, 3);
                        }

                        // -254 is treated like -255 and shown in red.
                        if (test1 == -255 || test1 == -254 || test_all == -255 || test_all == -254)
                        {
                            // A failed count still adds a red row, while on IR-Fast a failure ends
                            // the list.
                            testcolor = Color.Red;
                        }
                        else if (test1 == -2 || test_all == -2)
                        {
                            if (progressbar != null)
                            {
                                if (progressbar.Value < progressbar.Maximum)
                                {
                                    progressbar.Value += 1;
                                }
                            }
                            continue;
                        }
                        else
                        {
                            testcolor = normalColor;
                        }

                        // Here the table code is the first column, the master count the second and
                        // the slave count the third.
                        AddListViewFehlerzähler(lv, (double)fc_tabelle[j], test1, test_all, counter, param, testcolor);

                        counter++;

                        if (progressbar != null)
                        {
                            if (progressbar.Value < progressbar.Maximum)
                            {
                                progressbar.Value += 1;
                            }
                        }
                    }

                    if (progressbar != null)
                    {
                        progressbar.Value = 0;
                    }

                    return true;
            }
            return false;
        }

        ///<summary>
        /// Abholung der Profilversion.
        ///</summary>
        public bool ReadPumpProfileRevision()
        {
            string ErrorValue = "";
            bool ret = false;
            int ErrorValue2 = 0;
            byte[] invalue;

            if (corePump.CommunicationInterface == ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast)
            {
                invalue = new byte[] { 0xe0, 0, 0x01, 0x21, 0x83, 0x00, 0xef };
                invalue[1] = (byte)corePump.InfraRedAddress;
                double DoubleRes = this.GetPumpValue(invalue, 1, "Profil Revision", ref ErrorValue, 0x2183, ref ErrorValue2, 1);
                int res = (int)DoubleRes;

                if (DoubleRes != -255)
                {
                    //Record library revision for main version first
                    corePump.PumpRevisionNumber = (res >> 8) & 0x0ff;

                    //Record library revision for modifications on sub version second
                    corePump.PumpRevisionNumber += (res & 0x0ff) / 100.0f;

                    // For example, a raw 0x0102 gives 1.02. GetRequestResult compares this value
                    // with 1.01 for 0x2400 and 0x2418.
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            return ret;
        }

        ///<summary>
        /// Echtes Auslesen des Signaltyps des externen Sollwert-Sensors.
        ///</summary>
        public bool ReadDryRunnerExtSetvalueSensor()
        {
            string ErrorValue = "";
            bool ret = false;
            int ErrorValue2 = 0;
            byte[] invalue;


            if (corePump.CommunicationInterface == ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast)
            {
                invalue = new byte[] { 0xe0, 0, 0x01, 0x22, 0x35, 0x00, 0xef };
                invalue[1] = (byte)corePump.InfraRedAddress;
                double res = this.GetPumpValue(invalue, 1, "ext. Sollwert-Sensor", ref ErrorValue, 0x2235, ref ErrorValue2, 1);
                if (res != -255)
                {
                    // The raw value is cast to SetpointSignalType. GetRequestResult calls this
                    // method before it scales 0x2075.
                    corePump.PumpSetpointSignalType = (ServiceTool.Util.PumpEnums.SetpointSignalType)((int)res);
                    ret = true;
                }
                else
                {
                    // A failed read sets the type to Off, and GetRequestResult then switches
                    // 0x2075 setpoint rows to text display.
                    corePump.PumpSetpointSignalType = ServiceTool.Util.PumpEnums.SetpointSignalType.Off;
                    ret = false;
                }
            }

            return ret;
        }

        ///<summary>
        /// Echtes Auslesen des Signaltyps des externen Druck-Sensors.
        ///</summary>
        public bool ReadDryRunnerExtPressureSensor()
        {
            string ErrorValue = "";
            bool ret = false;
            int ErrorValue2 = 0;
            byte[] invalue;


            if (corePump.CommunicationInterface == ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast)
            {
                invalue = new byte[] { 0xe0, 0, 0x01, 0x22, 0x37, 0x00, 0xef };
                invalue[1] = (byte)corePump.InfraRedAddress;

                double res = this.GetPumpValue(invalue, 1, "ext. Druck-Sensor", ref ErrorValue, 0x2237, ref ErrorValue2, 1);
                if (res != -255)
                {
                    // GetRequestResult does not read this type again before it scales subindex 1
                    // of 0x2075, so the value stored here is used as it is.
                    corePump.PumpPressureSignalType = (ServiceTool.Util.PumpEnums.SetpointSignalType)((int)res);
                    ret = true;
                }
                else
                {
                    corePump.PumpPressureSignalType = ServiceTool.Util.PumpEnums.SetpointSignalType.Off;
                    ret = false;
                }
            }

            return ret;
        }

        ///<summary>
        /// Echtes Auslesen der maximal erlaubten Drehzahl der Pumpe.
        ///</summary>
        public bool ReadPumpMaxSpeed()
        {
            string ErrorValue = "";
            bool ret = false;
            int ErrorValue2 = 0;
            byte[] invalue;

            if (corePump.CommunicationInterface == ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast)
            {
                invalue = new byte[] { 0xe0, 0, 0x01, 0x21, 0xa1, 0x00, 0xef };
                invalue[1] = (byte)corePump.InfraRedAddress;
                double res = this.GetPumpValue(invalue, 1, "max. Speed", ref ErrorValue, 0x21a1, ref ErrorValue2, 1);
                if (res != -255)
                {
                    // Stored as an int. GetRequestResult uses it to turn a 0x220c percentage into
                    // a speed. This is also the register that GetPumpMaximumValue reads in Steller
                    // mode.
                    corePump.PumpMaxSpeed = (int)res;
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            return ret;
        }

        ///<summary>
        /// Echtes Auslesen der Mindestdrehzahl der Pumpe.
        ///</summary>
        public bool ReadPumpMinSpeed()
        {
            string ErrorValue = "";
            bool ret = false;
            int ErrorValue2 = 0;
            byte[] invalue;


            if (corePump.CommunicationInterface == ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast)
            {
                invalue = new byte[] { 0xe0, 0, 0x01, 0x21, 0xa0, 0x00, 0xef };
                invalue[1] = (byte)corePump.InfraRedAddress;
                double res = this.GetPumpValue(invalue, 1, "min. Speed", ref ErrorValue, 0x21a0, ref ErrorValue2, 1);
                if (res != -255)
                {
                    // This is the same register that GetPumpMinimumValue reads in Steller mode.
                    corePump.PumpMinSpeed = (int)res;
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }

            return ret;
        }

        ///<summary>
        ///Echt Auslesen des Betriebszustandes.
        /// </summary>
        /// <returns></returns>
        public bool ReadPumpOperatingValue()
        {
            string ErrorValue = "";
            bool ret = false;
            int ErrorValue2 = 0;
            byte[] invalue;


            if (corePump.CommunicationInterface == ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast)
            {
                invalue = new byte[] { 0xe0, 0, 0x01, 0x20, 0x52, 0x00, 0xef };
                invalue[1] = (byte)corePump.InfraRedAddress;
                // Same register and bit as the 0x2052 subindex 1 case in GetRequestResult, which
                // also updates this flag during list reads.
                double res = this.GetPumpValue(invalue, 1, "Betiebszustand", ref ErrorValue, 0x2052, ref ErrorValue2, 1);
                int tmpres = (int)res;
                if (res != -255)
                {
                    //Bit 1 ist der Betriebszustand
                    corePump.PumpReadyForOperation = tmpres >> 1 & 0x01;
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }

            return ret;
        }

        ///<summary>
        ///Echt Auslesen der TL-Pumpenfamilie aus dem internen Typ.
        /// </summary>
        /// <returns>True, wenn Pumpenfamilie gelesen wurde.</returns>
        public bool ReadTLPumpFamily()
        {
            string ErrorValue = "";
            bool ret = false;
            int ErrorValue2 = 0;
            byte[] invalue;


            if (corePump.CommunicationInterface == ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast)
            {
                invalue = new byte[] { 0xe0, 0, 0x01, 0x21, 0x8a, 0x00, 0xef };
                invalue[1] = (byte)corePump.InfraRedAddress;
                double res = this.GetPumpValue(invalue, 1, "Internal Type", ref ErrorValue, 0x218a, ref ErrorValue2, 1);
                int tmpres = (int)res;
                if (res != -255)
                {
                    corePump.TLFamily = (ServiceTool.Util.PumpEnums.TLFamily)tmpres;
                    ret = true;
                }
                else
                {
                    // The failure is not reported, so a caller cannot tell a missing family from a
                    // failed read.
                    corePump.TLFamily = ServiceTool.Util.PumpEnums.TLFamily.None;
                    // A failed read still returns true, with the family set to None.
                    ret = true;
                }
            }

            return ret;
        }


        ///<summary>
        ///Echt Auslesen des MENU-MAX-Wertes im Istwertmenu.
        /// </summary>
        ///<param name="Subindex">Subindex.</param>
        /// <returns>True, wenn Wert gelesen wurde.</returns>
        public bool ReadPumpIFModuleMenuMaxValue(byte Subindex)
        {
            string ErrorValue = "";
            bool ret = false;
            int ErrorValue2 = 0;
            byte[] invalue;

            if (corePump.CommunicationInterface == ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast)
            {
                invalue = new byte[] { 0xe0, 0, 0x01, 0x24, 0x1a, 0x00, 0xef };
                invalue[1] = (byte)corePump.InfraRedAddress;
                invalue[5] = Subindex;
                // Only a positive maximum returns true. 0, a negative value or a failed read
                // returns false, and GetNodeData then adds no row for 0x241b.
                double res = this.GetPumpValue(invalue, 1, "Menu Max. Value", ref ErrorValue, 0x241a, ref ErrorValue2, 1);
                if (res != -255)
                {
                    if (res > 0)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                }
                else
                {
                    ret = false;
                }
            }

            return ret;
        }

        ///<summary>
        ///Echt Auslesen der IF-Control-Konfiguration.
        /// </summary>
        public bool ReadPumpIFModuleControl()
        {
            string ErrorValue = "";
            bool ret = false;
            int ErrorValue2 = 0;
            byte[] invalue = new byte[] { 0xe0, 0, 0x01, 0x24, 0x11, 0x00, 0xef };

            invalue[1] = (byte)corePump.InfraRedAddress;
            // The reply is read at resolution 1, and only bit 3 is used below.
            double res = this.GetPumpValue(invalue, 1, "Menu Max. Value", ref ErrorValue, 0x2411, ref ErrorValue2, 1);

            if (res != -255)
            {
                int tmpres = (int)res;
                // Bit 3 is the IF module address activation flag.
                corePump.PumpActivateIfModuleAddress = tmpres >> 3 & 0x01;
                // GetRequestResult reads this flag for 0x2400 and 0x2418 when the profile revision
                // is 1.01 or higher.
                ret = true;
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        ///<summary>
        ///Parameter setzen.
        /// </summary>
        /// <param name="invalue">Eingangswert.</param>
        /// <param name="Parametertext">Text der ausgelesenen Pumpe.</param>
        /// <param name="ErrorDescription">Nachgeschlagene Fehlertabelle.</param>
        /// <returns>Ergebnis des Schreibens.</returns>
        public int SetPumpValue(byte[] invalue, string Parametertext, ref string ErrorDescription)
        {
            // -255 is returned for a null or empty frame and for interfaces other than IR-Low and
            // IR-Fast.
            int result = -255;

            if (invalue == null)
                return result;

            byte[] outdata = new byte[36];
            uint resultlow = 0;
            uint resulthigh = 0;
            int n = -1;
            int parameter = 0;
            int errorvalue2 = 0;

            if (invalue.Length == 0)
            {
                return result;
            }

            // The parameter number is taken from the frame so that the error check can apply its
            // per-parameter rules.
            parameter = this.DoCreateParameter(invalue);

            switch (corePump.CommunicationInterface)
            {
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRLow:
                    // IR-Low writes go through ReadValue. The address byte of the frame carries
                    // the access mode.
                    n = this.irSlow.ReadValue(invalue, ref outdata, ref resultlow, corePump.IrLowRegelart);

                    result = (int)this.DoCheckReceiveError(parameter, resultlow, 
                        ref ErrorDescription, n, Parametertext, 0, ref errorvalue2);

                    if (result == 0)
                    {
                        // On success the raw reply value is returned as an int. Non-fatal check
                        // codes such as -2 or -11 come back unchanged.
                        result = (int)resultlow;
                    }
                    break;
                case ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast:
                    // IR-Fast uses WriteValue, and the reason byte outdata[2] of the reply goes to
                    // the check.
                    n = this.irFast.WriteValue(invalue, ref outdata, ref resulthigh);
                    result = (int)this.DoCheckReceiveError(parameter, resulthigh, ref ErrorDescription, n, Parametertext, outdata[2], ref errorvalue2);

                    if (result == 0)
                    {
                        result = (int)resulthigh;
                    }
                    break;
                default:
                    return result;
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Schreibt einen Fehlerzähler in die Listview.
        /// </summary>
        /// <param name="lv">Referenz auf die ListView welche mit Daten gefüllt wird.</param>
        /// <param name="e_xx">Fehlercode.</param>
        /// <param name="e_counter_master">Fehlerzählerergebnis Master.</param>
        /// <param name="e_counter_slave">Fehlerzählerergebnis Slave.</param>
        /// <param name="counter">Zeile, in die geschrieben werden soll (durchgezählt).</param>
        /// <param name="param">Referenz auf das Parameterobjekt.</param>
        /// <param name="ForeColor">ForeColor</param>
        public void AddListViewFehlerzähler(ListView lv, double e_xx, 
            double e_counter_master, double e_counter_slave, 
            int counter, Parameter param, System.Drawing.Color ForeColor)
        {
            // BeginUpdate and EndUpdate enclose the change, and Refresh redraws the list after
            // each row.
            lv.BeginUpdate();

            ServiceTool.GUI.ListViewItemEx lvi =
                new ServiceTool.GUI.ListViewItemEx();

            // The CSV buffer is created on first use, so DoBuildData can append to it in CSV mode.
            if (data2save == null)
                DoInitStringBuilder();


            // Odd rows get the second background colour.
            if (counter % 2 > 0)
            {
                lvi.BackColor = ungeradeZeilen;
            }
            else
            {
                lvi.BackColor = geradeZeilen;
            }

            lvi.ForeColor = ForeColor;

            // Double pumps show master and slave in separate columns. In CSV mode both are joined
            // with a semicolon.
            if (corePump.Pumpentype == ServiceTool.Util.PumpEnums.Pumptype.Doublepump ||
                corePump.CANPumptype == ServiceTool.Util.PumpEnums.CANPumptype.Doublepump)
            {
                //e_xx zählt die Fehler durch. ErrorDecoding schlägt sie nach.
                if (param.SaveThis != 1)
                {
                    // The DoBuildData call with false sets the row text, and each call with true
                    // adds a value column.
                    DoBuildData(lvi, param.SaveThis, "E" + e_xx.ToString() + ", " + 
                        ErrorDecoding.GetErrorString((int)e_xx), false, param.Discription, 
                        param.CanParameter);
                    DoBuildData(lvi, param.SaveThis, e_counter_master.ToString(), true, 
                        param.Discription, param.CanParameter);
                    DoBuildData(lvi, param.SaveThis, e_counter_slave.ToString(), true, 
                        param.Discription, param.CanParameter);
                }
                else
                {
                    DoBuildData(lvi, param.SaveThis, "E" + e_xx.ToString() + ", " + 
                        ErrorDecoding.GetErrorString((int)e_xx), false, param.Discription,
                        param.CanParameter);
                    // For example, counts 3 and 1 give the CSV cell 3;1.
                    DoBuildData(lvi, param.SaveThis, e_counter_master.ToString() + ";" + 
                        e_counter_slave.ToString(), true, param.Discription, 
                        param.CanParameter);
                }
            }
            else
            {
                //e_xx zählt die Fehler durch. ErrorDecoding schlägt sie nach.
                DoBuildData(lvi, param.SaveThis, "E" + e_xx.ToString() + ", " + 
                    ErrorDecoding.GetErrorString((int)e_xx), false, param.Discription, 
                    param.CanParameter);
                DoBuildData(lvi, param.SaveThis, e_counter_master.ToString(), true, 
                    param.Discription, param.CanParameter);
            }

            // Rows are added to the list only in list mode. In CSV mode the data is already in
            // data2save.
            if (param.SaveThis == 0)
            {
                lv.Items.Add(lvi);
            }

            lv.EndUpdate();
            lv.Refresh();
        }
        /// <summary>
        /// Fügt einen Rückgabewert eines Testszenarios in die ListView ein.
        /// </summary>
        /// <param name="lvi">ListViewItem.</param>
        /// <param name="ErgMaster">Mastertestergebnis.</param>
        /// <param name="ErgSlave">Slavetestergebnis.</param>
        /// <param name="PLRresult">Kombiniertes Testergebnis.</param>
        /// <param name="TestergebnisMA">Beschreibung Mastertestergebnis.</param>
        /// <param name="TestergenisSL">Beschreibung Slavetestergebnis.</param>
        /// <param name="ForeColor">Schriftfarbe.</param>
        public void AddListViewtestErgebnis(ListViewItem lvi, int ErgMaster, int ErgSlave, 
            int PLRresult, string TestergebnisMA,
            string TestergenisSL, System.Drawing.Color ForeColor)
        {
            ListViewItem.ListViewSubItem lvixi =
                new ListViewItem.ListViewSubItem();

            // The existing value column is removed and a new one is inserted at index 1, so the
            // row keeps its other columns.
            if (lvi.SubItems.Count > 1)
            {
                lvi.SubItems.RemoveAt(1);
            }

            lvi.ForeColor = ForeColor;

            if (PLRresult == -1)
            {
                if (ErgSlave == -1 && ErgMaster == -1)
                {
                    // Master and slave both -1 give a single failure text.
                    lvixi.Text = Localization.GetAppLocalString("243") + " ";
                }
                else if (ErgSlave == -1)
                {
                    // With only a master result, the text is the result name followed by its
                    // description.
                    lvixi.Text = ServiceTool.Util.VisibleUnits.GetUnitKlartext(
                        ServiceTool.Util.VisibleUnits.TextUnits.TestResult, 
                        ErgMaster, 0, corePump) + TestergebnisMA;
                }
                else
                {
                    lvixi.Text = "MA " + ServiceTool.Util.VisibleUnits.GetUnitKlartext(
                        ServiceTool.Util.VisibleUnits.TextUnits.TestResult, 
                        ErgMaster, 0, corePump) + ". " + TestergebnisMA + 
                        ", SL " + ServiceTool.Util.VisibleUnits.GetUnitKlartext(
                        ServiceTool.Util.VisibleUnits.TextUnits.TestResult, 
                        ErgSlave, 0, corePump) + ". " + TestergenisSL;
                }
            }
            else
            {
                if (corePump.CommunicationInterface == ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast)
                {
                    // For example, on IR-Fast 0x0302 shows 2, then text 412, then 3, then text
                    // 413. IR-Low shows the two bytes in the opposite order.
                    lvixi.Text = (PLRresult & 0xFF).ToString() + " " + Localization.GetAppLocalString("412") + " " +
                        (PLRresult >> 8 & 0xFF).ToString() + " " + Localization.GetAppLocalString("413");
                }
                else
                {
                    lvixi.Text = (PLRresult >> 8 & 0xFF).ToString() + " " + Localization.GetAppLocalString("412") + " " +
                         (PLRresult & 0xFF).ToString() + " " + Localization.GetAppLocalString("413");

                    
                }
            }


            lvi.SubItems.Insert(1, lvixi);
        }

        /// <summary>
        /// Erstellt den Infrarot-Befehl für einen Parameter.
        /// </summary>
        /// <param name="prm">Parameter.</param>
        /// <returns>Gibt den Infrarot-Befehl zurück.</returns>
        private byte[] GetInfraredCommand(Parameter prm)
        {
            // Interfaces other than IR-Fast, IR-Low and CAN get an empty frame.
            byte[] ret = new byte[0];

            if (corePump.CommunicationInterface == ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast)
            {
                if (prm.CanParameter == 0xffffff)
                {
                    // The 0xffffff pseudo-parameter maps to a fixed frame with its own address
                    // byte, so the pump address is not inserted.
                    ret = new byte[] { 0xe0, 0xff, 0x13, 0x21, 0x82, 0x01, 0xef };
                }
                else
                {
                    // prm.CMD goes to index 2 and the subindex to index 5.
                    ret = new byte[] { 0xe0, 0, prm.CMD, (byte)(prm.CanParameter >> 8), (byte)(prm.CanParameter & 0xff), prm.Subindexnumber, 0xef };
                    ret[1] = (byte)corePump.InfraRedAddress;
                }
            }
            else if (corePump.CommunicationInterface == ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRLow)
            {
                // This builds the same read address byte as GetPumpAddressByte(true): 0x40 plus
                // the pump address.
                byte irPumpAdress = 4;
                irPumpAdress <<= 4;
                irPumpAdress += (byte)corePump.InfraRedAddress;

                // These IR-Low parameters carry a length byte of 1 and put the subindex in the
                // data position.
                if (prm.CanParameter == 0x51 || prm.CanParameter == 0x52 || prm.CanParameter == 0x53 || prm.CanParameter == 0xe2)
                {
                    // The six-byte frame puts 1 at index 3 and the subindex at index 4.
                    ret = new byte[6] { 0xe1, irPumpAdress, (byte)prm.CanParameter, 1, 0, 0xef };
                    ret[4] = prm.Subindexnumber;
                }
                else
                {
                    // Other IR-Low parameters use a five-byte frame with the subindex at index 3.
                    // The parameter number is cut to one byte.
                    ret = new byte[] { 0xe1, irPumpAdress, (byte)prm.CanParameter, prm.Subindexnumber, 0xef };
                }
            }
            else if (corePump.CommunicationInterface == ServiceTool.Util.PumpEnums.CommunicationsInterfaces.CAN)
            {
                // The CAN frame is little-endian. The command 0x40 is followed by the parameter
                // low byte, the high byte and the subindex, and the remaining bytes are zero.
                ret = new byte[8];

                ret[0] = 0x40;
                ret[1] = (byte)(prm.CanParameter & 0xff);
                ret[2] = (byte)(prm.CanParameter >> 8);
                ret[3] = prm.Subindexnumber;
            }

            return ret;
        }

        ///<summary>
        /// Wird aufgerufen, wenn der Sollwert oder ein Förderbereich angezeigt werden soll.
        ///</summary>
        ///<param name="parameter">Objekt des Parameter das ausgelesen werden soll.</param>
        ///<param name="lv">Listview des Fensters welche den aktuellen Istwert enthält.</param>
        ///<param name="percentValue">Der Sollwert wird in Prozent übergeben und in das Ausgabeformat umgerechnet.</param>
        ///<param name="ZeilenZaeler">Zeile.</param>
        ///<returns>true, wenn der Parameter hier behandelt wurde.</returns>
        private bool OnCmdSollwert(Parameter parameter, ListView lv, double percentValue, int ZeilenZaeler)
        {
            string ErrorValue = "";
            bool ret = false;
            double res = 0.0;
            int ErrorValue2 = 0;
            // intzus is the number of decimals used for rounding. intFaktor divides the percentage
            // and is 100 unless the mode is PID.
            int intzus = 1;
            int intFaktor = 100;

            #region Nicht-CAN
            if (corePump.CommunicationInterface != 
                ServiceTool.Util.PumpEnums.CommunicationsInterfaces.CAN)
            {
                //Sollwertdrehzahl hat manche Einschränkung
                if (parameter.CanParameter == 0x2048 || parameter.CanParameter == 0x20d0)
                {
                    intzus = 1;
                    intFaktor = 100;
                    if (corePump.CANRegelart == Util.PumpEnums.CANRegelarten.Steller)
                    {
                        byte[] invalue = new byte[] { 0xe0, 0, 0x01, 0x21, 0xa1, 0x00, 0xef };
                        invalue[1] = (byte)corePump.InfraRedAddress;
                        // The Steller maximum is a speed and is shown with zero decimals.
                        res = this.GetPumpValue(invalue, 1, "Sollwert Max Steller", ref ErrorValue, 0x21a1, ref ErrorValue2, 3);
                        parameter.ParameterEinheit = 5;
                        intzus = 0;
                    }
                    else
                    {
                        parameter.ParameterEinheit = 1;
                        if (corePump.CANRegelart == Util.PumpEnums.CANRegelarten.DpKonstant ||
                            corePump.CANRegelart == Util.PumpEnums.CANRegelarten.DpTemperatur)
                        {
                            byte[] invalue = new byte[] { 0xe0, 0, 0x01, 0x21, 0xad, 0x00, 0xef };
                            invalue[1] = (byte)corePump.InfraRedAddress;
                            // Resolution 0.01 and Math.Ceiling round the limit up. For example,
                            // 5.2 becomes 6.
                            res = (float)Math.Ceiling(this.GetPumpValue(invalue, 0.01, "Sollwert Max dp-C", ref ErrorValue, 0x21AD, ref ErrorValue2, 3));
                            if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                            {
                                parameter.ParameterEinheit = 3;
                                res = ServiceTool.Util.UnitConversion.Meter2Feet(res);
                            }
                        }
                        else if (corePump.CANRegelart == Util.PumpEnums.CANRegelarten.DpVariabel)
                        {
                            byte[] invalue = new byte[] { 0xe0, 0, 0x01, 0x21, 0xa5, 0x00, 0xef };
                            invalue[1] = (byte)corePump.InfraRedAddress;
                            res = (float)Math.Ceiling(this.GetPumpValue(invalue, 0.01, "Sollwert Max dp-V", ref ErrorValue, 0x21A5, ref ErrorValue2, 3));
                            if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                            {
                                parameter.ParameterEinheit = 3;
                                res = ServiceTool.Util.UnitConversion.Meter2Feet(res);
                            }
                        }
                        else if (corePump.CANRegelart == Util.PumpEnums.CANRegelarten.PID)
                        {
                            // In PID mode, res 1 and factor 1 show the percentage itself, with
                            // unit code 4.
                            res = 1;
                            parameter.ParameterEinheit = 4;
                            intFaktor = 1;
                        }
                        else if (corePump.CANRegelart == Util.PumpEnums.CANRegelarten.DruckKonstant)
                        {
                            parameter.ParameterEinheit = 2;
                            byte[] invalue = new byte[] { 0xe0, 0, 0x01, 0x22, 0x38, 0x00, 0xef };
                            invalue[1] = (byte)corePump.InfraRedAddress;
                            res = (float)Math.Ceiling(this.GetPumpValue(invalue, 1, "Sollwert Max p-C", ref ErrorValue, 0x2238, ref ErrorValue2, 3));
                            if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                            {
                                parameter.ParameterEinheit = 3;
                                res = ServiceTool.Util.UnitConversion.Meter2Feet(res);
                            }
                        }
                    }

                    string s3 = "";

                    if (corePump.CANRegelart == Util.PumpEnums.CANRegelarten.Steller)
                    {
                        if (parameter.CanParameter != 0x20dc)
                        {
                            // The percentage is scaled to the maximum and then rounded to whole
                            // tens, as in GetPumpSollwertValue.
                            float num19 = (float)System.Math.Round((float)Math.Round(percentValue, 1) / intFaktor * res, intzus);
                            // For example, 1564 has remainder 4 and becomes 1560, and 1566 has
                            // remainder 6 and becomes 1570.
                            int num20 = (int)num19 % 10;

                            if (num20 >= 5)
                            {
                                num19 += (10 - num20);
                            }
                            else if (num20 < 5)
                            {
                                num19 -= num20;

                            }

                            s3 = num19.ToString() + " " + ServiceTool.Util.VisibleUnits.GetUnitKlartext((ServiceTool.Util.VisibleUnits.Units)parameter.ParameterEinheit);

                            //Für das Kombigerät den Sollwert in Prozent anzeigen
                            if (corePump.PumpenFamilie == ServiceTool.Util.PumpEnums.PumpenFamilie.MVIE && corePump.AnalogEingangAn > 0)
                            {
                                parameter.ParameterEinheit = 4;
                                intzus = 1;
                                float stelldrehzahl = 0;
                                this.GetMvieSetValuePercent(ref ErrorValue, res, ref ErrorValue2, ref s3, num19, ref stelldrehzahl);
                            }
                        }
                        else 
                        {
                            s3 = res.ToString() + " " + ServiceTool.Util.VisibleUnits.GetUnitKlartext((ServiceTool.Util.VisibleUnits.Units)parameter.ParameterEinheit);
                        }
                    }
                    else if (parameter.CanParameter == 0x20dc)
                    {
                        s3 = Math.Round(res, intzus) + " " + ServiceTool.Util.VisibleUnits.GetUnitKlartext((ServiceTool.Util.VisibleUnits.Units)parameter.ParameterEinheit);
                    }
                    else
                    {
                        // Other control modes show percent × maximum / 100. For example, 40 % of 6
                        // m gives 2.4 m.
                        s3 = Math.Round(res * percentValue / intFaktor, intzus) + " " + ServiceTool.Util.VisibleUnits.GetUnitKlartext((ServiceTool.Util.VisibleUnits.Units)parameter.ParameterEinheit);
                    }

                    // A failed maximum read shows ErrorValue as the row text instead of s3, in
                    // normal colour.
                    if (res != -255)
                    {
                        AddListViewItem(lv, ZeilenZaeler, parameter, 0.0, normalColor, false, string.Empty, true, s3, false);
                    }
                    else
                    {
                        AddListViewItem(lv, ZeilenZaeler, parameter, 0.0, normalColor, true, ErrorValue, true, s3, false);
                    }

                    ret = true;
                }
                else if (parameter.CanParameter == 0x20dc)
                {
                    // The mode comes from CANFehlerRegelart. A mode not listed leaves res at 0.
                    switch (corePump.CANFehlerRegelart)
                    {
                        case Util.PumpEnums.CANRegelarten.DpKonstant:
                            parameter.ParameterEinheit = 1;
                            byte[] invalue = new byte[] { 0xe0, 0, 0x01, 0x21, 0xad, 0x00, 0xef };
                            invalue[1] = (byte)corePump.InfraRedAddress;
                            res = (float)Math.Ceiling(this.GetPumpValue(invalue, 0.01, "Sollwert Max dp-C", ref ErrorValue, 0x21AD, ref ErrorValue2, 3));
                            if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                            {
                                parameter.ParameterEinheit = 3;
                                res = ServiceTool.Util.UnitConversion.Meter2Feet(res);
                            }
                            break;
                        case Util.PumpEnums.CANRegelarten.DpTemperatur:
                            parameter.ParameterEinheit = 1;
                            byte[] invalue1 = new byte[] { 0xe0, 0, 0x01, 0x21, 0xad, 0x00, 0xef };
                            invalue1[1] = (byte)corePump.InfraRedAddress;
                            res = (float)Math.Ceiling(this.GetPumpValue(invalue1, 0.01, "Sollwert Max dp-C", ref ErrorValue, 0x21AD, ref ErrorValue2, 3));
                            if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                            {
                                parameter.ParameterEinheit = 3;
                                res = ServiceTool.Util.UnitConversion.Meter2Feet(res);
                            }
                            break;
                        case Util.PumpEnums.CANRegelarten.DpVariabel:
                            parameter.ParameterEinheit = 1;
                            byte[] invalue2 = new byte[] { 0xe0, 0, 0x01, 0x21, 0xa5, 0x00, 0xef };
                            invalue2[1] = (byte)corePump.InfraRedAddress;
                            res = (float)Math.Ceiling(this.GetPumpValue(invalue2, 0.01, "Sollwert Max dp-V", ref ErrorValue, 0x21A5, ref ErrorValue2, 3));
                            if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                            {
                                parameter.ParameterEinheit = 3;
                                res = ServiceTool.Util.UnitConversion.Meter2Feet(res);
                            }
                            break;
                        case Util.PumpEnums.CANRegelarten.DruckKonstant:
                            parameter.ParameterEinheit = 2;
                            byte[] invalue5 = new byte[] { 0xe0, 0, 0x01, 0x22, 0x38, 0x00, 0xef };
                            invalue5[1] = (byte)corePump.InfraRedAddress;
                            res = (float)Math.Ceiling(this.GetPumpValue(invalue5, 1, "Sollwert Max p-C", ref ErrorValue, 0x2238, ref ErrorValue2, 3));
                            break;
                        case Util.PumpEnums.CANRegelarten.PID:
                            res = 1;
                            parameter.ParameterEinheit = 4;
                            intFaktor = 1;
                            break;
                        case Util.PumpEnums.CANRegelarten.Steller:
                            byte[] invalue3 = new byte[] { 0xe0, 0, 0x01, 0x21, 0xa1, 0x00, 0xef };
                            invalue3[1] = (byte)corePump.InfraRedAddress;
                            res = this.GetPumpValue(invalue3, 1, "Sollwert Max Steller", ref ErrorValue, 0x21a1, ref ErrorValue2, 3);
                            parameter.ParameterEinheit = 5;
                            intzus = 0;
                            break;
                    }

                    string s3 = "";

                    if (corePump.CANFehlerRegelart == Util.PumpEnums.CANRegelarten.Steller)
                    {
                        // The same rounding to whole tens as for 0x2048 and 0x20d0 is applied.
                        float num19 = (float)System.Math.Round((float)Math.Round(percentValue, 1) / intFaktor * res, intzus);
                        int num20 = (int)num19 % 10;

                        if (num20 >= 5)
                        {
                            num19 += (10 - num20);
                        }
                        else if (num20 < 5)
                        {
                            num19 -= num20;
                        }

                        s3 = num19.ToString() + " " + ServiceTool.Util.VisibleUnits.GetUnitKlartext((ServiceTool.Util.VisibleUnits.Units)parameter.ParameterEinheit);

                        //Für das Kombigerät den Sollwert in Prozent anzeigen
                        if (corePump.PumpenFamilie == ServiceTool.Util.PumpEnums.PumpenFamilie.MVIE && corePump.AnalogEingangAn > 0)
                        {
                            parameter.ParameterEinheit = 4;
                            intzus = 1;
                            float stelldrehzahl = 0;
                            this.GetMvieSetValuePercent(ref ErrorValue, res, ref ErrorValue2, ref s3, num19, ref stelldrehzahl);
                        }
                    }
                    else
                    {
                        s3 = Math.Round(res * percentValue / intFaktor, intzus) + " " + ServiceTool.Util.VisibleUnits.GetUnitKlartext((ServiceTool.Util.VisibleUnits.Units)parameter.ParameterEinheit);
                    }

                    if (res != -255)
                    {
                        AddListViewItem(lv, ZeilenZaeler, parameter, 0.0, normalColor, false, string.Empty, true, s3, false);
                    }
                    else
                    {
                        AddListViewItem(lv, ZeilenZaeler, parameter, 0.0, normalColor, true, ErrorValue, true, s3, false);
                    }

                    ret = true;
                }

                // Delivery-range parameters show two values as a from-to text.
                if (parameter.CanParameter == 0x2088 || parameter.CanParameter == 0x3d 
                    || parameter.CanParameter == 0x84 || parameter.CanParameter == 0x8c
                    || parameter.CanParameter == 0x20d5 || parameter.CanParameter == 0x20)
                {
                    double qmin = 0;
                    double qmax = 0;


                    if (corePump.CommunicationInterface == ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast)
                    {

                        if (parameter.CanParameter != 0x20d5)
                        {
                            byte[] invalue = new byte[] { 0xe0, 0, 0x01, 0x20, 0x88, 0x00, 0xef };
                            invalue[1] = (byte)corePump.InfraRedAddress;
                            // Both limits are read at resolution 0.1.
                            qmin = this.GetPumpValue(invalue, 1d / 10, "Q von", ref ErrorValue, 2088, ref ErrorValue2, 3);
                            byte[] invalue1 = new byte[] { 0xe0, 0, 0x01, 0x20, 0x89, 0x00, 0xef };
                            invalue1[1] = (byte)corePump.InfraRedAddress;
                            qmax = this.GetPumpValue(invalue1, 1d / 10, "Q bis", ref ErrorValue, 2089, ref ErrorValue2, 3);
                        }
                        else
                        {
                            byte[] invalue = new byte[] { 0xe0, 0, 0x01, 0x20, 0xd5, 0x00, 0xef };
                            invalue[1] = (byte)corePump.InfraRedAddress;
                            qmin = this.GetPumpValue(invalue, 1d / 10, "Q von", ref ErrorValue, 0x20d5, ref ErrorValue2, 3);
                            byte[] invalue1 = new byte[] { 0xe0, 0, 0x01, 0x20, 0xd6, 0x00, 0xef };
                            invalue1[1] = (byte)corePump.InfraRedAddress;
                            qmax = this.GetPumpValue(invalue1, 1d / 10, "Q bis", ref ErrorValue, 0x20d6, ref ErrorValue2, 3);
                        }
                    }
                    else if (corePump.CommunicationInterface == ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRLow)
                    {

                        // On IR-Low the value passed in is a packed word: upper 16 bits for Q from
                        // and lower 16 bits for Q to, both in tenths.
                        uint res2 = System.Convert.ToUInt32(percentValue) & 0xffff0000;
                        res2 >>= 16;

                        // For example, the packed value 0x00320064 gives Q from 5.0 and Q to 10.0.
                        qmin = (float)res2 * 0.1f;

                        int res1 = System.Convert.ToInt32(percentValue) & 0xffff;

                        qmax = res1 * 0.1f;
                    }

                    // If either limit read fails, the row shows ErrorValue instead of the range.
                    if (qmin != -255 && qmax != -255)
                    {
                        string sqmax = "";

                        if ((int)Globals.ProgramUnits == (int)Globals.ConversionUnits.Celsius)
                        {
                            // For example, 1.5 and 12.0 give "1.5-12.0" followed by the unit text.
                            sqmax = qmin.ToString("f1") + "-" + qmax.ToString("f1") + " " + 
                                ServiceTool.Util.VisibleUnits.GetUnitKlartext(
                                (ServiceTool.Util.VisibleUnits.Units)parameter.ParameterEinheit);
                        }
                        else
                        {
                            if (parameter.CanParameter == 0x3d || parameter.CanParameter == 
                                0x84 || parameter.CanParameter == 0x2088 || parameter.CanParameter == 0x20d5)
                            {
                                //von m3/h auf us gpm umrechnen
                                qmin = ServiceTool.Util.UnitConversion.m3ph2USgpm(qmin);
                                qmax = ServiceTool.Util.UnitConversion.m3ph2USgpm(qmax);

                                // Unit code 11 is set for the converted flow, and code 3 for the
                                // converted head.
                                parameter.ParameterEinheit = 11;
                            }
                            else if (parameter.CanParameter == 0x20 || parameter.CanParameter == 0x8c)
                            {
                                qmin = ServiceTool.Util.UnitConversion.Meter2Feet(qmin);
                                qmax = ServiceTool.Util.UnitConversion.Meter2Feet(qmax);

                                parameter.ParameterEinheit = 3;
                            }

                            sqmax = qmin.ToString("f1") + "-" + qmax.ToString("f1") + " " + 
                                ServiceTool.Util.VisibleUnits.GetUnitKlartext(
                                (ServiceTool.Util.VisibleUnits.Units)parameter.ParameterEinheit);
                        }

                        AddListViewItem(lv, ZeilenZaeler, parameter, 0.0, normalColor, 
                            false, string.Empty, true, sqmax, false);
                    }
                    else
                    {
                        AddListViewItem(lv, ZeilenZaeler, parameter, 0.0, normalColor, true, ErrorValue, true, string.Empty, false);
                    }

                    ret = true;
                }
            }
            #endregion

            return ret;
        }

        ///<summary>
        /// Berechnung des MVI-E-Sollwerts.
        ///</summary>
        private void GetMvieSetValuePercent(ref string errorValue, double result, ref int _errorvalue, 
            ref string setValue, float rpm, ref float setvaluef)
        {
            // For example, 1500 rpm with a maximum of 3000 gives 50.0 %.
            setValue = (rpm / result * 100).ToString("f1") + " " + 
                ServiceTool.Util.VisibleUnits.GetUnitKlartext(ServiceTool.Util.VisibleUnits.Units.Percent);
            // The float is the same percentage as the text, without the rounding to one decimal.
            setvaluef = (float)(rpm / result * 100);
        }

        /// <summary>
        /// Aktiver Listview wird eine neue Zeile hinzugefügt.
        /// </summary>
        /// <param name="lv">Referenz auf die ListView welche mit Daten gefüllt wird.</param>
        /// <param name="counter">Zeile, in die geschrieben werden soll (durchgezählt).</param>
        /// <param name="prm">Referenz aus das Parameterobjekt.</param>
        /// <param name="lustViewresult">Istwert.</param>
        /// <param name="ForeColor">Textfarbe.</param>
        /// <param name="HasError">Ist ein Fehler aufgetreten?</param>
        /// <param name="ErrorDescription">Fehlerbeschreibung.</param>
        /// <param name="OnSollwert">Ist der Parameter der von der Pumpe ausgelesen wird der Sollwert?</param>
        /// <param name="SollwertString">String der den Sollwert zurückgibt.</param>
        /// <param name="FehlerHistorieIRLow">Ist es ein Fehler in der Fehlerhistorie, die mit IR-Low ausgelesen wurde?</param>
        private void AddListViewItem(ListView lv, int counter, Parameter prm, 
            double lustViewresult, System.Drawing.Color ForeColor, 
            bool HasError, string ErrorDescription, bool OnSollwert, 
            string SollwertString, bool FehlerHistorieIRLow)
        {
            ServiceTool.GUI.ListViewItemEx lvi =
                new ServiceTool.GUI.ListViewItemEx();
            // For numeric rows, fmt and decplaces are replaced by the values from
            // GetDecimalPlaces.
            string klartxt = "";
            string fmt = "f1";
            int decplaces = 1;

            lv.BeginUpdate();

            // Access right 2 means read-only styling. All other rows use the write colours, but
            // keep red text for errors.
            if (prm.IRAccessRightsNormal == 2) //reine Read-Only
            {
                if (counter % 2 > 0)
                {
                    lvi.BackColor = ungeradeZeilen;
                }
                else
                {
                    lvi.BackColor = geradeZeilen;
                }

                lvi.ForeColor = ForeColor;
            }
            else  //write-Style
            {
                if (counter % 2 > 0)
                {
                    lvi.BackColor = ungeradeZeilenSchreiben;
                }
                else
                {
                    lvi.BackColor = geradeZeilenSchreiben;
                }

                // Only a colour equal to Color.Red keeps its colour on writable rows. Every other
                // colour becomes normalColorSchreiben.
                if (ForeColor == System.Drawing.Color.Red)
                {
                    lvi.ForeColor = ForeColor;
                }
                else
                {
                    lvi.ForeColor = normalColorSchreiben;
                }
            }

            // A missing or failing translation key falls back to the parameter's plain text.
            if (prm.XName.Equals(string.Empty))
            {
                klartxt = prm.Klartext;
            }
            else
            {
                try
                {
                    klartxt = Localization.GetAppLocalString(prm.XName);
                }
                catch
                {
                    klartxt = prm.Klartext;
                }
            }

            // In debug mode, or with ShowParameterNumber on, the name is prefixed with the
            // parameter number and subindex in hex.
            if (!Globals.DebugUiMode && !ServiceTool.Properties.Settings.Default.ShowParameterNumber)
            {
                if (FehlerHistorieIRLow)
                {
                    // History rows get a running number of counter + 1, so row 0 shows 1.
                    DoBuildData(lvi, prm.SaveThis, klartxt + " " + 
                        (counter + 1).ToString(), false, prm.Discription, prm.CanParameter);
                }
                else
                {
                    DoBuildData(lvi, prm.SaveThis, klartxt, false, 
                        prm.Discription, prm.CanParameter);
                }
            }
            else
            {
                if (FehlerHistorieIRLow)
                {
                    // For example, 0x76 with subindex 0 gives "0x0076:00 -> name 1" for the first
                    // history row.
                    DoBuildData(lvi, prm.SaveThis, "0x" + prm.CanParameter.ToString("x4").ToUpper() + ":" + 
                        prm.Subindexnumber.ToString("x2").ToUpper() + " -> " + klartxt + " " + 
                        (counter + 1).ToString(), false, prm.Discription, prm.CanParameter);
                }
                else
                {
                    string stuffsForName = "";
                    if (prm.BitsetValue != -1)
                    {
                        // A bit value adds a third hex field. For example, 0x2052 with subindex 1
                        // and bit value 2 gives 0x2052:001:02.
                        stuffsForName = ":" + prm.BitsetValue.ToString("x2").ToUpper();
                    }

                    DoBuildData(lvi, prm.SaveThis, "0x" + prm.CanParameter.ToString("x4").ToUpper() + ":" + 
                        prm.Subindexnumber.ToString("x3").ToUpper() + stuffsForName + " -> " + klartxt, 
                        false, prm.Discription, prm.CanParameter);
                }
            }

            // The tag packs the parameter and its subindex (or bit value) into one int. For
            // example, 0x2048 with subindex 1 gives 0x204801.
            int tag = prm.CanParameter;
            tag <<= 8;

            if (prm.BitsetValue == -1)
            {
                tag += prm.Subindexnumber;
            }
            else
            {
                tag += prm.BitsetValue;
            }

            lvi.Tag = tag;

            lvi.SsmsbmStartvalue = prm.ContextMenuValue;
            lvi.ParameterBitset = prm.BitsetValue;

            if (!HasError)
            {
                // NumberParameter 1 shows a scaled number with its unit. Otherwise the value is
                // shown as a text lookup.
                if (prm.NumberParameter == 1)
                {
                    if (OnSollwert == false)
                    {
                        if (prm.CanParameter != 0x218c && prm.CanParameter != 0x218d 
                            && prm.CanParameter != 0xffffff)
                        {
                            // GetDecimalPlaces returns the format and sets decplaces. The value is
                            // rounded to decplaces and then formatted with fmt.
                            fmt = GetDataHelpers.GetDecimalPlaces(prm, lustViewresult, ref decplaces);

                            DoBuildData(lvi, prm.SaveThis, System.Math.Round(lustViewresult, decplaces).ToString(fmt) + 
                                " " + ServiceTool.Util.VisibleUnits.GetUnitKlartext(
                                (ServiceTool.Util.VisibleUnits.Units)prm.ParameterEinheit, 
                                lustViewresult, this.corePump, prm.CanParameter), true, 
                                prm.Discription, prm.CanParameter);
                        }
                        else
                        {
                            // 0x218c, 0x218d and 0xffffff carry their text in SollwertString.
                            DoBuildData(lvi, prm.SaveThis, SollwertString, true, 
                                prm.Discription, prm.CanParameter);
                        }
                        
                        // The resolution column and the tag exist only for list-view rows, not in
                        // CSV mode.
                        if (prm.SaveThis == 0)
                        {
                            AddResolution2ListView(prm, lustViewresult, lvi, this.corePump);
                            // SubItems[1] is the value column that DoBuildData has just added. Its
                            // tag holds the value truncated to an int.
                            lvi.SubItems[1].Tag =  (int)lustViewresult;
                        }
                    }
                    else
                    {
                        DoBuildData(lvi, prm.SaveThis, SollwertString, true, prm.Discription, prm.CanParameter);
                        if (prm.SaveThis == 0)
                        {
                            AddResolution2ListView(prm, lustViewresult, lvi, this.corePump);
                            lvi.SubItems[1].Tag = (int)lustViewresult;
                        }
                    }
                }
                else
                {
                    if (prm.CanParameter != 0x218c && prm.CanParameter != 0x218d 
                        && prm.CanParameter != 0xffffff)
                    {
                        // Text parameters look up their value text from the unit code, the
                        // truncated value and the bit value.
                        DoBuildData(lvi, prm.SaveThis, ServiceTool.Util.VisibleUnits.
                                GetUnitKlartext((ServiceTool.Util.VisibleUnits.TextUnits)
                                prm.ParameterEinheit, 
                            (int)lustViewresult, prm.BitsetValue, this.corePump), 
                            true, prm.Discription, prm.CanParameter);
                    }
                    else
                    {
                        DoBuildData(lvi, prm.SaveThis, SollwertString, true, prm.Discription, prm.CanParameter);
                    }
                    
                    if (prm.SaveThis == 0)
                    {
                        lvi.SubItems[1].Tag = (int)lustViewresult;
                    }
                }
            }
            else
            {
                // Error rows show the description instead of a value, with no unit and no
                // resolution column.
                DoBuildData(lvi, prm.SaveThis, ErrorDescription, true, prm.Discription, prm.CanParameter);
                if (prm.SaveThis == 0)
                {
                    lvi.SubItems[1].Tag = (int)lustViewresult;
                }
            }

            if (prm.SaveThis == 0)
            {
                // Only list-mode rows are added to the list view. In CSV mode the item is built
                // but dropped.
                lv.Items.Add(lvi);
            }

            lv.EndUpdate();
            lv.Refresh();
        }
        
        ///<summary>
        /// Fügt, wenn die Einstellung gesetzt ist, ein Subitem für die Auflösung hinzu.
        ///</summary>
        private static void AddResolution2ListView(Parameter prm, double lustViewresult, 
            ServiceTool.GUI.ListViewItemEx lviex, CorePump cp)
        {
            // A column is added only when the ShowResolution setting is on. For 0x20 and 0x3d this
            // also sets the resolution of the parameter object to 0.1.
            if (ServiceTool.Properties.Settings.Default.ShowResolution)
            {
                if (prm.CanParameter == 0x20 || prm.CanParameter == 0x3d)
                {
                    prm.Resolution = 0.1f;
                }

                lviex.SubItems.Add(" Teststring");
            }
        }

        ///<summary>
        ///Initiiert das Zusammenstellen der Logdatei.
        ///</summary>
        private void DoInitStringBuilder()
        {
            // Replaces any earlier buffer, so its content is dropped.
            this.data2save = new StringBuilder();
        }

        /// <summary>
        /// Setzt den Buffer zurück.
        /// </summary>
        private void DoResetStringBuilder()
        {
            // Clears the buffer in place, so data2save must already exist.
            this.data2save.Remove(0, this.data2save.Length);
        }

        /// <summary>
        /// Routes one cell either into the CSV buffer (SaveThis 1) or into the list-view item: the
        /// name as row text when SubItem is false, and the value as a sub item. In CSV mode the
        /// name starts a line and the value ends it after a semicolon. For example, name Speed and
        /// value 1500 give "Speed;1500" and a line break.
        /// </summary>
        private void DoBuildData(ServiceTool.GUI.ListViewItemEx lviex, int SaveThis, 
            string data, bool SubItem, string ParameterDiscription, int ParameterCommand)
        {
            if (SaveThis == 1)
            {
                // In CSV mode decimal commas are turned into dots so that the semicolon-separated
                // columns stay intact.
                data = data.Replace(",", ".");

                if (SubItem == false)
                {
                    // Parameter 0xffff is a heading. A literal "\t" in it splits into CSV columns,
                    // and it gets no value cell.
                    if (ParameterCommand == 0xffff)
                    {
                        //"\t" in den Überschriften wird zu Spaltentrennern
                        if (data.IndexOf("\\t") > 0)
                        {
                            string newdata = "";
                            string[] tmp = data.Split(new string[1] { "\\t" }, StringSplitOptions.None);
                            for (int p = 0; p < tmp.Length; p++)
                            {
                                // Each part gets a trailing semicolon. For example, A\tB gives
                                // "A;B;", with a line break before it and a blank line after it.
                                newdata = newdata + tmp[p] + ";";
                            }
                            data = "\r\n" + newdata + "\r\n\r\n";
                        }
                        else
                        {
                            // Without separators, the heading becomes a line of its own with one
                            // semicolon, surrounded by blank lines.
                            data = "\r\n\r\n" + data + ";\r\n\r\n";
                        }
                    }
                    this.data2save.Append(data);
                }
                else
                {
                    // Headings write no value cell, and every other value ends the CSV line.
                    if (ParameterCommand != 0xffff)
                    {
                        this.data2save.Append(";" + data + "\r\n");
                    }
                }
            }
            else
            {
                if (SubItem == false)
                {
                    lviex.Text = data;
                }
                else
                {
                    // The description, if there is one, follows as another column right after the
                    // value.
                    lviex.SubItems.Add(data);
                    // A non-empty description adds a third column.
                    if (!(ParameterDiscription.Equals("")))
                    {
                        lviex.SubItems.Add(ParameterDiscription);
                    }
                }
            }
        }
    }
}
