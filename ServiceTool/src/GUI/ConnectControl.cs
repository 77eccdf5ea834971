/*
 * Lets the user find pumps through an infrared dongle, choose one and read its full data set into
 * the shared CorePump before the hosting form takes over. Connect probes the fast and slow IR
 * links and fills the list view with items. Each item's Tag holds its link and IrPumpAddress holds
 * its address on that link. A double click runs GetIrFastData or GetIrLowData for the focused
 * item; both reset CorePump, fill it read by read through GetData and return false on most failed
 * reads. CorePump.CommunicationInterface is shared state: each read path switches the dongle when
 * it differs from the target link. The list outlives the control through Globals.ConnectedPumps,
 * which is saved on close and restored once on construction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ServiceTool.Core;
using ServiceTool.Data.Helper;
using ServiceTool.SerialInterface;
using ServiceTool.GUI_Forms;
using ServiceTool.Util;
using static ServiceTool.Util.PumpEnums;

// ReSharper disable once CheckNamespace
namespace ServiceTool.GUI
{
    /// <summary>
    ///     GUI-component for Connection-Control
    /// </summary>
    public sealed partial class ConnectControl : UserControl
    {
        #region constants

        /// <summary>
        /// Lower-case name prefixes, compared against ToLower() pump names in SetPumpenFamilie and
        /// GetImageIndex.
        /// </summary>
        private const string ILE = "il";
        private const string DLE = "dl";
        private const string IPE = "ip";
        private const string DPE = "dp";
        private const string MVIE = "mv";
        private const string ICT = "ict";
        private const string DCT = "dct";
        /// <summary>
        /// Serves as a progress increment in Connect and also as the literal 10 elsewhere: the
        /// two-digit padding threshold for minor version numbers and the image index GetImageIndex
        /// returns for Giga double pumps.
        /// </summary>
        private const int ProgressBarStep = 10;
        /// <summary>
        /// Milliseconds Terminate waits after closing the first link and before terminating the
        /// slow link.
        /// </summary>
        private const int IdleTime = 200;
        /// <summary>
        /// GetPumpValue results are compared with this value to detect a failed read. GetImageIndex
        /// also treats a betrieb equal to it as unknown and returns image 0.
        /// </summary>
        private const int CommunicationError = -255;

        #endregion

        #region private fields

        /// <summary>
        /// Localized label fragments. They are set here at construction and rebuilt by UpdateGui,
        /// so a language change shows on the next refresh.
        /// </summary>
        private string _notConnected = Localization.GetAppLocalString("2") + ".";
        private string _connected = Localization.GetAppLocalString("3") + ": ";
        private string _applicationName = Localization.GetAppLocalString("0");
        private string _communicationInterrupt = Localization.GetAppLocalString("263");
        /// <summary>
        /// The surrounding spaces let this fragment follow a count in UpdateGui and precede a
        /// number in default item texts such as " Pump 1".
        /// </summary>
        private string _pump = " " + Localization.GetAppLocalString("4") + " ";
        private string _pumps = " " + Localization.GetAppLocalString("5");

        //services
        private readonly SlowIRSerial _irSlow;
        /// <summary>
        /// Services supplied by the owner. The IR links connect, switch and terminate; GetData
        /// performs the single pump reads; CorePump is the shared record that every read writes
        /// into.
        /// </summary>
        private readonly FastIRSerial _irFast;
        private readonly CorePump _corePump;
        private readonly GetData _getData;

        #endregion

        #region constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="ConnectControl" /> class.
        /// </summary>
        public ConnectControl(SlowIRSerial slowIrSerial, FastIRSerial fastIrSerial, CorePump pump, GetData getData)
        {
            // The controls must exist before GetGuiSettings and LoadProductsPics touch them.
            InitializeComponent();
            GetGuiSettings();
            LoadProductsPics();

            _irSlow = slowIrSerial;
            _irFast = fastIrSerial;
            _corePump = pump;
            _getData = getData;

            // Without an active IR connection the shared pump record goes through
            // ServiceToolHelper.FreeMemory2, the same call Terminate makes through FreeMemory.
            if (!_corePump.ConnectedOverIRInterface)
                ServiceToolHelper.FreeMemory2(_corePump);

            // This call must follow the field assignments, because UpdateGui reads _corePump.
            InitGraphicUserInterface();

            // The Calmera brand replaces the designer colours of both strips, the control and the
            // list.
            if (Globals.BrandType == (int)Globals.BrandTypes.Calmera)
            {
                sStripCommunikation.BackColor = tsCommuniaktion.BackColor = Color.FromArgb(208, 199, 195);
                BackColor = Color.FromArgb(208, 199, 195);
                lvConnect.BackColor = Color.FromArgb(243, 240, 238);
            }            
        }

        #endregion

        #region private properties, methods, eventhandling for code behind and communication

        /// <summary>
        /// Loads the toolbar icons from the image directory and checks the connect menu item that
        /// matches the IR lock flags. If both locks are set, the LockIrSlow block runs last and
        /// IR455 ends up checked. With neither lock set, Automatic Mode is checked.
        /// </summary>
        private void GetGuiSettings()
        {
            //global bool flags
            string picsPath = HelperMethods.GetImageDirectory();

            tsBtnConnect.Image = Image.FromFile(picsPath + "Img.App.FrmConn.Connect.png");
            tsBtnTerminate.Image = Image.FromFile(picsPath + "Img.App.FrmConn.Terminate.png");
            tsBtnBack.Image = Image.FromFile(picsPath + "Img.App.FrmDflt.Back.png");

            tsMiAutoMode.Checked = false;
            tsMiIr455.Checked = false;
            tsMiIr33.Checked = false;

            if (Globals.LockIrFast)
            {
                tsMiIr33.Checked = true;
                tsMiAutoMode.Checked = false;
                tsMiIr455.Checked = false;
            }
            if (Globals.LockIrSlow)
            {
                tsMiAutoMode.Checked = false;
                tsMiIr455.Checked = true;
                tsMiIr33.Checked = false;
            }
            if (!Globals.LockIrFast && !Globals.LockIrSlow)
            {
                tsMiAutoMode.Checked = true;
                tsMiIr455.Checked = false;
                tsMiIr33.Checked = false;
            }
        }

        /// <summary>
        ///     Load images from Hard-drive in ImageList
        /// </summary>
        private void LoadProductsPics()
        {
            // Builds the fixed index layout that GetImageIndex and ReadConnectedListViewItems rely
            // on. Index 0 is the generic pump symbol, 1 to 10 are the product images and 11 to 28
            // are padding symbols. Indices 29 to 38 hold the same ten products in their connected
            // variant, each exactly 28 above its plain image.
            string picsPath = HelperMethods.GetImageDirectory();

            ilPumps.Images.Add(Image.FromFile(picsPath + "Img.Sym.Pump.png"));

            const int numberOfProducts = 30;
            ilPumps.Images.Add(Image.FromFile(picsPath + "Img.Prod.Stratos.jpg"));
            ilPumps.Images.Add(Image.FromFile(picsPath + "Img.Prod.Stratos.D.jpg"));
            ilPumps.Images.Add(Image.FromFile(picsPath + "Img.Prod.TOP.E.jpg"));
            ilPumps.Images.Add(Image.FromFile(picsPath + "Img.Prod.TOP.E.D.jpg"));
            ilPumps.Images.Add(Image.FromFile(picsPath + "Img.Prod.ILE.jpg"));
            ilPumps.Images.Add(Image.FromFile(picsPath + "Img.Prod.DLE.jpg"));
            ilPumps.Images.Add(Image.FromFile(picsPath + "Img.Prod.IPE.jpg"));
            ilPumps.Images.Add(Image.FromFile(picsPath + "Img.Prod.DPE.jpg"));
            ilPumps.Images.Add(Image.FromFile(picsPath + "Img.Prod.Stratos.Giga.jpg"));
            ilPumps.Images.Add(Image.FromFile(picsPath + "Img.Prod.Stratos.Giga.D.jpg"));

            // The loop always leaves Count at 29 when fewer than 28 images come before it. Here
            // Count is 11, so i runs from 12 to 29 and adds 18 symbols.
            for (int i = ilPumps.Images.Count + 1; i < numberOfProducts; i++)
                ilPumps.Images.Add(Image.FromFile(picsPath + "Img.Sym.Pump.png"));

            // The connected variants keep the order of indices 1 to 10 and land at 29 to 38.
            ilPumps.Images.Add(Image.FromFile(picsPath + "Img.Prod.Stratos.C.jpg"));
            ilPumps.Images.Add(Image.FromFile(picsPath + "Img.Prod.Stratos.D.C.jpg"));
            ilPumps.Images.Add(Image.FromFile(picsPath + "Img.Prod.TOP.E.C.jpg"));
            ilPumps.Images.Add(Image.FromFile(picsPath + "Img.Prod.TOP.E.D.C.jpg"));
            ilPumps.Images.Add(Image.FromFile(picsPath + "Img.Prod.ILE.C.jpg"));
            ilPumps.Images.Add(Image.FromFile(picsPath + "Img.Prod.DLE.C.jpg"));
            ilPumps.Images.Add(Image.FromFile(picsPath + "Img.Prod.IPE.C.jpg"));
            ilPumps.Images.Add(Image.FromFile(picsPath + "Img.Prod.DPE.C.jpg"));
            ilPumps.Images.Add(Image.FromFile(picsPath + "Img.Prod.Stratos.Giga.C.jpg"));
            ilPumps.Images.Add(Image.FromFile(picsPath + "Img.Prod.Stratos.Giga.D.C.jpg"));
        }

        /// <summary>
        ///     Set the hardware buttons to factory mode
        /// </summary>
        public void ChangeConnectButtonToFactory()
        {
            // UpdateGui calls this whenever factory mode is on; ChangeConnectButtonToDefault loads
            // the normal icon again.
            tsBtnConnect.Image = Image.FromFile(HelperMethods.GetImageDirectory() + "Img.App.FrmConn.ConnectFactory.png");
        }

        /// <summary>
        ///     Set the hardware buttons to default
        /// </summary>
        public void ChangeConnectButtonToDefault()
        {
            tsBtnConnect.Image = Image.FromFile(HelperMethods.GetImageDirectory() + "Img.App.FrmConn.Connect.png");
        }

        /// <summary>
        ///     Initialize the GUI on enter
        /// </summary>
        private void InitGraphicUserInterface()
        {
            // The stored list is restored only when a pump was found. The stored collection is
            // then reset either way, so it is used once and refilled by SaveConnectedListViewItems
            // on close.
            UpdateGui();

            if (Globals.IsPumpFound())
            {
                ReadConnectedListViewItems();
            }

            Globals.ConnectedPumps.Reset();
        }

        /// <summary>
        ///     updates all GUI components
        /// </summary>
        public void UpdateGui()
        {
            // Shown again because Connect hides the label while it works.
            lblConnected.Visible = true;
            _notConnected = Localization.GetAppLocalString("2") + ".";
            _connected = Localization.GetAppLocalString("3") + ": ";
            _applicationName = Localization.GetAppLocalString("0");
            _pump = " " + Localization.GetAppLocalString("4") + " ";
            _pumps = " " + Localization.GetAppLocalString("5");
            _communicationInterrupt = Localization.GetAppLocalString("263");

            // The menu texts are rewritten from the same keys that OnConnectMenuItemClick compares
            // against. This keeps that comparison working after a language change.
            tsBtnCommunicationText.Text = Localization.GetAppLocalString("54");
            tsMiAutoMode.Text = Localization.GetAppLocalString("529");
            tsMiIr455.Text = Localization.GetAppLocalString("531");
            tsMiIr33.Text = Localization.GetAppLocalString("530");
            tsWaitText.Text = Localization.GetAppLocalString("82") + "...";
            // The button Tag values hold the localization keys of their tooltips.
            tsBtnConnect.ToolTipText = Localization.GetAppLocalString(tsBtnConnect.Tag);
            tsBtnConnect.ToolTipText = Localization.GetAppLocalString(tsBtnConnect.Tag);
            tsBtnTerminate.ToolTipText = Localization.GetAppLocalString(tsBtnTerminate.Tag);
            tsBtnBack.ToolTipText = Localization.GetAppLocalString(tsBtnBack.Tag);
            hilfeToolStripMenuItem.Text = Localization.GetAppLocalString("508");

            // Example: with no connection and three list items, the label shows the not-connected
            // text, string 7, " 3" and the plural fragment. Exactly one item uses the singular
            // _pump instead.
            if (!_corePump.ConnectedOverIRInterface)
            {
                lblConnected.ForeColor = Color.Red;
                lblConnected.Text = _notConnected;
                lblConnected.Text += " " + Localization.GetAppLocalString("7") + " " + lvConnect.Items.Count +
                                     ((lvConnect.Items.Count == 1) ? _pump : _pumps);
            }
            else
            {
                // With a connection, the label shows the name that the last successful data read
                // stored in CorePump.
                lblConnected.ForeColor = Color.Black;
                lblConnected.Text = _connected + _corePump.PumpName;
            }

            // If Fertigungsmode is enabled
            if (Globals.TlFactoryMode)
            {
                ChangeConnectButtonToFactory();
            }
        } // end of UpdateGui

        /// <summary>
        ///     Connection configuration
        ///     Connect the IR-Interface to all compatible pumps
        /// </summary>
        private void Connect()
        {
            // Runs synchronously on the UI thread; SetProgressBarValue pumps messages between
            // steps so the bar repaints. Both link probes share cids. The counts start at -1 so a
            // skipped probe can be told apart, and they are clamped to 0 later.
            byte[] cids = new byte[36];
            int irLowData = -1;
            int irFastData = -1;
            int ret = 0;
            int retslow = 0;
            string str = "";

            #region setBusyCursor and initialize GUI elements

            Globals.SetBusyCursor();
            lblConnected.Visible = false;
            lblConnected.Invalidate();

            #endregion

            #region Factory Mode
            // In factory mode the slow link is first put into service mode; the hint says this
            // works only about twenty seconds after power-on. retslow and irLowData from this step
            // are overwritten whenever the slow probe below runs.
            if (Globals.TlFactoryMode)
            {
                retslow = _irSlow.SetServiceMode();
                if (retslow <= 0)
                {
                    irLowData = 0;
                    Globals.FactoryModeEntered = false;
                    Globals.ShowHint2(
                        "Kann den Fertigungsmodus nicht setzen!\r\n" +
                        "Das Setzen von Fertigungsmodus ist nach 20 Sekunden nach Netzein möglich!",
                        Localization.GetAppLocalString("0"),
                        "");
                }
                else
                {
                    irLowData = 1;
                    Globals.FactoryModeEntered = true;
                }

            }
            #endregion

            #region Start connection in Fast Interface Mode
            SetProgressBarValue(ProgressBarStep);
            // Skipped when the IR33 menu item set LockIrFast. Each probe clears
            // FactoryModeEntered, so after any probe it is false even when service mode was set
            // above.
            if (!Globals.LockIrFast)
            {
                Globals.FactoryModeEntered = false;
                ret = _irFast.Connect(ref cids, ref irFastData);
            }
            #endregion

            #region Start connection in Slow Interface Mode
            SetProgressBarValue(50);
            // Skipped when the IR455 menu item set LockIrSlow.
            if (!Globals.LockIrSlow)
            {
                Globals.FactoryModeEntered = false;
                retslow = _irSlow.Connect(ref cids, ref irLowData);
            }
            #endregion

            #region Set Pump Products Images in List View
            // Any positive result counts as success, and a count still at -1 because its probe was
            // skipped becomes 0. Example: fast finds 2 pumps and slow is skipped; this gives
            // IrFastPumps 2, IrSlowPumps 0 and two list items before DataReceived is raised.
            if (ret > 0 || retslow > 0)
            {
                if (irFastData < 0)
                    irFastData = 0;
                if (irLowData < 0)
                    irLowData = 0;

                Globals.IrFastPumps = irFastData;
                Globals.IrSlowPumps = irLowData;

                AddSomePictures2ListView(irLowData, irFastData);
                TransmitEvent();
            }
            else if (retslow < 0 || ret < 0)
            {
                if (retslow < 0)
                    MessageBox.Show(ErrorDecoding.GetCommunicationErrors(retslow, 0), _applicationName);
                else if (ret < 0)
                {
                    MessageBox.Show(ErrorDecoding.GetCommunicationErrors(ret, 0), _applicationName);
                }
            }
            #endregion

            // Progress is hidden and the cursor restored before the exchange that follows.
            SetProgressBarValue(100);
            ResetProgressBar();
            Globals.ResetBusyCursor();

            // The exchange depends on the interface that AddSomePictures2ListView left in
            // CorePump, which is the link of the last item it processed.
            switch (_corePump.CommunicationInterface)
            {
                case CommunicationsInterfaces.IRFast:
                    //Hier ein Dummy Wert senden, zum initialisieren der Seriellen Schnittstelle im IR-Dongle. Vorher kommen sonst "Fremde" Zeichen an.
                    if(_getData != null)
                        _getData.DoSendPumpDummyValue(new byte[] {0xe0, 0xaa, 0x01, 0x20, 0x41, 0x00, 0xef}, 1, "Dummy Umschaltung IR-Fast", ref str, 8257);
                    break;
                // After a slow pump, the dongle sends one slow read, switches to fast and receives
                // the same dummy as in the fast case, so both branches end by talking on the fast
                // link.
                case CommunicationsInterfaces.IRLow:
                    if (_getData != null)
                    {
                        _getData.DoSendPumpDummyValue(new byte[] { 0xe1, 0x5f, 0x70, 0x00, 0xef }, 1, "Fehlerkode", ref str, 112);
                        _getData.DoSwitch2Fast();
                        _getData.DoSendPumpDummyValue(new byte[] { 0xe0, 0xaa, 0x01, 0x20, 0x41, 0x00, 0xef }, 1, "Dummy Umschaltung IR-Fast", ref str, 8257);
                    }
                    break;
            }

            // UpdateGui rewrites this label straight away from the CorePump state.
            lblConnected.Text = _notConnected;
            UpdateGui();
        } // end of Connect

        /// <summary>
        ///     Disconnection configuration
        /// </summary>
        private void Terminate()
        {
            // In factory mode the slow link leaves service mode instead of the fast link being
            // terminated. After the IdleTime pause, the slow link is terminated in both cases.
            if(Globals.TlFactoryMode)
                _irSlow.ServiceModeOff();
            else
                _irFast.Terminate();

            Thread.Sleep(IdleTime);
            _irSlow.Terminate();
            lvConnect.Items.Clear();
            lblConnected.Text = _notConnected;

            // Clears the stored list and the shared pump record, so a later
            // InitGraphicUserInterface has nothing to restore.
            FreeMemory();
            
            lblHint.Visible = false;
            Globals.FactoryModeEntered = false;

            UpdateGui();
        } // end of Terminate

        /// <summary>
        ///     Clear/reset all Values to initial
        /// </summary>
        private void FreeMemory()
        {
            // Empties the stored list before the shared pump record is released.
            Globals.ConnectedPumps.Reset();

            ServiceToolHelper.FreeMemory2(_corePump);
        }

        /// <summary>
        ///     Initiate closing
        /// </summary>
        private void InitClose()
        {
            // The list is always saved, but Close is raised only when a pump is connected and a
            // handler is attached; otherwise the control stays open.
            SaveConnectedListViewItems();

            if (_corePump.ConnectedOverIRInterface && Close != null)
                Close();
        } // end of InitClose

        /// <summary>
        /// Reads the full data of the focused item through the link stored in its Tag. It first
        /// copies the item's address on that link into CorePump.InfraRedAddress, which
        /// GetIrFastData later uses for the equipment number. Items with any other tag return
        /// false.
        /// </summary>
        private bool GetInfraRedData()
        {
            bool success = false;

            //get selected List View Item
            ListViewItemEx lviex = (ListViewItemEx) lvConnect.FocusedItem;

            _corePump.InfraRedAddress = lviex.IrPumpAddress;

            switch ((CommunicationsInterfaces) lviex.Tag)
            {
                case CommunicationsInterfaces.IRLow:
                    success = GetIrLowData(lviex.IrPumpAddress);
                    break;

                case CommunicationsInterfaces.IRFast:
                    success = GetIrFastData(lviex.IrPumpAddress);
                    // For fast pumps, the item keeps the CAN pump type just read; GetImageIndex
                    // later uses it as betrieb.
                    lviex.Betrieb = (int) _corePump.CANPumptype;
                    break;
            }

            return success;
        } // end of GetInfraRedData

        /// <summary>
        ///     Read List View Items to Memoy
        /// </summary>
        private void SaveConnectedListViewItems()
        {
            // The stored items are replaced only when the list is not empty; an empty list leaves
            // Globals.ConnectedPumps as it was.
            if (Globals.ConnectedPumps == null)
                return;

            if (lvConnect.Items.Count > 0)
            {
                // List view has items

                // Reset only if a pump is found
                if(Globals.ConnectedPumps.ItemsCount > 0)
                    Globals.ConnectedPumps.Reset();

                foreach (ListViewItemEx item in lvConnect.Items)
                {
                    Globals.ConnectedPumps.Add(item);
                }
            }
        } // end of SaveConnectedListViewItems

        /// <summary>
        ///     Read Connected List View Items from Mempoy
        /// </summary>
        private void ReadConnectedListViewItems()
        {
            // Rebuilds the list from the stored items and picks plain or connected images. A
            // connected item with index 29 or above keeps it, and indices 1 to 28 get +28, so 3
            // (TOP E) becomes 31. Index 0 is recomputed from the current pump. Items that are not
            // connected go back to plain images, so 31 becomes 3.
            if (Globals.ConnectedPumps == null)
                return;

            lvConnect.Items.Clear();

            ListViewItemEx[] lvi = new ListViewItemEx[Globals.ConnectedPumps.ItemsCount];

            if (Globals.ConnectedPumps.ItemsCount > 0)
            {
                for (int iIst = 0; iIst < Globals.ConnectedPumps.ItemsCount; iIst++)
                {
                    lvi[iIst] = new ListViewItemEx();
                    ListViewItemEx itemsEx = Globals.ConnectedPumps.Out(iIst);
                    lvi[iIst].IrPumpAddress = itemsEx.IrPumpAddress;
                    lvi[iIst].Text = itemsEx.Text;
                    lvi[iIst].Tag = itemsEx.Tag;
                    lvi[iIst].Connected2This = itemsEx.Connected2This;
                    lvi[iIst].ImageIndex = itemsEx.ImageIndex;
                    lvi[iIst].Betrieb = itemsEx.Betrieb;

                    if (lvi[iIst].Connected2This)
                    {
                        // Already a connected image; only the text is refreshed from CorePump.
                        if (itemsEx.ImageIndex >= 29)
                        {
                            int imageIdx = itemsEx.ImageIndex;

                            lvi[iIst].ImageIndex = imageIdx;
                            AddPumpString(lvi, iIst, itemsEx, true);
                        }
                        else if (lvi[iIst].ImageIndex > 0)
                        {
                            // Moves to the connected variant of the same product, for example 1 to
                            // 29.
                            lvi[iIst].ImageIndex = itemsEx.ImageIndex + 28;
                            AddPumpString(lvi, iIst, itemsEx, true);
                        }
                        else
                        {
                            // Index 0 means no product image was known. ModifySelectedListViewItem
                            // returns a computed index only when no list item is focused;
                            // otherwise it rewrites that item and returns 0, so the symbol stays.
                            int imageIdx = ModifySelectedListViewItem(_corePump.PumpName, lvi[iIst].Betrieb,
                                _corePump.CommunicationInterface);
                            if (imageIdx == 0)
                            {
                                // The result is also written back to the stored item.
                                lvi[iIst].ImageIndex = itemsEx.ImageIndex = imageIdx;
                            }
                            else
                            {
                                lvi[iIst].ImageIndex = itemsEx.ImageIndex = imageIdx + 28;
                            }

                            AddPumpString(lvi, iIst, itemsEx, true);
                        }
                    }
                    else
                    {
                        // A connected image on an item that is no longer connected moves back by
                        // 28.
                        if (itemsEx.ImageIndex >= 29)
                        {
                            lvi[iIst].ImageIndex = itemsEx.ImageIndex - 28;
                        }
                        else if (lvi[iIst].ImageIndex > 0)
                        {
                            lvi[iIst].ImageIndex = itemsEx.ImageIndex;
                        }
                        else
                        {
                            lvi[iIst].ImageIndex = itemsEx.ImageIndex;
                        }
                    }

                    lvConnect.Items.Add(lvi[iIst]);
                }
            }
        } // end of ReadConnectedListViewItems

        /// <summary>
        /// Writes the current CorePump name to both the new item and the stored one. With
        /// addEquipmentNumber, both get a second line with the equipment number unless the pump is
        /// on the slow link.
        /// </summary>
        private void AddPumpString(ListViewItemEx[] lvi, int itm, ListViewItemEx lviex, bool addEquipmentNumber)
        {
            lvi[itm].Text = lviex.Text = _corePump.PumpName;
            if (addEquipmentNumber)
            {
                if (_corePump.CommunicationInterface != CommunicationsInterfaces.IRLow)
                {
                    lviex.Text = lviex.Text + "\r\nEq. Nr.: " + _corePump.EquipmentNummer;
                    lvi[itm].Text = lvi[itm].Text + "\r\nEq. Nr.: " + _corePump.EquipmentNummer;
                }
            }
        }

        /// <summary>
        ///     Reset the Progress Bar after communication istiurbed 
        /// </summary>
        private void ResetProgressBar()
        {
            // Hides the wait text and the bar and pumps messages so the change is painted. Any
            // exception is logged under "ResetProgressBar" and not rethrown.
            try
            {
                if (tsWaitText != null)
                {
                    tsWaitText.Visible = false;
                    tsWaitText.Invalidate();
                }
                if (tsProgress != null)
                {
                    tsProgress.Visible = false;
                    tsProgress.Invalidate();
                }
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                ExceptionLogger.ReportException(ex, "ResetProgressBar");
            }
        }

        /// <summary>
        ///  Set progress bar visible and value 
        /// </summary>
        private void SetProgressBarValue(int value)
        {
            // Values above Maximum are clamped, so 150 is shown as the bar maximum.
            tsWaitText.Visible = true;
            tsWaitText.Invalidate();
            tsProgress.Visible = true;
            tsProgress.Value = (value < tsProgress.Maximum) ? value : tsProgress.Maximum;
            tsProgress.Invalidate();

            // Each call blocks about 50 ms and then runs DoEvents so the bar repaints during
            // synchronous reads. DoEvents also dispatches any pending user input at this point.
            Thread.Sleep(50);
            Application.DoEvents();
        }

        /// <summary>
        /// Creates one item per pump found. Indices below irFastData are fast-link pumps at address
        /// itm; the rest are slow-link pumps at itm - irFastData. Example: irFastData 2 and
        /// irLowData 3 give fast addresses 0 and 1, then slow addresses 0, 1 and 2, labelled 1 to
        /// 5.
        /// </summary>
        private void AddSomePictures2ListView(int irLowData, int irFastData)
        {
            lvConnect.Items.Clear();
            ListViewItemEx lvi;
            string pumpname;
            string convPumpname;
            CommunicationsInterfaces fastInterface;
            CommunicationsInterfaces lowInterface;

            int maxItemList = irLowData + irFastData;
            lvConnect.SuspendLayout();

            for (int itm = 0; itm < maxItemList; itm++)
            {
                if (itm < irFastData)
                {
                    lvi = new ListViewItemEx(_pump + (itm + 1), 0)
                    {
                        Tag = CommunicationsInterfaces.IRFast,
                        IrPumpAddress = itm
                    };
                    // CorePump.CommunicationInterface is set to the item's link while the name,
                    // the operating value and the equipment number are read. It is set to None
                    // around ModifySelectedListViewItem and restored afterwards, so after the loop
                    // it holds the link of the last item.
                    fastInterface = _corePump.CommunicationInterface = CommunicationsInterfaces.IRFast;
                    pumpname = _getData.GetPumpName((byte)itm, true);
                    _getData.GetPumpBetriebValue((byte) itm);
                    // For fast pumps, betrieb is the CAN pump type that GetPumpBetriebValue left
                    // in CorePump.
                    lvi.Betrieb = (int)_corePump.CANPumptype;

                    // Only named pumps get the equipment number line that AddServiceData appends.
                    if (!pumpname.Equals(string.Empty))
                        pumpname = AddServiceData(pumpname, itm);

                    _corePump.CommunicationInterface = CommunicationsInterfaces.None;
                    if (!pumpname.Equals(string.Empty))
                    {
                        // The item is added and focused before ModifySelectedListViewItem because
                        // that method edits lvConnect.FocusedItem.
                        lvConnect.Items.Add(lvi);
                        lvConnect.Items[lvConnect.Items.Count - 1].Focused = true;
                        ModifySelectedListViewItem(pumpname, lvi.Betrieb, fastInterface);
                        _corePump.CommunicationInterface = CommunicationsInterfaces.IRFast;
                    }
                    else
                    {
                        // A pump without a name is shown with localized string 4 and its list
                        // number.
                        pumpname = Localization.GetAppLocalString("4") + " " + (itm + 1);
                        lvConnect.Items.Add(lvi);
                        lvConnect.Items[lvConnect.Items.Count - 1].Focused = true;
                        ModifySelectedListViewItem(pumpname, lvi.Betrieb, fastInterface);
                        _corePump.CommunicationInterface = CommunicationsInterfaces.IRFast;
                    }
                }
                else
                {
                    lvi = new ListViewItemEx(_pump + (itm + 1), 0)
                    {
                        Tag = CommunicationsInterfaces.IRLow,
                        IrPumpAddress = itm - irFastData
                    };
                    // The slow-link name is read with the address relative to the slow pumps.
                    lowInterface = _corePump.CommunicationInterface = CommunicationsInterfaces.IRLow;
                    pumpname = _getData.GetPumpName((byte) (itm - irFastData), true);
                    // Calmera names are converted, and the original name is kept when the
                    // conversion returns nothing.
                    if (Globals.BrandType == (int) Globals.BrandTypes.Calmera)
                    {
                        convPumpname = HelperMethods.GetCalmeraName(pumpname);
                        pumpname = (string.IsNullOrEmpty(convPumpname)) ? pumpname : convPumpname;
                    }
                    _getData.GetPumpBetriebValue((byte) (itm - irFastData));
                    // For slow pumps, betrieb is the slow pump type plus one.
                    lvi.Betrieb = (int) _corePump.Pumpentype + 1;
                    _corePump.CommunicationInterface = CommunicationsInterfaces.None;
                    if (!pumpname.Equals(string.Empty))
                    {
                        lvConnect.Items.Add(lvi);
                        lvConnect.Items[lvConnect.Items.Count - 1].Focused = true;
                        ModifySelectedListViewItem(pumpname, lvi.Betrieb, lowInterface);
                        _corePump.CommunicationInterface = CommunicationsInterfaces.IRLow;
                    }
                    else
                    {
                        pumpname = Localization.GetAppLocalString("4") + " " + (itm + 1);
                        lvConnect.Items.Add(lvi);
                        lvConnect.Items[lvConnect.Items.Count - 1].Focused = true;
                        ModifySelectedListViewItem(pumpname, lvi.Betrieb, lowInterface);
                        _corePump.CommunicationInterface = CommunicationsInterfaces.IRLow;
                    }
                }
            }

            lvConnect.ResumeLayout();
        }

        /// <summary>
        /// Reads the full slow-link data set into CorePump. The request address byte is 4 shifted
        /// left by 4, which is 64, plus the pump address, so address 3 gives 67. A failed mandatory
        /// read returns false with the pump not connected, because ResetData cleared
        /// ConnectedOverIRInterface.
        /// </summary>
        private bool GetIrLowData(int irPumpAdress)
        {
            byte irPump = 4;
            irPump <<= 4;
            irPump += (byte) irPumpAdress;

            SetProgressBarValue(1);

            string rxStr = "";
            int intVal = 0;
            int rxInt = 0;

            // switch coms interface from fast to slow 
            if (_corePump.CommunicationInterface == CommunicationsInterfaces.IRFast)
                _irSlow.Switch2Slow();

            // Clears values from a previously read pump before the new reads start.
            ResetData();

            _corePump.CommunicationInterface = CommunicationsInterfaces.IRLow;

            SetProgressBarValue(ProgressBarStep);

            // read name of pump
            string productCode = _getData.GetPumpName((byte) irPumpAdress, false);
            // An empty or unrecognized product code leaves the family at None, and the pump is
            // refused with hint 435.
            SetPumpenFamilie(productCode);

            //check if valid pump
            if (_corePump.PumpenFamilie == PumpenFamilie.None)
            {
                Globals.ShowHint2(Localization.GetAppLocalString("435"), Localization.GetAppLocalString("0"), "");
                return false;
            }
            intVal = (int) _getData.GetPumpValue(new byte[] {0xe1, irPump, 0x60, 0x00, 0xef}, 1, "Pumpentyp", ref rxStr, 96, ref rxInt, 1);
            if (intVal != CommunicationError)
            {
                _corePump.Pumpentype = (Pumptype) intVal;
            }
            else
            {
                return false;
            }
            SetProgressBarValue(20);
            intVal = (int) _getData.GetPumpValue(new byte[] {0xe1, irPump, 0x50, 0x00, 0xef}, 1, "Regelart", ref rxStr, 80, ref rxInt, 1);
            if (intVal != CommunicationError)
            {
                _corePump.IrLowRegelart = (Regelarten) intVal;
            }
            else
            {
                Globals.ShowHint(Localization.GetAppLocalString("249") + ": " + Localization.GetAppLocalString("53"), Localization.GetAppLocalString("0"), "");
                return false;
            }
            SetProgressBarValue(30);
            intVal = (int) _getData.GetPumpValue(new byte[] {0xe1, irPump, 0x63, 0x00, 0xef}, 1, "Software Version Master", ref rxStr, 99, ref rxInt, 3);
            if (intVal != CommunicationError)
            {
                // The reply holds the major number above the low byte and the minor number in it;
                // the minor is padded to two digits. Example: 0x0305 gives "3.05" and 0x030C gives
                // "3.12".
                _corePump.SoftwareVersion = Convert.ToInt32(intVal >> 8) + ".";
                if (Convert.ToInt32(intVal & 0xff) < ProgressBarStep)
                    _corePump.SoftwareVersion += "0" + Convert.ToInt32(intVal & 0xff);
                else
                    _corePump.SoftwareVersion += Convert.ToInt32(intVal & 0xff);
            }
            else
            {
                return false;
            }

            // Only double pumps read a slave version.
            if (_corePump.Pumpentype == Pumptype.Doublepump)
            {
                intVal = (int) _getData.GetPumpValue(new byte[] {0xe1, irPump, 0x64, 0x00, 0xef}, 1, "Software Version Slave", ref rxStr, 99, ref rxInt, 3);
                if (intVal != CommunicationError)
                {
                    _corePump.SoftwareVersionSlave = Convert.ToInt32(intVal >> 8) + ".";
                    if (Convert.ToInt32(intVal & 0xff) < ProgressBarStep)
                        _corePump.SoftwareVersionSlave += "0" + Convert.ToInt32(intVal & 0xff);
                    else
                        _corePump.SoftwareVersionSlave += Convert.ToInt32(intVal & 0xff);
                }
                else
                {
                    return false;
                }
            }
            SetProgressBarValue(40);
            if (!_getData.GetPumpSollwertValue())
                return false;
            if (!_getData.GetPumpOnValue())
                return false;
            SetProgressBarValue(60);
            if (!_getData.GetPumpKeyValue())
                return false;
            SetProgressBarValue(70);
            // The result of the error read is not checked on this link.
            _getData.GetPumpErrorValue();
            SetProgressBarValue(80);
            // Only Stratos pumps read the auto-night mode, and any non-zero result here aborts.
            if ((_corePump.PumpenFamilie == PumpenFamilie.Stratos))
                if (_getData.GetPumpAutoNightMode() != 0)
                    return false;
            SetProgressBarValue(90);

            // A non-zero first reply means PLR. A zero reply leads to a second query, and if that
            // succeeds the module is Analog with AnalogEingangAn set to 0 or 1. A failed query at
            // either step gives None.
            intVal = (int) _getData.GetPumpValue(new byte[] { 0xe1, irPump, 0x51, 0x01, 0x08, 0xef }, 1, "PLR", ref rxStr, 81, ref rxInt, 1);
            if(intVal != CommunicationError)
            {
                if(intVal != 0)
                {
                    _corePump.InterfaceModule = InterfaceModule.PLR;
                }
                else
                {
                    intVal = (int) _getData.GetPumpValue(new byte[] { 0xe1, irPump, 0x51, 0x01, 0x09, 0xef }, 1, "0-10V", ref rxStr, 81, ref rxInt, 1);
                    if(intVal != CommunicationError) {
                        _corePump.AnalogEingangAn = (intVal==0)? 0 : 1;
                        _corePump.InterfaceModule = InterfaceModule.Analog;
                    } else _corePump.InterfaceModule = InterfaceModule.None;
                }
            }
            else _corePump.InterfaceModule = InterfaceModule.None;
            if (_corePump.Pumpentype == Pumptype.Doublepump)
            {
                if (!_getData.GetPumpDPOperationValue())
                    return false;
            }

            // The Calmera name, when available, is stored as PumpName, while the label shows the
            // raw product code.
            if (!string.IsNullOrEmpty(productCode))
            {
                if (Globals.BrandType == (int) Globals.BrandTypes.Calmera)
                {
                    string convesionString = HelperMethods.GetCalmeraName(productCode);
                    _corePump.PumpName = (string.IsNullOrEmpty(convesionString)) ? productCode : convesionString;
                }
                else
                {
                    _corePump.PumpName = productCode;
                }
                _corePump.ConnectedOverIRInterface = true;
                lblConnected.Text = _connected + productCode;
                tsCommuniaktion.Focus();
            }
            // Reset to -1 after a slow-link read.
            _corePump.ErrorDetection = -1;
            
            SetProgressBarValue(100);
            _getData.GetStickSoftwareVersion();
            return true;
        }

        /// <summary>
        /// Clears the listed fields so a failed read sequence does not leave values from an earlier
        /// pump, and sets ConnectedOverIRInterface to false. PumpenFamilie, PumpName,
        /// SoftwareVersionSlave and EquipmentNummer are not reset here.
        /// </summary>
        private void ResetData()
        {
            _corePump.CANPumptype = CANPumptype.None;
            _corePump.CANRegelart = CANRegelarten.None; 
            _corePump.AnalogEingangAn = 0;
            _corePump.InterfaceModule = InterfaceModule.None;
            _corePump.HasError = false;
            _corePump.ErrorCode = 0; 
            _corePump.AutoNight = -1;
            _corePump.IrLowRegelart = Regelarten.None;
            _corePump.KeyAn = false;
            _corePump.MaximumValue = 0.0f; 
            _corePump.MinimumValue = 0.0f; 
            _corePump.ConnectedOverIRInterface = false; 
            _corePump.PumpeAn = false;
            _corePump.Pumpentype = Pumptype.None;
            _corePump.SetValue = 0.0f; 
            _corePump.SoftwareVersion = ""; 
            _corePump.TLFamily = TLFamily.None;
        }

        /// <summary>
        /// Classifies a slow-link product code by its lower-case prefix; the first matching branch
        /// wins. No match leaves the family at None with a Generic identifier. The second test
        /// looks for "giga" starting at the ninth character.
        /// </summary>
        private void SetPumpenFamilie(string pumpName)
        {
            _corePump.PumpenFamilie = PumpenFamilie.None;
            _corePump.PumpIdentifier = PumpIdentifier.Generic;
            if(pumpName.Equals(string.Empty))
                return;
            
            if (pumpName.ToLower().StartsWith("giga")
                || (pumpName.Length > 8 && pumpName.ToLower().Remove(0, 8).StartsWith("giga"))
                || pumpName.ToLower().StartsWith("ixens"))
            {
                _corePump.PumpenFamilie = PumpenFamilie.ILE;
            }
            else if (pumpName.ToLower().StartsWith("st")
                     || pumpName.ToLower().StartsWith("si") && _corePump.PumpenFamilie != PumpenFamilie.ILE)
            {
                _corePump.PumpenFamilie = PumpenFamilie.Stratos;
            }
            else if (pumpName.ToLower().StartsWith("to")
                     || pumpName.ToLower().StartsWith("sx")
                     || pumpName.ToLower().StartsWith("dx"))
            {
                _corePump.PumpenFamilie = PumpenFamilie.TOPE;
            }
            else if (pumpName.ToLower().StartsWith(ILE)
                     || pumpName.ToLower().StartsWith(DLE)
                     || pumpName.ToLower().StartsWith("sie")
                     || pumpName.ToLower().StartsWith("die"))
            {
                _corePump.PumpenFamilie = PumpenFamilie.ILE;
            }
            else if (pumpName.ToLower().StartsWith(IPE) || pumpName.ToLower().StartsWith(DPE)
                     || pumpName.ToLower().StartsWith("lre")
                     || pumpName.ToLower().StartsWith("jre"))
            {
                _corePump.PumpenFamilie = PumpenFamilie.ILE; //- Punpe IPE u. DPE haben die selben Funktionen wie eine Giga
            }
            else if (pumpName.ToLower().StartsWith(ICT) || pumpName.ToLower().StartsWith(DCT))
            {
                _corePump.PumpenFamilie = PumpenFamilie.ILE; //  --> Alle GIGA ICT Pumpen auch "ILE" einordnen 
            }
        }

        /// <summary>
        /// Reads the full fast-link data set into CorePump for the pump at irPumpAdress. It
        /// switches the dongle to fast first if CorePump says it is on slow. Most failed reads
        /// return false and leave the pump not connected.
        /// </summary>
        private bool GetIrFastData(int irPumpAdress)
        {
            string rxStr = "";
            string source = "";
            int intVal = 0;
            int rxInt = 0;
            int index = 0;

            SetProgressBarValue(1);

            #region  switch fast/low
            if (_corePump.CommunicationInterface == CommunicationsInterfaces.IRLow)
            {
                _getData.DoSwitch2Fast();
            }
            #endregion

            _corePump.CommunicationInterface = CommunicationsInterfaces.IRFast;

            ResetData();
            SetProgressBarValue(14);

            intVal = (int) _getData.GetPumpValue(new byte[] {0xe0, (byte) irPumpAdress, 0x01, 0x21, 0x82, 0x01, 0xef}, 1, "Pumpenart", ref rxStr, 8578, ref rxInt, 3);
            if (intVal != CommunicationError)
            {
                // The family comes from the part above the low byte: below 32 is Stratos, 32 to 63
                // is ILE, 64 to 95 is MVIE and 193 is a service panel, which is refused. Example:
                // 0x2105 gives 33, so ILE. Other values leave PumpenFamilie as it was, because
                // ResetData does not clear it. The full reply is kept as CanPumpType.
                index = Convert.ToInt32(intVal);
                index >>= 8;

                if (index < 32)
                {
                    _corePump.PumpenFamilie = PumpenFamilie.Stratos;
                }
                else if (index >= 32 && index < 64)
                {
                    _corePump.PumpenFamilie = PumpenFamilie.ILE;
                }
                else if (index >= 64 && index < 96)
                {
                    _corePump.PumpenFamilie = PumpenFamilie.MVIE;
                }
                else if (index == 193)
                {
                    _corePump.PumpenFamilie = PumpenFamilie.ServicePanel;
                }

                _corePump.CanPumpType = Convert.ToInt32(intVal);
                if (_corePump.PumpenFamilie == PumpenFamilie.ServicePanel)
                {
                    Globals.ShowHint2(Localization.GetAppLocalString("435"), Localization.GetAppLocalString("0"), "");
                    return false;
                }
            }
            else
            {
                return false;
            }

            // The name is read now but applied only at the end, after all reads have passed.
            source = _getData.GetPumpName((byte) irPumpAdress, false);
            intVal = (int) _getData.GetPumpValue(new byte[] { 0xe0, (byte) irPumpAdress, 0x01, 0x20, 0x6e, 0x00, 0xef }, 1, "Pumpentyp", ref rxStr, 8302, ref rxInt, 3);
            if (intVal != CommunicationError)
            {
                _corePump.CANPumptype = (CANPumptype) intVal;
            }
            else
            {
                return false;
            }
            SetProgressBarValue(28);
            intVal = (int) _getData.GetPumpValue(new byte[] {0xe0, (byte) irPumpAdress, 0x01, 0x20, 0x41, 0x00, 0xef}, 1, "Regelart", ref rxStr, 8257, ref rxInt, 1);
            if (intVal != CommunicationError)
            {
                _corePump.CANRegelart = (CANRegelarten) intVal;
            }
            else
            {
                return false;
            }
            SetProgressBarValue(42);
            SetProgressBarValue(56);

            intVal = (int) _getData.GetPumpValue(new byte[] { 0xe0, (byte) irPumpAdress, 0x01, 0x21, 0x86, 0x01, 0xef }, 1, "Software Version Master", ref rxStr, 8582, ref rxInt, 3);
            if (intVal != CommunicationError)
            {
                _corePump.SoftwareVersion = Convert.ToInt32(intVal >> 8) + ".";
                if (Convert.ToInt32(intVal & 0xff) < ProgressBarStep)
                    _corePump.SoftwareVersion += "0" + Convert.ToInt32(intVal & 0xff);
                else
                    _corePump.SoftwareVersion += Convert.ToInt32(intVal & 0xff);
            }
            else
            {
                return false;
            }

            // Every pump type other than SinglePumpe also reads the slave version, formatted like
            // the master version.
            if (_corePump.CANPumptype != CANPumptype.SinglePumpe)
            {
                intVal = (int) _getData.GetPumpValue(new byte[] { 0xe0, (byte) irPumpAdress, 0x01, 0x21, 0x86, 0x02, 0xef }, 1, "Software Version Slave", ref rxStr, 8582, ref rxInt, 3);
                if (intVal != CommunicationError)
                {
                    _corePump.SoftwareVersionSlave = Convert.ToInt32(intVal >> 8) + ".";
                    if (Convert.ToInt32(intVal & 0xff) < ProgressBarStep)
                        _corePump.SoftwareVersionSlave += "0" + Convert.ToInt32(intVal & 0xff);
                    else
                        _corePump.SoftwareVersionSlave += Convert.ToInt32(intVal & 0xff);
                }
                else
                {
                    return false;
                }
            }

            SetProgressBarValue(70);

            // The reply is cast to InterfaceModule. Analog modules read the analog value with its
            // result ignored, while a failed BMS control read for CAN or PLR aborts.
            intVal = (int) _getData.GetPumpValue(new byte[] { 0xe0, (byte) irPumpAdress, 0x01, 0x20, 0x76, 0x00, 0xef }, 1, "IF-Modul", ref rxStr, 8310, ref rxInt, 1);
            if(intVal != CommunicationError)
            {
                _corePump.InterfaceModule = (InterfaceModule)intVal;
                switch(_corePump.InterfaceModule)
                {
                    case InterfaceModule.Analog:
                        _getData.GetPumpAnalogValue(ref rxInt);
                        break;
                    case InterfaceModule.CAN:
                        if(!_getData.GetPumpBMSControlValue(ref rxInt))
                            return false;
                        break;
                    case InterfaceModule.PLR:
                        if(!_getData.GetPumpBMSControlValue(ref rxInt))
                            return false;
                        break;
                }
            }
            else
            {
                return false;
            }

            SetProgressBarValue(84);
            if (!_getData.GetPumpErrorValue())
                return false;

            if (_corePump.PumpenFamilie == PumpenFamilie.Stratos)
            {
                intVal = _getData.GetPumpAutoNightMode();
                // Only 0 and 1 are accepted as auto-night replies on this link.
                if (intVal != 0 && intVal != 1)
                    return false;

            }
            if (!_getData.GetPumpErrorDetectionValue())
                return false;
            if (!_getData.GetPumpOnValue())
                return false;
            if (!_getData.GetPumpKeyValue())
                return false;
            SetProgressBarValue(98);

            // Only users who already hold the service or developer right write the service mode
            // and read it back. A reply above 3 sets InfraRedServiceRight.
            if ((Globals.InfraRedServiceRight) || (Globals.InfraRedDeveloperRight))
            {
                string rxDummy = "";
                _getData.SetPumpValue(new byte[] { 0xe0, (byte) irPumpAdress, 0x11, 0x24, 0x02, 0x00, 0xef }, "Service Modus schreiben", ref rxDummy);
                intVal = (int) _getData.GetPumpValue(new byte[] { 0xe0, (byte) irPumpAdress, 0x01, 0x24, 0x08, 0x00, 0xef }, 1, "Service Modus lesen", ref rxStr, 9224, ref rxInt, 1);
                if ((intVal != CommunicationError) && (intVal > 3))
                    Globals.InfraRedServiceRight = true;
            }

            if (_corePump.CANPumptype == CANPumptype.Doublepump)
                if (!_getData.GetPumpDPOperationValue())
                    return false;

            if (!_getData.ReadPumpProfileRevision())
                return false;

            // ILE and MVIE pumps need extra reads, and any failure among them aborts.
            if ((_corePump.PumpenFamilie == PumpenFamilie.ILE) || (_corePump.PumpenFamilie == PumpenFamilie.MVIE))
            {
                if (!_getData.ReadDryRunnerExtSetvalueSensor())
                    return false;

                if (!_getData.ReadDryRunnerExtPressureSensor())
                    return false;

                if (!_getData.ReadPumpMaxSpeed())
                    return false;

                if (!_getData.ReadPumpOperatingValue())
                    return false;

                if (!_getData.GetPumpAnalogValue(ref rxInt))
                    return false;

                if(!_getData.ReadTLPumpFamily())
                    return false;
            }

            if (!_getData.GetPumpSollwertValue())
                return false;

            if (!_getData.ReadPumpIFModuleControl())
                return false;

            // Uses the address that GetInfraRedData stored. The returned text is discarded; only
            // the stored equipment number matters here.
            AddServiceData("", _corePump.InfraRedAddress);

            // An empty name still returns true, but the pump counts as connected only in
            // DebugUiMode, where it is named "unknown product".
            if (!source.Equals(""))
            {
                _corePump.PumpName = source;
                _corePump.ConnectedOverIRInterface = true;
                lblConnected.Text = _connected + source;
                tsCommuniaktion.Focus();
            }
            else if (Globals.DebugUiMode)
            {
                _corePump.PumpName = "unknown product";
                _corePump.ConnectedOverIRInterface = true;
                lblConnected.Text = _connected + source;
                tsCommuniaktion.Focus();
            }
            _getData.GetStickSoftwareVersion();
            SetProgressBarValue(100);
            return true;
        }

        /// <summary>
        /// Reads the equipment number and stores it, also as a string in Globals, when the read did
        /// not fail. The line "Eq. Nr." is appended unless the link is slow. After a failed read it
        /// uses whatever number CorePump already held, for example name plus "\r\nEq. Nr.: 12345".
        /// </summary>
        private string AddServiceData(string pumpename, int iraddress)
        {
            string rxStr = "";
            int intVal = 0;

            uint eqNummer;
            long rxEqNummer = (long)_getData.GetPumpValue(new byte[] { 0xe0, (byte) iraddress, 0x01, 0x26, 0x02, 0x01, 0xef }, 1, "Equipment Nummer", ref rxStr, 9730, ref intVal, 5);
            // The unsigned copy is made before the error check and is used only when the read did
            // not fail.
            eqNummer = (uint) rxEqNummer;
            if (rxEqNummer != CommunicationError)
            {
                _corePump.EquipmentNummer = eqNummer;
                Globals.EquipmentNumber = _corePump.EquipmentNummer.ToString();
            }
            if (_corePump.CommunicationInterface != CommunicationsInterfaces.IRLow)
                pumpename += "\r\nEq. Nr.: " + _corePump.EquipmentNummer;
            return pumpename;
        }

        /// <summary>
        /// With a focused item, it sets that item's text and image and returns 0. Without one, it
        /// changes nothing and returns the computed image index, which ReadConnectedListViewItems
        /// relies on.
        /// </summary>
        private int ModifySelectedListViewItem(string pumpename, int betrieb, CommunicationsInterfaces comInterface)
        {
            // modify pumpename
            if (lvConnect.FocusedItem != null) 
            {
                if (comInterface == CommunicationsInterfaces.IRLow) // low infrared
                {
                    // On the slow link, names containing these fragments do not replace the item
                    // text.
                    if (!(pumpename.ToLower().Contains("mhie") || pumpename.ToLower().Contains("mvie") || pumpename.ToLower().Contains("mxie") || pumpename.ToLower().Contains("mvise")))
                    {
                        lvConnect.FocusedItem.Text = pumpename;
                    }
                }
                else // fast infrared
                {
                    lvConnect.FocusedItem.Text = pumpename;
                }
            }

            //modify imageindex
            if (lvConnect.FocusedItem != null)
                lvConnect.FocusedItem.ImageIndex = (GetImageIndex(pumpename, betrieb));
            else
                return GetImageIndex(pumpename, betrieb);
            
            return 0;
        }

        /// <summary>
        ///     Set the produkt picture index
        /// </summary>
        /// <param name="pumpName"></param>
        /// <param name="betrieb"></param>
        /// <returns></returns>
        private int GetImageIndex(string pumpName, int betrieb)
        {
            // Maps a name prefix and betrieb to an ImageList index. Within each family, betrieb 1
            // is the single-pump image, any other value except CommunicationError is the double
            // image, and the error value gives 0. The pairs are Giga 9/10, Stratos 1/2, TOP E 3/4,
            // ILE/DLE 5/6 and IPE/DPE 7/8.
            if (pumpName.ToLower().StartsWith("giga")
                || (pumpName.Length > 8 && pumpName.ToLower().Remove(0, 8).StartsWith("giga"))
                || pumpName.ToLower().StartsWith("ixens")
                || pumpName.ToLower().StartsWith("hel")
                || pumpName.ToLower().StartsWith("nex")
                )
            {
                if (betrieb == 1)
                {
                    return 9;
                }
                else if (betrieb != CommunicationError)
                {
                    // ProgressBarStep is 10, the Giga double-pump image.
                    return ProgressBarStep;
                }
                else
                {
                    return 0;
                }
            }
            else if (pumpName.ToLower().StartsWith("st") || pumpName.ToLower().StartsWith("sir")) //stratos
            {
                if (betrieb == 1) // single pump
                {
                    return 1;
                }
                else if (betrieb != CommunicationError)
                {
                    return 2;
                }
                else
                {
                    return 0;
                }
            }
            else if (pumpName.ToLower().StartsWith("to") || pumpName.ToLower().StartsWith("sx") || pumpName.ToLower().StartsWith("dx")) //stratos TOP-E
            {
                if (betrieb == 1) // single pump
                {
                    return 3;
                }
                else if (betrieb != CommunicationError)
                {
                    return 4;
                }
                else
                {
                    return 0;
                }
            }
            else if (pumpName.ToLower().StartsWith(ILE) || pumpName.ToLower().StartsWith(DLE) || pumpName.ToLower().StartsWith("sie")
                || pumpName.ToLower().StartsWith("die")) // stratos ILE/DLE
            {
                if (betrieb == 1) // single pump
                {
                    return 5;
                }
                else if (betrieb != CommunicationError)
                {
                    return 6;
                }
                else
                {
                    return 0;
                }
            }
            else if (pumpName.ToLower().StartsWith(IPE) || pumpName.ToLower().StartsWith(DPE) || pumpName.ToLower().StartsWith(ICT) || pumpName.ToLower().StartsWith(DCT)
                || pumpName.ToLower().StartsWith("lre") || pumpName.ToLower().StartsWith("jre")) //stratos IPE/DPE
            {
                if (betrieb == 1) // single pump
                {
                    return 7;
                }
                else if (betrieb != CommunicationError)
                {
                    return 8;
                }
                else
                {
                    return 0;
                }
            }
            else if (pumpName.ToLower().StartsWith(MVIE)) //MXIE
            {
                // Names starting with "mv" always get the IPE image, whatever betrieb is.
                return 7; //IPE Bild
            }

            // Unmatched names get the generic symbol at index 0.
            return 0;
        }

        /// <summary>
        /// Raised from Connect after the list has been filled, only when a handler is attached.
        /// </summary>
        private void TransmitEvent()
        {
            if (DataReceived != null)
                DataReceived();
        }

        #endregion //private methods

        #region public eventhandling for mainform

        public delegate void OnDataReceivedEventHandler();

        public delegate void OnClose();

        /// <summary>
        /// Tells the owner that pumps were found and listed.
        /// </summary>
        public event OnDataReceivedEventHandler DataReceived;

        /// <summary>
        /// Raised by InitClose once a pump is connected.
        /// </summary>
        public event OnClose Close;

        #endregion

        #region eventhandling for inner click

        private void OnBtnConnect(object sender, EventArgs e)
        {
            // Connect runs only when the dongle is reported as inserted; otherwise the click does
            // nothing.
            if (Globals.DongleInserted)
                Connect();
        }

        private void OnBtnTerminateClick(object sender, EventArgs e)
        {
            Terminate();
        }

        private void OnBtnCloseClick(object sender, EventArgs e)
        {
            InitClose();
        }

        private void OnLvConnectItemActivate(object sender, EventArgs e)
        {
        }

        /// <summary>
        ///     Right clicked on help Request on toolstrip button.
        ///     open context menu strip with help button
        /// </summary>
        /// <param name="sender">Toolstrip Button</param>
        /// <param name="e"></param>
        private void ContextHelpStripMouseUp(object sender, MouseEventArgs e)
        {
            // Only a right click opens the help menu, placed 5 pixels past the click point within
            // the clicked toolbar item.
            if (e.Button == MouseButtons.Right)
            {
                lorrobex_help.ButtonNotice(sender, e);
                ToolStripItem btn = (ToolStripItem) sender;
                contextHelpStrip.Show(tsCommuniaktion, btn.Bounds.X + e.X + 5, btn.Bounds.Y + e.Y + 5);
            }
        }

        /// <summary>
        ///     Request help for button
        /// </summary>
        /// <param name="sender">Help context menue strip item</param>
        /// <param name="e"></param>
        private void HilfeToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Opens help for the number held in Globals.ButtonHelpNumber.
            lorrobex_help.OpenHelp((uint) Globals.ButtonHelpNumber);
        }

        /// <summary>
        ///     Changes the connection method. Handles the dropdown menü
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnConnectMenuItemClick(object sender, EventArgs e)
        {
            // The clicked item is identified by its localized text, so these keys must match the
            // ones UpdateGui assigns.
            string itemText = ((ToolStripMenuItem) sender).Text;

            foreach (var toolStripItem in tsBtnConnect.DropDownItems)
            {
                ToolStripMenuItem item = (ToolStripMenuItem) toolStripItem;
                item.Checked = false;
            }

            // Example: choosing IR455 sets LockIrSlow, so the next Connect skips the slow probe;
            // IR33 sets LockIrFast and skips the fast probe; Automatic Mode clears both.
            if (itemText == Localization.GetAppLocalString("529"))
            {
                tsMiAutoMode.Checked = true;
                Globals.LockIrFast = false;
                Globals.LockIrSlow = false;
            }
            if (itemText == Localization.GetAppLocalString("531"))
            {
                tsMiIr455.Checked = true;
                Globals.LockIrSlow = true;
                Globals.LockIrFast = false;

            }
            if (itemText == Localization.GetAppLocalString("530"))
            {
                tsMiIr33.Checked = true;
                Globals.LockIrSlow = false;
                Globals.LockIrFast = true;
            }
        } // end of OnConnectMenuItemClick

        /// <summary>
        /// a pump j is selected: the get fastIr data mode is activated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LvConnectMouseClick(object sender, MouseEventArgs e)
        {
            string rxStr = "";
            int intVal = 0;

            // A single click switches the dongle to the clicked pump's link and sends one query to
            // that pump; the reply is not used.
            ListViewItemEx item = lvConnect.GetItemAt(e.X, e.Y) as ListViewItemEx;
            
            if (item != null)
            {
                // A Tag that is not an interface value falls back to the enum's zero value.
                CommunicationsInterfaces tag = (item.Tag is CommunicationsInterfaces) ? (CommunicationsInterfaces)(item.Tag) : 0;
                switch (tag)
                {
                    case CommunicationsInterfaces.IRFast:
                        if (_corePump.CommunicationInterface == CommunicationsInterfaces.IRLow)
                        {
                            _getData.DoSwitch2Fast();
                            _corePump.CommunicationInterface = CommunicationsInterfaces.IRFast;
                        }
                        _getData.GetPumpValue(
                            new byte[] { 0xe0, (byte) item.IrPumpAddress, 0x01, 0x21, 0x82, 0x01, 0xef }, 1, "Pumpenart", ref rxStr, 8578, ref intVal, 3);
                        break;

                    case CommunicationsInterfaces.IRLow:
                        if (_corePump.CommunicationInterface == CommunicationsInterfaces.IRFast)
                        {
                            _irSlow.Switch2Slow();
                            _corePump.CommunicationInterface = CommunicationsInterfaces.IRLow;
                        }

                        // Same slow address byte as in GetIrLowData: 64 plus the pump address.
                        byte irPump = 4;
                        irPump <<= 4;
                        irPump += (byte) item.IrPumpAddress;
                        _getData.GetPumpValue(new byte[] { 0xe1, irPump, 0x60, 0x00, 0xef }, 1, "Pumpentyp", ref rxStr, 96, ref intVal, 1);
                        break;
                }
            }
        } // end of LvConnectMouseClick

        /// <summary>
        ///     retrieve all pump data via Infrared
        /// </summary>
        private void LvConnectMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Reads the clicked pump's full data and closes the control on success.
            ListViewItemEx item = lvConnect.GetItemAt(e.X, e.Y) as ListViewItemEx;

            if (item != null)
            {
                // When no pump is found anymore, the connection is torn down instead of read.
                if (!Globals.IsPumpFound())
                {
                    Terminate();
                    UpdateGui();
                    return;
                }

                lblHint.Visible = false;

                if (GetInfraRedData())
                {
                    lblHint.Visible = false;
                    // Only the focused item is marked Connected2This; ReadConnectedListViewItems
                    // uses this mark to choose the connected image next time.
                    foreach (ListViewItemEx itm in lvConnect.Items)
                        itm.Connected2This = itm.Focused;


                    Globals.PumpNameGlobal = _corePump.PumpName;
                    // Saves the list and raises Close when the pump is connected.
                    OnBtnCloseClick(null, null);
                } // end of if ... data from IR was ok
                else
                {
                    // On failure the progress display is hidden and the communication-interrupt
                    // hint is shown, and the control stays open.
                    tsProgress.Value = 0;
                    tsProgress.Visible = false;
                    tsWaitText.Visible = false;
                    lblHint.Visible = true;
                    lblHint.Text = _communicationInterrupt;
                }
            } // end of if... some item found
        } // end of LvConnectMouseDoubleClick

        #endregion //eventhandling for inner click
    } // end of ConnectControl
}
