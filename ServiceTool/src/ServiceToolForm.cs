/*
 * Main window that finds the IR stick's serial port, builds the IR, CAN and flash objects around
 * one shared SerialPort, and hosts a connect view, a pump document and an operation tree in a dock
 * panel. Startup runs in two stages: the constructor loads brand, language, firm info, images, the
 * USB detector and the port name, and OnLoad then sets rights, opens the port, creates the serial
 * objects and GetData, and shows the connect view. Closing the connect view builds the pump
 * document and the tree, and the connect button tears that document down and opens a new connect
 * view. Rights, logging, cyclic scan, dongle and update state live in Globals flags that the
 * toolbar and USB handlers read and set. An idle timer marks the pump disconnected after 5 minutes
 * without a data transfer.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using ServiceTool.Core;
using ServiceTool.Data.Helper;
using ServiceTool.GUI_Forms;
using ServiceTool.SerialInterface;
using ServiceTool.Util;
using static ServiceTool.Util.Utils;
using WeifenLuo.WinFormsUI.Docking;

#endregion

namespace ServiceTool
{
    public class ServiceToolForm : Form
    {
        #region Private Members

        /// <summary>
        /// The idle timeout in milliseconds: 300000 ms is 5 minutes. ResetTimer restarts it on
        /// every data transfer, so the pump counts as disconnected only after 5 minutes without any
        /// transfer.
        /// </summary>
        private const int ConnectionInterval = 300000;
        #region old file

        /// <summary>
        /// One pump object for the whole form. It is handed to GetData, every PumpExplorer, the
        /// operation tree, the wizard, the settings dialog and the special commands dialog, so all
        /// of them read and change the same connection state.
        /// </summary>
        private readonly CorePump _corePump = new CorePump();
        /// <summary>
        /// The single port object that SlowIRSerial, FastIRSerial and SerialFlash all receive. The
        /// USB handlers close, dispose or rename this same object, and UsbDetectorDeviceArrived
        /// creates a new one only when the field is null.
        /// </summary>
        private SerialPort _rs232Port = new SerialPort();
        /// <summary>
        /// The IR and CAN objects stay null until OnLoad creates them. _serFlash is created again
        /// on each stick update click.
        /// </summary>
        private FastIRSerial _irFast;
        private SlowIRSerial _irSlow;
        private SerialCAN _caNcomm;
        private SerialFlash _serFlash;

        /// <summary>
        /// Created in OnLoad from the IR, CAN and pump objects, and passed to every PumpExplorer
        /// and to the wizard.
        /// </summary>
        private GetData _getData; //GetData provides calls to everything regarding acquisition of information from the pump
        /// <summary>
        /// COM1 is only the starting value. The constructor replaces it with the registry result,
        /// and OnLoad opens the port only when the name is not empty.
        /// </summary>
        private readonly string _strPortName = "COM1";
        /// <summary>
        /// This is a Windows Forms timer, so Tick runs on the UI thread and MainTimerTick can
        /// change controls directly.
        /// </summary>
        private readonly Timer _mainTimer = new Timer();

        #endregion

        /// <summary>
        /// The handlers switch between these two views. Closing the connect view creates the pump
        /// document, and the connect button closes the pump document before a new connect view
        /// opens.
        /// </summary>
        private PumpExplorer _mConnectExplorer;
        private PumpExplorer _mPumpExplorer;

        /// <summary>
        /// Created once with the form and kept for its whole life. It is hidden and shown rather
        /// than recreated, and AddTreeNodes rebuilds its tree.
        /// </summary>
        private readonly OperationExplorer _mOperationExplorer = new OperationExplorer();
        /// <summary>
        /// (-1, -1) stands for no chosen node. The connect button resets it to this value, and
        /// BtnStartLogClick refuses logging while NodeId is -1.
        /// </summary>
        private TreeNodeData _tmpNodeid = new TreeNodeData(-1, -1);
        private string _strFtdiSerialNumber = "";

        /// <summary>
        /// Stays null if its constructor throws. In that case no arrival or removal is handled, and
        /// the LED keeps the state OnLoad gave it.
        /// </summary>
        private readonly USBDetector _usbDetector;
        /// <summary>
        /// Set by the stick update menu. UsbDetectorDeviceArrived reads it to start a pending
        /// flash.
        /// </summary>
        private SoftwareUpdate _mSoftwareUpdate;

        #endregion

        #region Constructor

        /// <summary>
        /// Each step has its own try so that a missing file or registry entry does not stop the
        /// remaining steps. GetGuiImages is outside any try, so its errors propagate out of the
        /// constructor.
        /// </summary>
        public ServiceToolForm()
        {
            #region error handling language

            try
            {
                // Read first because the language step below depends on it, and later UpdateGUI,
                // OnLoad and the logo handler compare against it too.
                Globals.BrandType = ServiceToolHelper.GetSwBrandType();

                // The language setting is forced to 2 for brand type 2 and saved before the
                // description file loads.
                if (Globals.BrandType == 2)
                {
                    Properties.Settings.Default.lang = 2;
                    Properties.Settings.Default.Save();
                }

                // The brand read, the settings save and this load share one try, so an exception
                // in either earlier step skips the description file as well.
                Localization.LoadDescriptionFile();
            }
            catch (Exception)
            {
            }

            #endregion

            #region error handling firm info

            try
            {
                // Copies FirmInfo.xml from the application directory into the settings directory,
                // then reads it back from GetFirmInfoPath.
                HelperMethods.CopyFile(HelperMethods.GetApplicationDirectory(), "FirmInfo.xml",
                    HelperMethods.GetSettingsDirectory());
                // If the copy throws, deserialization is skipped too, because both calls share one
                // try.
                SaveOptionsExplorerHelper.DeserializeFirmInfo(HelperMethods.GetFirmInfoPath());
            }
            catch (Exception)
            {
            }

            #endregion

            #region error handling gui

            try
            {
                // Creates every control, so each later step that touches a toolbar item or the
                // status strip must run after it.
                InitializeComponent();
            }
            catch (Exception)
            {
            }

            #endregion

            #region image object

            GetGuiImages();

            #endregion

            #region usb detector

            try
            {
                // Arrival and removal update the LED, Globals.ComPortName, Globals.DongleInserted
                // and the shared port.
                _usbDetector = new USBDetector();
                _usbDetector.DeviceArrived += UsbDetectorDeviceArrived;
                _usbDetector.DeviceRemoved += UsbDetectorDeviceRemoved;
            }
            catch (Exception)
            {
            }

            #endregion

            #region port name

            try
            {
                // Reset before being passed by ref. The registry helper returns the port name and
                // fills in the serial number.
                _strFtdiSerialNumber = "";
                _strPortName = ServiceToolHelper.GetIrStickRegistryValue(ref _strFtdiSerialNumber);
                // If the lookup above throws, _strPortName keeps its default and
                // Globals.ComPortName is left unchanged.
                Globals.ComPortName = _strPortName;
            }
            catch (Exception)
            {
            }

            #endregion

            // The static handle that StopCycleScan uses. It is set last, and a second form
            // instance would overwrite it.
            StForm = this;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Replaces the designer placeholder images with files from the image directory at run
        /// time. Every file named here must exist, because Image.FromFile throws when one is
        /// missing.
        /// </summary>
        private void GetGuiImages()
        {
            // Each path is the image directory with a fixed file name appended directly, so the
            // directory string must end with a separator for the files to be found.
            var imagePath = HelperMethods.GetImageDirectory();
            Icon = new Icon(HelperMethods.GetImageDirectory() + "Img.App.Icon.ico");
            tsButtonKommunikation.Image = Image.FromFile(imagePath + "Img.App.FrmMain.Connect.png");
            btnSaveData.Image = Image.FromFile(imagePath + "Img.App.FrmDflt.Save.png");
            btnOpenData.Image = Image.FromFile(imagePath + "Img.App.FrmDflt.Open.png");
            btnWizard.Image = Image.FromFile(imagePath + "Img.App.FrmMain.Wizard.png");
            btnCycleScan.Image = Image.FromFile(imagePath + "Img.App.FrmMain.Reload.png");
            btnStartLog.Image = Image.FromFile(imagePath + "Img.App.FrmMain.StartLog.png");
            btnService.Image = Image.FromFile(imagePath + "Img.App.FrmMain.Service.png");
            tsbTLSonderbefehle.Image = Image.FromFile(imagePath + "Img.App.FrmMain.Service.2.png");
            btnSettings.Image = Image.FromFile(imagePath + "Img.App.FrmMain.Settings.png");
            btnHelp.Image = Image.FromFile(imagePath + "Img.App.FrmDflt.Help.png");
            toolStripLabelLogo.Image = Image.FromFile(imagePath + "Img.App.FrmMain.Logo.png");
            // The LED starts green here. OnLoad switches it to red when no port name is found, no
            // FTDI hardware is detected or opening fails.
            tsDongleStatus.Image = Image.FromFile(imagePath + "Img.App.FrmGeneric.Led.Green.gif");
        }


        /// <summary>
        /// Appends to the current title instead of replacing it. The else-if order means only the
        /// highest right adds a marker, in the order developer, factory, service.
        /// </summary>
        private void EnableModeTextBox()
        {
            if (Globals.InfraRedDeveloperRight)
            {
                // Because the marker is appended, calling this twice without AddProgramText in
                // between adds a second marker. UpdateGUI and EnableControlButtons therefore call
                // AddProgramText first.
                Text += " *Dev Mode*";
            }
            else if (Globals.InfraRedFactoryRight)
            {
                Text += " *Factory Mode*";
            }
            else if (Globals.InfraRedServiceRight)
            {
                Text += " *Service Mode*";
            }
        }

        /// <summary>
        /// Settings and the connect button stay enabled. The visibility of btnService follows the
        /// service right; its Enabled state is not changed here.
        /// </summary>
        private void DisableControlbuttons()
        {
            btnOpenData.Enabled = false;
            btnSaveData.Enabled = false;
            btnWizard.Enabled = false;
            btnStartLog.Enabled = false;
            tsbTLSonderbefehle.Enabled = false;
            btnCycleScan.Enabled = false;

            // In effect Visible follows the service right, so a user without that right never sees
            // the button, even disabled.
            if (!Globals.InfraRedServiceRight)
            {
                btnService.Visible = false;
            }
            else
            {
                btnService.Visible = true;
            }
        }

        /// <summary>
        /// Any previous connect explorer is closed and disposed before a new one is created, so
        /// only one exists at a time.
        /// </summary>
        private void ShowConnectControl()
        {
            if (_mConnectExplorer != null)
            {
                _mConnectExplorer.Close();
                _mConnectExplorer.Dispose();
                _mConnectExplorer = null;
            }

            _mConnectExplorer = new PumpExplorer(_getData);
            // Data transfers in the connect view restart the idle timer through
            // pumpExplorer_OnDataTransfered, just like those in the pump document.
            _mConnectExplorer.OnDataTransfered += pumpExplorer_OnDataTransfered;

            _mConnectExplorer.StopTimers();
            // When the connect view raises ConnectExplorerClosing, MConnectExplorerClosing closes
            // it and builds the pump document together with the operation tree.
            _mConnectExplorer.ConnectExplorerClosing += MConnectExplorerClosing;
            _mConnectExplorer.DisableListViewControl();
            _mConnectExplorer.corePump = _corePump;
            // The connect view gets the pump, both IR objects, GetData and the CAN object that
            // OnLoad created, so it works over the same shared port.
            _mConnectExplorer.ShowConnectControl(_corePump, _irSlow, _irFast, _getData, _caNcomm);
            _mConnectExplorer.Show(dockPanel);
            // The main status label stays hidden while the connect view is shown.
            // MConnectExplorerClosing makes it visible again.
            toolStripStatusLabelMain.Visible = false;

            // Content that has never been shown has DockState.Unknown, so Hide is skipped in that
            // case.
            if (_mOperationExplorer.VisibleState != DockState.Unknown)
            {
                _mOperationExplorer.Hide();
            }

            // The buttons that need a pump stay disabled until the pump document is built and
            // UpdateGUI enables them.
            DisableControlbuttons();
        }

        /// <summary>
        /// Relabels every item from its localized Tag, so this can be called again after a language
        /// change. Button enabling is skipped while logging, so the state set by BtnStartLogClick
        /// stays in place.
        /// </summary>
        private void UpdateGUI()
        {
            // The connection state comes from _corePump. MainTimerTick clears it after the idle
            // timeout, so the next call takes the disconnected branch.
            if (_corePump.ConnectedOverIRInterface)
            {
                toolStripStatusLabelMain.Text = Localization.GetAppLocalString("3") + ": " + _corePump.PumpName;

                // The equipment number is appended for every interface except IRLow, as in
                // ConnectControl.
                if (_corePump.CommunicationInterface != PumpEnums.CommunicationsInterfaces.IRLow)
                {
                    toolStripStatusLabelMain.Text = toolStripStatusLabelMain.Text + " - " +
                                                    Localization.GetAppLocalString("67") + ": " +
                                                    _corePump.EquipmentNummer;
                }

                // Setting Enabled on a timer that is already running keeps its current countdown.
                // Only ResetTimer restarts it from the full 5 minutes.
                _mainTimer.Enabled = true;

                if (!Globals.LogStarted)
                {
                    EnableControlButtons();
                }
            }
            else
            {
                toolStripStatusLabelMain.Text = Localization.GetAppLocalString("2");

                if (!Globals.LogStarted)
                {
                    DisableControlbuttons();
                }
            }

            // Tags hold localization keys, so each tooltip and menu text is replaced with the
            // current language's string.
            tsButtonKommunikation.ToolTipText = Localization.GetAppLocalString(tsButtonKommunikation.Tag);
            btnOpenData.ToolTipText = Localization.GetAppLocalString(btnOpenData.Tag);
            btnSaveData.ToolTipText = Localization.GetAppLocalString(btnSaveData.Tag);
            btnWizard.ToolTipText = Localization.GetAppLocalString(btnWizard.Tag);
            btnCycleScan.ToolTipText = Localization.GetAppLocalString(btnCycleScan.Tag);
            btnSettings.ToolTipText = Localization.GetAppLocalString(btnSettings.Tag);
            comPortToolStripMenuItem.Text = Localization.GetAppLocalString(comPortToolStripMenuItem.Tag);
            comPortToolStripMenuItem1.Text = Localization.GetAppLocalString(comPortToolStripMenuItem1.Tag);
            baudrateToolStripMenuItem.Text = Localization.GetAppLocalString(baudrateToolStripMenuItem.Tag);
            programmToolStripMenuItem.Text = Localization.GetAppLocalString(programmToolStripMenuItem.Tag);
            speichernToolStripMenuItem.Text = Localization.GetAppLocalString(speichernToolStripMenuItem.Tag);
            kommunikationToolStripMenuItem.Text = Localization.GetAppLocalString(kommunikationToolStripMenuItem.Tag);
            // This item and a few below use a fixed key rather than their Tag.
            hilfeToolStripMenuItem.Text = Localization.GetAppLocalString("508");
            // AddProgramText resets the title and EnableModeTextBox then appends the rights
            // marker, so repeated calls keep a single marker.
            AddProgramText();
            EnableModeTextBox();
            infrarotToolStripMenuItem.Text = Localization.GetAppLocalString(infrarotToolStripMenuItem.Tag);
            btnStartLog.ToolTipText = Localization.GetAppLocalString(btnStartLog.Tag);
            softwareUpdateToolStripMenuItem.Text = Localization.GetAppLocalString(softwareUpdateToolStripMenuItem.Tag);
            btnHelp.ToolTipText = Localization.GetAppLocalString(btnHelp.Tag);
            btnService.ToolTipText = Localization.GetAppLocalString(btnService.Tag);
            tsbTLSonderbefehle.ToolTipText = Localization.GetAppLocalString(tsbTLSonderbefehle.Tag);
            zyklischToolStripMenuItem.Text = Localization.GetAppLocalString("518");
            // The check mark mirrors Globals.CylceScan, which ZyklischToolStripMenuItemClick
            // toggles.
            zyklischToolStripMenuItem.Checked = Globals.CylceScan;
            // Brand type 2 uses key 552 and every other value uses 551. OnLoad picks the default
            // save subfolder from the same pair.
            swUpdateiRStickToolStripMenuItem.Text = Globals.BrandType == 2
                ? Localization.GetAppLocalString("552")
                : Localization.GetAppLocalString("551");
            lorroBexServiceToolToolStripMenuItem.Text = Globals.BrandType == 2
                ? Localization.GetAppLocalString("554")
                : Localization.GetAppLocalString("553");
            tsDongleStatus.Text = Globals.BrandType == 2
                ? Localization.GetAppLocalString("552")
                : Localization.GetAppLocalString("551");
        }

        private void AddProgramText()
        {
            // Replaces the whole title with program name and version, which drops any rights
            // marker set before.
            Text = Localization.GetAppLocalString("0") + " v. " + Globals.Version();
        }

        /// <summary>
        /// Each rights block first resets the title with AddProgramText and then adds the marker,
        /// so the final title carries a single marker. The blocks run in the order service,
        /// factory, developer, and a later block can override button visibility set by an earlier
        /// one.
        /// </summary>
        private void EnableControlButtons()
        {
            // These buttons are enabled whatever the rights are. The rights blocks below only
            // decide visibility and the TL button.
            btnOpenData.Enabled = true;
            btnSaveData.Enabled = true;
            btnStartLog.Enabled = true;
            btnService.Enabled = true;
            btnCycleScan.Enabled = true;

            // The wizard stays disabled when the interface is IRLow.
            if (_corePump.CommunicationInterface != PumpEnums.CommunicationsInterfaces.IRLow)
            {
                btnWizard.Enabled = true;
            }

            // Example for a factory user, who has both the service and factory rights: block one
            // shows btnService and writes the Factory marker. Block two keeps it visible, shows
            // and enables the TL button if Globals.Factory is set, and rewrites the same marker.
            // Block three leaves the TL button alone because the factory right is set.
            if (Globals.InfraRedServiceRight)
            {
                btnService.Visible = true;
                AddProgramText();
                EnableModeTextBox();
            }
            else
            {
                btnService.Visible = false;
                AddProgramText();
            }

            // tsbTLSonderbefehle becomes visible only when there is a factory or developer right
            // and Globals.Factory is also set. Without either right it is hidden.
            if (Globals.InfraRedFactoryRight)
            {
                btnService.Visible = true;
                {
                    if (Globals.Factory)
                    {
                        tsbTLSonderbefehle.Enabled = true;
                        tsbTLSonderbefehle.Visible = true;
                    }
                }
                AddProgramText();
                EnableModeTextBox();
            }
            else
            {
                // Without the factory right, btnService is hidden again only when the service
                // right is also missing, so the visibility set in block one stands.
                if (!Globals.InfraRedServiceRight)
                {
                    btnService.Visible = false;
                    AddProgramText();
                }

                tsbTLSonderbefehle.Visible = false;
            }

            if (Globals.InfraRedDeveloperRight)
            {
                // The setting is changed in memory only; it is not saved here.
                Properties.Settings.Default.ShowResolution = true;
                btnService.Visible = true;
                {
                    if (Globals.Factory)
                    {
                        tsbTLSonderbefehle.Enabled = true;
                        tsbTLSonderbefehle.Visible = true;
                    }
                }
                AddProgramText();
                EnableModeTextBox();
            }
            else
            {
                // The TL button is hidden here only without the factory right, so a factory user
                // keeps the visibility that the middle block set.
                if (!Globals.InfraRedFactoryRight)
                {
                    tsbTLSonderbefehle.Visible = false;
                }
            }
        }

        /// <summary>
        /// Turning the timer off and on again restarts the countdown from the full interval.
        /// Setting Enabled to true on a timer that is already running does not restart it, so both
        /// steps are needed.
        /// </summary>
        private void ResetTimer()
        {
            _mainTimer.Enabled = false;
            _mainTimer.Enabled = true;
        }

        /// <summary>
        /// Single pumps and generic pumps get the single layout; every other pump gets the
        /// double-pump layout. The refresh timer starts here, and the caller shows the window.
        /// </summary>
        private PumpExplorer CreateNewDocument()
        {
            var pe = new PumpExplorer(_getData);
            // Every pump document forwards its transfers to ResetTimer, which keeps the connection
            // from timing out while data flows.
            pe.OnDataTransfered += pumpExplorer_OnDataTransfered;
            // ShowMeOnTop brings the main form to the front.
            pe.ShowMeOnTop += PumpExplorerShowMeOnTop;

            pe.corePump = _corePump;

            pe.ControlsHorizontalAligment();

            // Either test is enough. A single pump by CAN type or by pump type gets the single
            // layout.
            if (_corePump.CANPumptype == PumpEnums.CANPumptype.SinglePumpe || _corePump.Pumpentype == PumpEnums.Pumptype.Singlepump)
            {
                pe.ShowGenericControl();
            }
            else
            {
                pe.ShowGenericControlDoublePump();
            }

            pe.StartRefreshTimer();

            return pe;
        }

        /// <summary>
        /// Reads through node (25, 100) and then checks the error count. Each Yes calls this method
        /// again, one level deeper per retry. No writes whatever was collected to a CSV file named
        /// after name. Any other answer, or zero errors, writes nothing here.
        /// </summary>
        private void GetData(string name)
        {
            // This also stores (25, 100) as the remembered node, so after a save BtnStartLogClick
            // checks that node. Nothing is read while there is no pump document.
            MOperationExplorerSwitchNode(new TreeNodeData(25, 100), "");

            if (_getData.iErrorCounter > 0)
            {
                var dlgRes =
                    Globals.ShowHint3(
                        _getData.iErrorCounter + " " + Localization.GetAppLocalString("438") + ". " +
                        Localization.GetAppLocalString("444") + "? ", Localization.GetAppLocalString("0"),
                        "");

                if (dlgRes == DialogResult.Yes)
                {
                    GetData(name);
                }
                else if (dlgRes == DialogResult.No)
                {
                    // The collected text goes to a CSV file named after name, and the pump name is
                    // passed along to the writer.
                    Save2File.Write2File(_getData.data2save.ToString(), Globals.GenerateFilename(name, ".csv"),
                        _corePump.PumpName, false);
                }
            }
        }

        /// <summary>
        /// Any failure to start the browser is ignored.
        /// </summary>
        private static void StartIe(string url)
        {
            try
            {
                // The URL is passed to the browser as a command-line argument.
                Process.Start("iexplore.exe", url);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Indexes 0 to 2 follow the AddRange order: debug GUI, 33 kHz lock, 455 kHz lock. The TL
        /// factory item at index 3 is not affected.
        /// </summary>
        private void ChangeContextMenuItems(bool enable)
        {
            cmErweiterteFunktionen.Items[0].Enabled = enable;
            cmErweiterteFunktionen.Items[1].Enabled = enable;
            cmErweiterteFunktionen.Items[2].Enabled = enable;
        }

        /// <summary>
        /// Clears the logging flags so a later log starts over and writes its header again. Only
        /// the timers of the pump explorer are stopped; the window stays open.
        /// </summary>
        private void UsbDetectorDeviceRemoved(object sender, USBDetectorEventArgs e)
        {
            // The LED turns red first, and Invalidate makes the status label repaint with the new
            // image.
            tsDongleStatus.Image = Image.FromFile(HelperMethods.GetImageDirectory() +
                                                  "Img.App.FrmGeneric.Led.Red.gif");
            tsDongleStatus.Invalidate();

            if (_mPumpExplorer != null)
            {
                // StopTimers2 stops the document's timers, but it neither closes the document nor
                // clears _mPumpExplorer.
                _mPumpExplorer.StopTimers2();
            }

            // Because LogStarted and ContinuesGetting are cleared, a running log or continuous
            // read does not resume when the stick returns and has to be started again.
            Globals.DongleInserted = false;
            Globals.LogStarted = false;
            Globals.HasWrittenHeader = false;
            Globals.ContinuesGetting = false;

            if (_rs232Port != null)
            {
                // If Close throws, Dispose is still tried on its own. Any error here is ignored.
                try
                {
                    _rs232Port.Close();
                    _rs232Port.Dispose();
                }
                catch
                {
                    try
                    {
                        _rs232Port.Dispose();
                    }
                    catch
                    {
                    }
                }
            }

            // An empty name marks that no stick is present. UsbDetectorDeviceArrived sets it again
            // from the event's port.
            Globals.ComPortName = "";
        }

        /// <summary>
        /// SerialPort.PortName cannot be changed while the port is open, so the port is closed
        /// before the new name is set. It is not reopened here.
        /// </summary>
        private void UsbDetectorDeviceArrived(object sender, USBDetectorEventArgs e)
        {
            if (_rs232Port == null)
            {
                try
                {
                    _rs232Port = new SerialPort();
                }
                catch
                {
                }
            }

            try
            {
                if ((_rs232Port != null) && _rs232Port.IsOpen)
                {
                    _rs232Port.Close();
                }
            }
            catch (Exception)
            {
                /* ignore errors and go on... we can't do anything else here */
            }

            if (_rs232Port != null)
            {
                // Only the name is set. InfrarotToolStripMenuItemClick opens the port again when
                // it finds it closed.
                _rs232Port.PortName = e.Port;
            }

            Globals.ComPortName = e.Port;

            try
            {
                // StartSoftwareUpdate is set by the stick update menu. The pending flash starts
                // when the stick arrives, and the flag is then cleared so it runs only once per
                // request.
                if (Globals.StartSoftwareUpdate && _mSoftwareUpdate != null)
                {
                    _mSoftwareUpdate.StartUpdateFlash(false);
                    Globals.StartSoftwareUpdate = false;
                }

                // If StartUpdateFlash throws, the catch runs before the LED turns green and before
                // StartSoftwareUpdate is cleared, so the flash is tried again on the next arrival.
                tsDongleStatus.Image =
                    Image.FromFile(HelperMethods.GetImageDirectory() + "Img.App.FrmGeneric.Led.Green.gif");
                tsDongleStatus.Invalidate();
                Globals.DongleInserted = true;
            }
            catch (IOException ex)
            {
                // Both catches do the same thing: they show the message and leave the dongle
                // marked absent.
                Globals.ShowHint(ex.Message, Localization.GetAppLocalString("0"), Localization.GetAppLocalString("1"));
                Globals.DongleInserted = false;
            }
            catch (Exception ex)
            {
                Globals.ShowHint(ex.Message, Localization.GetAppLocalString("0"), Localization.GetAppLocalString("1"));
                Globals.DongleInserted = false;
            }
        }

        #endregion

        #region EventBindings

        #region Form Level

        private void OnLoad(object sender, EventArgs e)
        {
            Activate();

            #region enable buttons

            // Rights come from comparing fixed words against HelperMethods.AddContext. A higher
            // right also sets every lower one: developer includes factory and service, and factory
            // includes service.
            if (SaveOptionsExplorerHelper.GetMd5Hash("Service").Equals(HelperMethods.AddContext))
            {
                Globals.InfraRedServiceRight = true;
                btnService.Visible = true;
                EnableModeTextBox();
            }

            // A Factory match sets the service and factory rights but does not touch btnService.
            // DisableControlbuttons later in OnLoad makes the button visible because the service
            // right is set.
            if (SaveOptionsExplorerHelper.GetMd5Hash("Factory").Equals(HelperMethods.AddContext))
            {
                Globals.InfraRedServiceRight = true;
                Globals.InfraRedFactoryRight = true;

                if (Globals.Factory)
                {
                    tsbTLSonderbefehle.Visible = true;
                }

                EnableModeTextBox();
            }

            if (SaveOptionsExplorerHelper.GetMd5Hash("Developer").Equals(HelperMethods.AddContext))
            {
                Globals.InfraRedServiceRight = true;
                Globals.InfraRedDeveloperRight = true;
                Globals.InfraRedFactoryRight = true;
                // Developer turns ShowResolution on in memory; the settings are not saved here.
                Properties.Settings.Default.ShowResolution = true;
                btnService.Visible = true;

                if (Globals.Factory)
                {
                    tsbTLSonderbefehle.Visible = true;
                }

                EnableModeTextBox();
            }

            #endregion

            // The stored integer is cast directly to the enum, so it must be a defined
            // ConversionUnits value for the unit conversions to match.
            Globals.ProgramUnits = (Globals.ConversionUnits)Properties.Settings.Default.Units;

            // Tree selections feed the pump document through MOperationExplorerSwitchNode, and
            // right clicks restart its timers through MOperationExplorerRightMouse.
            _mOperationExplorer.SwitchNode += MOperationExplorerSwitchNode;
            _mOperationExplorer.RightMouse += MOperationExplorerRightMouse;
            _mOperationExplorer.corePump = _corePump;
            // The tree is built now but stays hidden until a pump document exists.
            // MConnectExplorerClosing shows it docked on the left.
            _mOperationExplorer.AddTreeNodes();
            _mOperationExplorer.SetGui();

            _mOperationExplorer.Hide();

            #region check dongle

            // The port is opened only when a port name was found and FTDI hardware is detected.
            // Every failure path shows the red LED, and DoEvents lets the status strip repaint at
            // once.
            try
            {
                if (!_strPortName.Equals(""))
                {
                    if (ServiceToolHelper.GetFtdiHardware())
                    {
                        _rs232Port.PortName = _strPortName;
                        // If Open throws, the IOException catch turns the LED red. The port stays
                        // closed, but it keeps the stick's port name.
                        _rs232Port.Open();
                        Globals.DongleInserted = true;
                    }
                    else
                    {
                        tsDongleStatus.Image = Image.FromFile(HelperMethods.GetImageDirectory() +
                                                              "Img.App.FrmGeneric.Led.Red.gif");
                        tsDongleStatus.Invalidate();
                        Globals.DongleInserted = false;
                    }
                }
                else
                {
                    Globals.DongleInserted = false;
                    tsDongleStatus.Image = Image.FromFile(HelperMethods.GetImageDirectory() +
                                                          "Img.App.FrmGeneric.Led.Red.gif");
                    tsDongleStatus.Invalidate();
                }
            }
            catch (IOException)
            {
                tsDongleStatus.Image =
                    Image.FromFile(HelperMethods.GetImageDirectory() + "Img.App.FrmGeneric.Led.Red.gif");
                tsDongleStatus.Invalidate();
                Application.DoEvents();
                Globals.DongleInserted = false;
            }
            catch (Exception)
            {
                tsDongleStatus.Image =
                    Image.FromFile(HelperMethods.GetImageDirectory() + "Img.App.FrmGeneric.Led.Red.gif");
                tsDongleStatus.Invalidate();
                Application.DoEvents();
                Globals.DongleInserted = false;
            }

            #endregion

            #region create instance of serial classes

            // Both IR classes receive this same _rs232Port instance. The USB handlers later close
            // it and rename it, so these objects must be created after the port setup above.
            try
            {
                _irSlow = new SlowIRSerial(_rs232Port);
                _irFast = new FastIRSerial(_rs232Port);
                // SerialCAN takes no port, so it does not depend on the stick.
                _caNcomm = new SerialCAN();
            }
            catch (Exception)
            {
            }

            #endregion

            #region create getData instance

            try
            {
                // Must run before ShowConnectControl, which passes _getData into the new
                // PumpExplorer.
                _getData = new GetData(_irFast, _irSlow, _corePump, _caNcomm);
                // The form size is handed over once, here at load. Later resizes are not passed on
                // in this class.
                _getData.FormSize = Size;
                _getData.ParentForm = this;
            }
            catch (Exception)
            {
            }

            #endregion

            // With _getData ready, the connect view becomes the first window in the dock panel.
            ShowConnectControl();

            // Debug mode starts off on every launch, and the menu check mark is synced to it.
            Globals.DebugUiMode = false;
            debugGUIToolStripMenuItem.Checked = Globals.DebugUiMode;

            Globals.GenericMode = true;

            try
            {
                // The timer is configured but left disabled. UpdateGUI enables it once a pump is
                // connected over IR.
                _mainTimer.Interval = ConnectionInterval;
                // The handler marks the pump disconnected when 5 minutes pass without ResetTimer.
                _mainTimer.Tick += MainTimerTick;
                _mainTimer.Enabled = false;
            }
            catch (Exception)
            {
            }

            #region comports

            // Each port is inserted at index 0, so the ports appear in reverse order of
            // GetPortNames, ahead of the existing entries.
            foreach (var portname in System.IO.Ports.SerialPort.GetPortNames())
            {
                // Example: if GetPortNames returns COM1 and then COM3, the menu lists COM3 above
                // COM1, and both come before the existing entries.
                var toolStripMenuItem = new ToolStripMenuItem(portname);
                toolStripMenuItem.Click += tstmitem_Click;
                comPortToolStripMenuItem1.DropDown.Items.Insert(0, toolStripMenuItem);
            }

            #endregion

            #region savepath

            try
            {
                // Runs only while the setting is empty. The default is the Personal folder plus a
                // brand-dependent subfolder, written to both the settings and
                // Globals.SaveFilePath. The folder is created later, by BtnOpenDataClick.
                if (Properties.Settings.Default.SaveFilePath.Equals(""))
                {
                    var subPath = Globals.BrandType == 2
                        ? Localization.GetAppLocalString("552")
                        : Localization.GetAppLocalString("551");

                    // The path is the Personal folder, a backslash and the brand subfolder. The
                    // same string goes to both the settings and Globals.
                    Properties.Settings.Default.SaveFilePath = Environment.GetFolderPath(
                        Environment.SpecialFolder.Personal) + "\\" + subPath;
                    Globals.SaveFilePath =
                        Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + subPath;
                    Properties.Settings.Default.Save();
                }
            }
            catch (Exception)
            {
            }

            #endregion

            // No pump is connected yet, so UpdateGUI also takes its disconnected branch and leaves
            // the buttons disabled while it sets the title and labels.
            DisableControlbuttons();
            UpdateGUI();

            #region brand type

            // Brand type 2 recolors the toolbar, the menu, the status strip and the tool-window
            // captions. Every other brand keeps the designer colors.
            if (Globals.BrandType == 2)
            {
                toolStripInfraRed.BackColor = Color.FromArgb(208, 199, 195);
                menuStripMain.BackColor = Color.FromArgb(177, 162, 158);
                statusStripMain.BackColor = Color.FromArgb(243, 240, 238);
                // The chained assignment gives the active caption end color and the inactive
                // caption end color the same value.
                dockPanel.Theme.Skin.DockPaneStripSkin.ToolWindowGradient.ActiveCaptionGradient.EndColor =
                    dockPanel.Theme.Skin.DockPaneStripSkin.ToolWindowGradient.InactiveCaptionGradient.EndColor =
                        Color.FromArgb(139, 122, 115);
                // This sets the active caption start color and assigns the inactive caption end
                // color a second time with the same value. The inactive start color keeps its
                // designer value.
                dockPanel.Theme.Skin.DockPaneStripSkin.ToolWindowGradient.ActiveCaptionGradient.StartColor =
                    dockPanel.Theme.Skin.DockPaneStripSkin.ToolWindowGradient.InactiveCaptionGradient.EndColor =
                        Color.FromArgb(139, 122, 115);
                var activeCaptionGradient = dockPanel.Theme.Skin.DockPaneStripSkin.ToolWindowGradient.ActiveCaptionGradient;
                var inactiveCaptionGradient = dockPanel.Theme.Skin.DockPaneStripSkin.ToolWindowGradient.InactiveCaptionGradient;
                // Both caption gradients are switched to horizontal.
                inactiveCaptionGradient.LinearGradientMode = LinearGradientMode.Horizontal;
                activeCaptionGradient.LinearGradientMode = LinearGradientMode.Horizontal;
            }

            #endregion
        }

        private void tstmitem_Click(object sender, EventArgs e)
        {
        }

        #endregion

        #region MOperationExplorer

        /// <summary>
        /// Ignored while logging. In continuous mode the continuous timer restarts; otherwise the
        /// init timer stops and display refresh starts again.
        /// </summary>
        private void MOperationExplorerRightMouse()
        {
            if (Globals.LogStarted)
            {
                return;
            }

            if (Globals.ContinuesGetting)
            {
                // The null-conditional calls make this do nothing until a pump document exists.
                _mPumpExplorer?.InitContinuiesTimer();
            }
            else
            {
                _mPumpExplorer?.StopInitTimer();
                _mPumpExplorer?.InitDisplayRefreshTimer();
            }
        }

        #endregion

        #region MainTimerTick

        /// <summary>
        /// Fires once per idle period because it disables itself first. UpdateGUI enables it again
        /// when a pump is connected over IR.
        /// </summary>
        private void MainTimerTick(object sender, EventArgs e)
        {
            _mainTimer.Enabled = false;
            // Clearing the flag makes UpdateGUI and BtnStartLogClick treat the pump as
            // disconnected until a new connection sets it again.
            _corePump.ConnectedOverIRInterface = false;
            toolStripStatusLabelMain.Text = Localization.GetAppLocalString("2");
            _mOperationExplorer.IsConnected = false;
            ServiceToolHelper.FreeMemory2(_corePump);

            if (_mPumpExplorer != null)
            {
                // The pump document stays open with its timers stopped. The connect button then
                // closes it and opens the connect view.
                _mPumpExplorer.StopTimers();
            }

            DisableControlbuttons();
        }

        #endregion

        #region mOperationExplorer SwitchNode

        /// <summary>
        /// Remembers the node in _tmpNodeid, which BtnStartLogClick checks before it allows
        /// logging. Does nothing, and remembers nothing, while there is no pump explorer.
        /// </summary>
        private void MOperationExplorerSwitchNode(TreeNodeData nodeid, string nodeText)
        {
            if (_mPumpExplorer != null)
            {
                // The status strip progress bar is passed along with the node and its text.
                _mPumpExplorer.GetNodeData(nodeid, tsProgressMain, nodeText);
                _mPumpExplorer.StopInitTimer();
                // A node switch ends continuous reading, so a later right click restarts the
                // display refresh rather than the continuous timer.
                Globals.ContinuesGetting = false;
                _tmpNodeid = nodeid;
                // The tree is marked as no longer busy only after GetNodeData returns.
                _mOperationExplorer.SetIsBusy(false);
            }
        }

        #endregion mOperationExplorer SwitchNode

        #region MConnectExplorerClosing

        /// <summary>
        /// Builds the pump document first. The operation tree is then rebuilt for the current
        /// connection state and docked on the left.
        /// </summary>
        private void MConnectExplorerClosing()
        {
            if (_mConnectExplorer != null)
            {
                // The connect view is closed, but the field keeps its reference.
                // ShowConnectControl disposes it the next time the connect button is used.
                _mConnectExplorer.Close();
            }

            _mPumpExplorer = CreateNewDocument();
            _mPumpExplorer.Show(dockPanel);

            // IsConnected and corePump are set before AddTreeNodes, so the rebuilt nodes follow
            // the new connection state.
            _mOperationExplorer.IsConnected = _corePump.ConnectedOverIRInterface;
            _mOperationExplorer.corePump = _corePump;
            _mOperationExplorer.AddTreeNodes();
            _mOperationExplorer.Show(dockPanel, DockState.DockLeft);

            // UpdateGUI runs last. When the pump is connected over IR it enables the buttons and
            // the idle timer.
            UpdateGUI();
            toolStripStatusLabelMain.Visible = true;
        }

        #endregion

        private void PumpExplorerShowMeOnTop()
        {
            BringToFront();
        }

        #region pumpExplorer

        private void pumpExplorer_OnDataTransfered()
        {
            ResetTimer();
        }

        #endregion

        #region OnToolStripButton

        private void OnToolStripButton(object sender, EventArgs e)
        {
            var senderStrip = (ToolStripButton)sender;

            // The button Tag must be numeric; Convert.ToInt32 throws a FormatException otherwise.
            // Only tag 54, the connect button, is handled.
            var buttonTag = Convert.ToInt32(senderStrip.Tag);

            switch (buttonTag)
            {
                case 54:

                    // Clears the remembered node, so logging after reconnecting requires choosing
                    // a node again.
                    _tmpNodeid = new TreeNodeData(-1, -1);

                    if (_mPumpExplorer != null)
                    {
                        _mPumpExplorer.StopTimers();
                        // The document is stopped, closed and disposed before ShowConnectControl,
                        // so no timer of the old document keeps running.
                        _mPumpExplorer.Close();
                        _mPumpExplorer.Dispose();
                        _mPumpExplorer = null;
                    }

                    ShowConnectControl();
                    break;
            } //switch
        }

        #endregion

        #region debugGUIToolStripMenuItem_Click

        private void DebugGuiToolStripMenuItemClick(object sender, EventArgs e)
        {
#pragma warning disable IDE0045 // Convert to conditional expression
            if (debugGUIToolStripMenuItem.Checked)
            {
                debugGUIToolStripMenuItem.Checked = false;
            }
            else
            {
                debugGUIToolStripMenuItem.Checked = true;
            }
#pragma warning restore IDE0045 // Convert to conditional expression

            // UpdateGUI runs afterwards and relabels the window with the new mode in place.
            Globals.DebugUiMode = debugGUIToolStripMenuItem.Checked;

            UpdateGUI();
        }

        #endregion

        private void CAnToolStripMenuItemClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the shared port if it is closed, then sets the pump interface to None.
        /// </summary>
        private void InfrarotToolStripMenuItemClick(object sender, EventArgs e)
        {
            infrarotToolStripMenuItem.Checked = true;
            pLRLONToolStripMenuItem.Checked = false;
            cANToolStripMenuItem.Checked = false;

            if (!_rs232Port.IsOpen)
            {
                // If Open throws, the exception leaves this handler before the interface is
                // changed.
                _rs232Port.Open();
            }

            var curComInterface = _corePump.CommunicationInterface;

            _corePump.CommunicationInterface = PumpEnums.CommunicationsInterfaces.None;
        }

        private void PLrlonToolStripMenuItemClick(object sender, EventArgs e)
        {
            infrarotToolStripMenuItem.Checked = false;
            pLRLONToolStripMenuItem.Checked = true;
            cANToolStripMenuItem.Checked = false;
        }

        #region SpeichernToolStripMenuItem

        /// <summary>
        /// Reads the stick software version before the settings dialog opens. Closing the dialog
        /// rebuilds the tree and reloads the display.
        /// </summary>
        private void SpeichernToolStripMenuItemClick(object sender, EventArgs e)
        {
            _getData.GetStickSoftwareVersion();

            var soe = new SaveOptionsExplorer(_corePump);
            // The closing handler runs before ShowDialog returns, and so also before Dispose.
            soe.FormClosing += SoeSaveOptionsExplorerFormClosing;
            soe.ShowDialog();
            soe.Dispose();
        }

        private void SoeSaveOptionsExplorerFormClosing(object sender, FormClosingEventArgs e)
        {
            if (_mOperationExplorer != null)
            {
                _mOperationExplorer.AddTreeNodes();
            }

            // Every view that shows settings-dependent values is refreshed: the pump document, the
            // main labels and the connect view if it exists.
            BtnReloadClick();
            UpdateGUI();
            _mConnectExplorer?.UpdateGUIConnect();
        }

        #endregion

        #region btnSaveData

        private void BtnSaveDataClick(object sender, EventArgs e)
        {
            var pm = new SaveMask();
            // The dialog receives the pump name. Only an OK result starts the read and save.
            pm.PumpName = _corePump.PumpName;
            var dlgRes = pm.ShowDialog();

            if (dlgRes == DialogResult.OK)
            {
                // Globals.EquipmentNumber is the base name for the CSV file, and GetData asks
                // again on each read that has errors.
                GetData(Globals.EquipmentNumber);
            }
        }

        #endregion

        private void BtnOpenDataClick(object sender, EventArgs e)
        {
            FileDialog fileDialog = new OpenFileDialog();

            // The folder is created if missing so the dialog can start in it. Process.Start then
            // opens the chosen file with its associated program.
            if (!Directory.Exists(Properties.Settings.Default.SaveFilePath))
            {
                Directory.CreateDirectory(Properties.Settings.Default.SaveFilePath);
            }

            fileDialog.InitialDirectory = Properties.Settings.Default.SaveFilePath;
            // The .xls filter comes first, so it is the file type the dialog shows by default.
            fileDialog.Filter = @"xls files (*.xls)|*.xls|csv files (*.csv)|*.csv";
            var res = fileDialog.ShowDialog();

            if (res == DialogResult.OK)
            {
                Process.Start(fileDialog.FileName);
            }
        }

        /// <summary>
        /// The wait cursor is restored in finally, even if the refresh throws.
        /// InitialiseGenericPump runs only when RefreshDisplayValue returns true.
        /// </summary>
        private void BtnReloadClick()
        {
            if (_mPumpExplorer != null)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    if (_mPumpExplorer.RefreshDisplayValue())
                    {
                        _mPumpExplorer.InitialiseGenericPump();
                    }
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        private void BtnWizardClick(object sender, EventArgs e)
        {
            // The wizard works on the same pump and GetData. When it closes, WizFormClosing
            // reloads the display.
            var w = new Wizard(_corePump, _getData);
            w.FormClosing += WizFormClosing;
            w.ShowDialog();
        }

        private void WizFormClosing(object sender, FormClosingEventArgs e)
        {
            BtnReloadClick();
        }

        /// <summary>
        /// Timers are stopped before the window is disposed and the port is closed. Errors are
        /// ignored so closing is never blocked.
        /// </summary>
        private void ServiceToolerFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (_mPumpExplorer != null)
                {
                    // Timers stop first, so no tick runs against a document that is being closed.
                    _mPumpExplorer.StopTimers();
                    _mPumpExplorer.Close();
                    _mPumpExplorer.Dispose();
                    _mPumpExplorer = null;
                }


                if (_mainTimer != null)
                {
                    _mainTimer.Enabled = false;
                }

                if (_rs232Port != null)
                {
                    if (_rs232Port.IsOpen)
                    {
                        _rs232Port.Close();
                    }
                }
            }
            catch
            {
            }
        }

        #region btnStartLog

        private void BtnStartLogClick(object sender, EventArgs e)
        {
            // The second click stops logging. The start image and tooltip come back, the connect
            // button is enabled again and display refresh resumes.
            if (Globals.LogStarted)
            {
                try
                {
                    btnStartLog.Image =
                        Image.FromFile(HelperMethods.GetImageDirectory() + "Img.App.FrmMain.StartLog.png");
                    btnStartLog.Enabled = true;
                    btnStartLog.ToolTipText = Localization.GetAppLocalString("68");
                    tsButtonKommunikation.Enabled = true;
                    Globals.LogStarted = false;

                    if (_mPumpExplorer != null)
                    {
                        _mPumpExplorer.StopInitTimer();
                        _mPumpExplorer.StartRefreshTimer();
                    }
                }
                finally
                {
                    // The finally block makes sure the header flag is reset and the buttons come
                    // back, even if loading the image throws.
                    Globals.HasWrittenHeader = false;
                    EnableControlButtons();
                }
            }
            else
            {
                if (!_corePump.ConnectedOverIRInterface) /*no pump connected*/
                {
                    return;
                }

                // A node id of -1 means no node has been chosen since the last connect or reset.
                // The other ids listed also refuse logging and show a hint.
                if (_tmpNodeid.NodeId == -1 || _tmpNodeid.NodeId == 35
                    || _tmpNodeid.NodeId == 26 || _tmpNodeid.NodeId == 50)
                {
                    Globals.ShowHint(Localization.GetAppLocalString("70"),
                        Localization.GetAppLocalString("0"), "");
                    return;
                }

                btnStartLog.ToolTipText = Localization.GetAppLocalString("69");
                btnStartLog.Image = Image.FromFile(HelperMethods.GetImageDirectory() +
                                                   "Img.App.FrmMain.StopLog.png");
                // btnStartLog stays enabled, so a second click reaches the stop branch above.
                btnStartLog.Enabled = true;
                Globals.LogStarted = true;
                btnOpenData.Enabled = false;
                btnSaveData.Enabled = false;
                btnWizard.Enabled = false;
                // The connect button is disabled too, because its handler would close the pump
                // document in the middle of a log.
                tsButtonKommunikation.Enabled = false;
                btnService.Enabled = false;

                // The init and refresh timers are stopped before the continuous timer starts, so
                // only one of them drives reads.
                if (Globals.ContinuesGetting)
                {
                    if (_mPumpExplorer != null)
                    {
                        Globals.ContinuesGetting = false;
                        _mPumpExplorer.StopInitTimer();
                        _mPumpExplorer.StopRefreshTimer();
                        _mPumpExplorer.InitContinuiesTimer();
                    }
                }
                else
                {
                    // Without a pump document nothing starts here, but LogStarted is still set and
                    // the buttons stay locked.
                    _mPumpExplorer?.InitContinuiesTimer();
                }
            }
        }

        #endregion

        #region swUpdateiRStickToolStripMenuItem_Click

        /// <summary>
        /// Sets the flag that lets UsbDetectorDeviceArrived start the flash when the stick arrives.
        /// The flag is cleared again if the dialog does not return OK. SerialFlash receives the
        /// same _rs232Port instance.
        /// </summary>
        private void SwUpdateiRStickToolStripMenuItemClick(object sender, EventArgs e)
        {
            Globals.StartSoftwareUpdate = true;
            // Each click creates a new dialog and a new SerialFlash, and replaces the earlier
            // _mSoftwareUpdate reference.
            _mSoftwareUpdate = new SoftwareUpdate();
            _mSoftwareUpdate.FormClosing += m_SoftwareUpdate_FormClosing;
            _serFlash = new SerialFlash(_rs232Port);
            _mSoftwareUpdate.serFlash = _serFlash;
            // Example: the flag is set and the stick is plugged in. UsbDetectorDeviceArrived then
            // calls StartUpdateFlash on this dialog and clears the flag, so the check below finds
            // it already false.
            var ret = _mSoftwareUpdate.ShowDialog();

            if (ret != DialogResult.OK)
            {
                Globals.StartSoftwareUpdate = false;
            }
        }

        private void m_SoftwareUpdate_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        #endregion

        private void LorroBexServiceToolToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Only OK opens the page, and the page's address comes from a localized string rather
            // than from this code.
            var res = Globals.ShowHint2(Localization.GetAppLocalString("320"), Localization.GetAppLocalString("0"),
                string.Empty);

            if (res == DialogResult.OK)
            {
                StartIe(Localization.GetAppLocalString("532"));
            }
        }

        /// <summary>
        /// Only brand types 1 and 2 open a site; any other value does nothing.
        /// </summary>
        private void ToolStripLabelLogoClick(object sender, EventArgs e)
        {
            if (Globals.BrandType == 1)
            {
                StartIe("www.vendor-brand.example");
            }

            if (Globals.BrandType == 2)
            {
                StartIe("www.partner-brand.example");
            }
        }

        /// <summary>
        /// The German checklist is used when lang is 1, the English one otherwise. A missing file
        /// is ignored without a message.
        /// </summary>
        private void BtnServiceClick(object sender, EventArgs e)
        {
            // Both paths are Globals.ApplicationPath with a fixed subfolder and file name, and the
            // file is opened with its associated program.
            if (Properties.Settings.Default.lang == 1)
            {
                if (File.Exists(Globals.ApplicationPath + "\\DataIn\\Service Form\\Checklist.DE.pdf"))
                {
                    Process.Start(Globals.ApplicationPath + "\\DataIn\\Service Form\\Checklist.DE.pdf");
                }
            }
            else
            {
                if (File.Exists(Globals.ApplicationPath + "\\DataIn\\Service Form\\Checklist.EN.pdf"))
                {
                    Process.Start(Globals.ApplicationPath + "\\DataIn\\Service Form\\Checklist.EN.pdf");
                }
            }
        }

        #region sperreIR33KHzToolStripMenuItem_Click

        private void SperreIr33KHzToolStripMenuItemClick(object sender, EventArgs e)
        {
            // The check mark decides the state, and Globals.LockIrSlow copies it after the toggle.
            sperreIR33KHzToolStripMenuItem.Checked = !sperreIR33KHzToolStripMenuItem.Checked;
            Globals.LockIrSlow = sperreIR33KHzToolStripMenuItem.Checked;
        }

        #endregion

        #region sperreIR455KHzToolStripMenuItem_Click

        private void SperreIr455KHzToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Same pattern as the 33 kHz item: the toggled check mark is copied into
            // Globals.LockIrFast.
            sperreIR455KHzToolStripMenuItem.Checked = !sperreIR455KHzToolStripMenuItem.Checked;
            Globals.LockIrFast = sperreIR455KHzToolStripMenuItem.Checked;
        }

        #endregion

        /// <summary>
        /// _getData is null until OnLoad creates it, so an early activation does nothing.
        /// </summary>
        private void ServiceToolerActivated(object sender, EventArgs e)
        {
            if (_getData != null)
            {
                _getData.GotFocus();
            }
        }

        private void StatusStripMainMouseClick(object sender, MouseEventArgs e)
        {
        }

        #region TL_3



        private void TsbTlSonderbefehleClick(object sender, EventArgs e)
        {
            // The special commands dialog gets the pump and only the slow IR object.
            var s = new TL_SpecialCommands();
            s.corePump = _corePump;
            s.irSlow = _irSlow;
            s.OnDataTransfered += tl5_OnDataTransfered;
            s.ShowDialog();
        }

        /// <summary>
        /// Special commands count as data transfer, so they also reset the idle timeout.
        /// </summary>
        private void tl5_OnDataTransfered()
        {
            ResetTimer();
        }

        #endregion

        /// <summary>
        /// While on, this locks both IR bands; when turned off, it unlocks both. The separate lock
        /// menu items keep their own check marks.
        /// </summary>
        private void TlFactoryModeToolStripMenuItemClick(object sender, EventArgs e)
        {
            tLFactoryModeToolStripMenuItem.Checked = !tLFactoryModeToolStripMenuItem.Checked;

            Globals.TlFactoryMode = tLFactoryModeToolStripMenuItem.Checked;

            if (tLFactoryModeToolStripMenuItem.Checked)
            {
                // The connect view, if one exists, switches its control icon to match the mode.
                _mConnectExplorer?.ChangeControlIcon(true);

                Globals.LockIrFast = true;
                Globals.LockIrSlow = true;
            }
            else
            {
                _mConnectExplorer?.ChangeControlIcon(false);
                Globals.LockIrFast = false;
                Globals.LockIrSlow = false;
            }
        }

        private void BtnHelpClick(object sender, EventArgs e)
        {
            // Passes 0. The context menu path passes the saved button help number instead.
            lorrobex_help.OpenHelp(0);
        }

        /// <summary>
        /// Only a Button source sets the help number; its Tag must convert to Int16.
        /// </summary>
        private void ContextHelpStripOpening(object sender, CancelEventArgs e)
        {
            if (contextHelpStrip.SourceControl is Button)
            {
                var btn = (Button)contextHelpStrip.SourceControl;
                Globals.ButtonHelpNumber = Convert.ToInt16(btn.Tag);
            }
        }

        private void HilfeToolStripMenuItemClick(object sender, EventArgs e)
        {
            // The short is cast to uint without a check, so a negative value wraps around; for
            // example, -1 becomes 4294967295.
            lorrobex_help.OpenHelp((uint)Globals.ButtonHelpNumber);
        }

        /// <summary>
        /// Opens the help menu at the click point, offset 5 px, in toolStripInfraRed coordinates.
        /// </summary>
        private void ToolStripButtonMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // ButtonNotice receives the raw sender and event before the menu opens.
                lorrobex_help.ButtonNotice(sender, e);
                var item = (ToolStripItem)sender;
                // Example: for an item whose Bounds.X is 120 and a click at e.X 10, the menu opens
                // at X 135 on the tool strip.
                contextHelpStrip.Show(toolStripInfraRed, item.Bounds.X + e.X + 5,
                    item.Bounds.Y + e.Y + 5);
            }
        }

        private void ZyklischToolStripMenuItemClick(object sender, EventArgs e)
        {
            // The flag and the check mark are always set together, so UpdateGUI shows the same
            // state the next time it runs.
            if (Globals.CylceScan)
            {
                Globals.CylceScan = false;
                zyklischToolStripMenuItem.Checked = false;
            }
            else
            {
                Globals.CylceScan = true;
                zyklischToolStripMenuItem.Checked = true;
            }
        }

        /// <summary>
        /// With cyclic mode on, each click toggles a running scan. While a scan runs, every other
        /// toolbar button and the cyclic menu item are locked. With cyclic mode off, one tick of
        /// the continuous timer runs as a single refresh, which needs _mPumpExplorer to be
        /// non-null.
        /// </summary>
        public void BCycleScanButtonClick(object sender, EventArgs e)
        {
            if (Globals.CylceScan)
            {
                // The toggle comes first, so true here means a scan has just started and false
                // means the running scan has just stopped.
                Globals.ButtonCylceScan = !Globals.ButtonCylceScan;

                if (Globals.ButtonCylceScan)
                {
                    tsButtonKommunikation.Enabled = false;
                    btnSaveData.Enabled = false;
                    btnOpenData.Enabled = false;
                    btnWizard.Enabled = false;
                    btnStartLog.Enabled = false;
                    btnService.Enabled = false;
                    tsbTLSonderbefehle.Enabled = false;
                    btnSettings.Enabled = false;
                    zyklischToolStripMenuItem.Enabled = false;

                    if (_mPumpExplorer != null)
                    {
                        // ContinuesGetting is cleared and the init and refresh timers are stopped,
                        // so only the continuous timer drives reads during the scan.
                        Globals.ContinuesGetting = false;
                        _mPumpExplorer.StopInitTimer();
                        _mPumpExplorer.StopRefreshTimer();
                        _mPumpExplorer.InitContinuiesTimer();
                    }
                }
                else
                {
                    tsButtonKommunikation.Enabled = true;
                    btnSaveData.Enabled = true;
                    btnOpenData.Enabled = true;
                    btnWizard.Enabled = true;
                    btnStartLog.Enabled = true;
                    btnService.Enabled = true;
                    tsbTLSonderbefehle.Enabled = true;
                    btnSettings.Enabled = true;
                    zyklischToolStripMenuItem.Enabled = true;

                    if (_mPumpExplorer != null)
                    {
                        // Stopping the scan hands reads back to the refresh timer. The continuous
                        // timer is not stopped in this class.
                        _mPumpExplorer.StopInitTimer();
                        _mPumpExplorer.StartRefreshTimer();
                    }
                }
            }
            else
            {
                _mPumpExplorer.ContinuesGettingTimer_Tick(sender, e);
            }
        }

        /// <summary>
        /// Static so other windows can stop a running scan. It reuses the click handler through
        /// StForm and acts only while a cyclic scan is actually running, which means the toggle
        /// always switches it off.
        /// </summary>
        public static void StopCycleScan()
        {
            if (Globals.CylceScan && Globals.ButtonCylceScan)
            {
                // A new object and EventArgs are passed. The cyclic branch of the handler never
                // reads them, and the other branch is not reached here because CylceScan is true.
                var sender = new object();
                var e = new EventArgs();
                StForm.BCycleScanButtonClick(sender, e);
            }
        }

        /// <summary>
        /// The main button only opens the drop-down, and only when it has items.
        /// </summary>
        private void BtnSettingsButtonClick(object sender, EventArgs e)
        {
            if (btnSettings.DropDownItems.Count > 0)
            {
                btnSettings.ShowDropDown();
            }
        }

        #endregion

        /// <summary>
        /// Set at the end of the constructor and null until then, so StopCycleScan must not be
        /// called before the form exists.
        /// </summary>
        public static ServiceToolForm StForm;

        #region Windows Form Designer generated code

        private IContainer components;
        private StatusStrip statusStripMain;
        private MenuStrip menuStripMain;
        private ToolStrip toolStripInfraRed;
        private DockPanel dockPanel;
        private ToolStripButton tsButtonKommunikation;
        private ToolStripStatusLabel toolStripStatusLabelMain;
        private ToolStripProgressBar tsProgressMain;
        private ContextMenuStrip cmErweiterteFunktionen;
        private ToolStripMenuItem debugGUIToolStripMenuItem;
        private ToolStripButton btnOpenData;
        private ToolStripSplitButton btnSettings;
        private ToolStripButton btnSaveData;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem comPortToolStripMenuItem;
        private ToolStripMenuItem comPortToolStripMenuItem1;
        private ToolStripMenuItem baudrateToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem programmToolStripMenuItem;
        private ToolStripMenuItem speichernToolStripMenuItem;
        private ToolStripMenuItem kommunikationToolStripMenuItem;
        private ToolStripMenuItem cANToolStripMenuItem;
        private ToolStripMenuItem infrarotToolStripMenuItem;
        private ToolStripMenuItem pLRLONToolStripMenuItem;
        private ToolStripButton btnWizard;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton btnStartLog;
        private ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// Shows the stick LED image. UpdateGUI relabels its text by brand.
        /// </summary>
        private ToolStripStatusLabel tsDongleStatus;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripMenuItem softwareUpdateToolStripMenuItem;
        private ToolStripMenuItem swUpdateiRStickToolStripMenuItem;
        private ToolStripMenuItem lorroBexServiceToolToolStripMenuItem;
        private ToolStripLabel toolStripLabelLogo;
        private ToolStripButton btnService;
        private ToolStripMenuItem sperreIR33KHzToolStripMenuItem;
        private ToolStripMenuItem sperreIR455KHzToolStripMenuItem;
        private ToolStripButton tsbTLSonderbefehle;
        private ToolStripMenuItem tLFactoryModeToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton btnHelp;
        private ContextMenuStrip contextHelpStrip;
        private ToolStripMenuItem hilfeToolStripMenuItem;
        private ToolStripMenuItem zyklischToolStripMenuItem;
        public ToolStripSplitButton btnCycleScan;

        protected override void Dispose(bool disposing)
        {
            // components holds the two context menus created with it, so disposing it disposes
            // them as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Tags on the buttons and menu items are localization keys that UpdateGUI reads. The
        /// connect button's Tag 54 is also the switch value in OnToolStripButton.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var dockPanelSkin1 = new DockPanelSkin();
            var autoHideStripSkin1 = new AutoHideStripSkin();
            var dockPanelGradient1 = new DockPanelGradient();
            var tabGradient1 = new TabGradient();
            var dockPaneStripSkin1 = new DockPaneStripSkin();
            var dockPaneStripGradient1 = new DockPaneStripGradient();
            var tabGradient2 = new TabGradient();
            var dockPanelGradient2 = new DockPanelGradient();
            var tabGradient3 = new TabGradient();
            var dockPaneStripToolWindowGradient1 = new DockPaneStripToolWindowGradient();
            var tabGradient4 = new TabGradient();
            var tabGradient5 = new TabGradient();
            var dockPanelGradient3 = new DockPanelGradient();
            var tabGradient6 = new TabGradient();
            var tabGradient7 = new TabGradient();
            statusStripMain = new StatusStrip();
            toolStripStatusLabelMain = new ToolStripStatusLabel();
            tsProgressMain = new ToolStripProgressBar();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            tsDongleStatus = new ToolStripStatusLabel();
            cmErweiterteFunktionen = new ContextMenuStrip(components);
            debugGUIToolStripMenuItem = new ToolStripMenuItem();
            sperreIR33KHzToolStripMenuItem = new ToolStripMenuItem();
            sperreIR455KHzToolStripMenuItem = new ToolStripMenuItem();
            tLFactoryModeToolStripMenuItem = new ToolStripMenuItem();
            menuStripMain = new MenuStrip();
            toolStripInfraRed = new ToolStrip();
            tsButtonKommunikation = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            btnSaveData = new ToolStripButton();
            btnOpenData = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            btnWizard = new ToolStripButton();
            btnCycleScan = new ToolStripSplitButton();
            zyklischToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            btnStartLog = new ToolStripButton();
            btnService = new ToolStripButton();
            tsbTLSonderbefehle = new ToolStripButton();
            toolStripSeparator4 = new ToolStripSeparator();
            toolStripLabelLogo = new ToolStripLabel();
            btnSettings = new ToolStripSplitButton();
            comPortToolStripMenuItem = new ToolStripMenuItem();
            comPortToolStripMenuItem1 = new ToolStripMenuItem();
            baudrateToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem2 = new ToolStripMenuItem();
            toolStripMenuItem3 = new ToolStripMenuItem();
            toolStripMenuItem4 = new ToolStripMenuItem();
            programmToolStripMenuItem = new ToolStripMenuItem();
            speichernToolStripMenuItem = new ToolStripMenuItem();
            kommunikationToolStripMenuItem = new ToolStripMenuItem();
            infrarotToolStripMenuItem = new ToolStripMenuItem();
            cANToolStripMenuItem = new ToolStripMenuItem();
            pLRLONToolStripMenuItem = new ToolStripMenuItem();
            softwareUpdateToolStripMenuItem = new ToolStripMenuItem();
            swUpdateiRStickToolStripMenuItem = new ToolStripMenuItem();
            lorroBexServiceToolToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator5 = new ToolStripSeparator();
            btnHelp = new ToolStripButton();
            dockPanel = new DockPanel();
            contextHelpStrip = new ContextMenuStrip(components);
            hilfeToolStripMenuItem = new ToolStripMenuItem();
            statusStripMain.SuspendLayout();
            cmErweiterteFunktionen.SuspendLayout();
            toolStripInfraRed.SuspendLayout();
            contextHelpStrip.SuspendLayout();
            SuspendLayout();
            // 
            // statusStripMain
            // 
            statusStripMain.BackColor = Color.Gainsboro;
            statusStripMain.Items.AddRange(new ToolStripItem[]
            {
                toolStripStatusLabelMain,
                tsProgressMain,
                toolStripStatusLabel1,
                tsDongleStatus
            });
            statusStripMain.Location = new Point(0, 551);
            statusStripMain.Name = "statusStripMain";
            statusStripMain.Padding = new Padding(1, 0, 20, 0);
            statusStripMain.RenderMode = ToolStripRenderMode.Professional;
            statusStripMain.Size = new Size(1016, 22);
            statusStripMain.TabIndex = 0;
            statusStripMain.MouseClick += StatusStripMainMouseClick;
            // 
            // toolStripStatusLabelMain
            // 
            toolStripStatusLabelMain.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            toolStripStatusLabelMain.Name = "toolStripStatusLabelMain";
            toolStripStatusLabelMain.Size = new Size(38, 17);
            toolStripStatusLabelMain.Text = "Text:";
            toolStripStatusLabelMain.Visible = false;
            // 
            // tsProgressMain
            // 
            tsProgressMain.ForeColor = Color.DarkGreen;
            tsProgressMain.Name = "tsProgressMain";
            tsProgressMain.Size = new Size(138, 16);
            tsProgressMain.Visible = false;
            // 
            // toolStripStatusLabel1
            // 
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new Size(943, 17);
            toolStripStatusLabel1.Spring = true;
            // 
            // tsDongleStatus
            // 
            tsDongleStatus.BorderSides = ToolStripStatusLabelBorderSides.Left;
            tsDongleStatus.Name = "tsDongleStatus";
            tsDongleStatus.Size = new Size(52, 17);
            tsDongleStatus.Text = "IR-Stick:";
            tsDongleStatus.TextImageRelation = TextImageRelation.TextBeforeImage;
            // 
            // cmErweiterteFunktionen
            // 
            cmErweiterteFunktionen.Items.AddRange(new ToolStripItem[]
            {
                debugGUIToolStripMenuItem,
                sperreIR33KHzToolStripMenuItem,
                sperreIR455KHzToolStripMenuItem,
                tLFactoryModeToolStripMenuItem
            });
            cmErweiterteFunktionen.Name = "cmErweiterteFunktionen";
            cmErweiterteFunktionen.Size = new Size(165, 92);
            // 
            // debugGUIToolStripMenuItem
            // 
            debugGUIToolStripMenuItem.Name = "debugGUIToolStripMenuItem";
            debugGUIToolStripMenuItem.Size = new Size(164, 22);
            debugGUIToolStripMenuItem.Text = "Debug-GUI";
            debugGUIToolStripMenuItem.Click += DebugGuiToolStripMenuItemClick;
            // 
            // sperreIR33KHzToolStripMenuItem
            // 
            sperreIR33KHzToolStripMenuItem.Name = "sperreIR33KHzToolStripMenuItem";
            sperreIR33KHzToolStripMenuItem.Size = new Size(164, 22);
            sperreIR33KHzToolStripMenuItem.Text = "Sperre IR 33 kHz";
            sperreIR33KHzToolStripMenuItem.Click += SperreIr33KHzToolStripMenuItemClick;
            // 
            // sperreIR455KHzToolStripMenuItem
            // 
            sperreIR455KHzToolStripMenuItem.Name = "sperreIR455KHzToolStripMenuItem";
            sperreIR455KHzToolStripMenuItem.Size = new Size(164, 22);
            sperreIR455KHzToolStripMenuItem.Text = "Sperre IR 455 kHz";
            sperreIR455KHzToolStripMenuItem.Click += SperreIr455KHzToolStripMenuItemClick;
            // 
            // tLFactoryModeToolStripMenuItem
            // 
            tLFactoryModeToolStripMenuItem.Name = "tLFactoryModeToolStripMenuItem";
            tLFactoryModeToolStripMenuItem.Size = new Size(164, 22);
            tLFactoryModeToolStripMenuItem.Text = "TL Factory Mode";
            tLFactoryModeToolStripMenuItem.Click += TlFactoryModeToolStripMenuItemClick;
            // 
            // menuStripMain
            // 
            menuStripMain.BackColor = Color.Gainsboro;
            menuStripMain.Location = new Point(0, 0);
            menuStripMain.Name = "menuStripMain";
            menuStripMain.Padding = new Padding(9, 2, 0, 2);
            menuStripMain.Size = new Size(1016, 24);
            menuStripMain.TabIndex = 1;
            menuStripMain.Text = "menuStrip1";
            // 
            // toolStripInfraRed
            // 
            toolStripInfraRed.ImageScalingSize = new Size(32, 32);
            toolStripInfraRed.Items.AddRange(new ToolStripItem[]
            {
                tsButtonKommunikation,
                toolStripSeparator1,
                btnSaveData,
                btnOpenData,
                toolStripSeparator2,
                btnWizard,
                btnCycleScan,
                toolStripSeparator3,
                btnStartLog,
                btnService,
                tsbTLSonderbefehle,
                toolStripSeparator4,
                toolStripLabelLogo,
                btnSettings,
                toolStripSeparator5,
                btnHelp
            });
            toolStripInfraRed.Location = new Point(0, 24);
            toolStripInfraRed.Name = "toolStripInfraRed";
            toolStripInfraRed.Size = new Size(1016, 57);
            toolStripInfraRed.Stretch = true;
            toolStripInfraRed.TabIndex = 3;
            toolStripInfraRed.Text = "toolStrip1";
            // 
            // tsButtonKommunikation
            // 
            tsButtonKommunikation.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsButtonKommunikation.Image = Properties.Resources.placeholder48x48;
            tsButtonKommunikation.ImageScaling = ToolStripItemImageScaling.None;
            tsButtonKommunikation.ImageTransparentColor = Color.Magenta;
            tsButtonKommunikation.Name = "tsButtonKommunikation";
            tsButtonKommunikation.Padding = new Padding(2, 1, 2, 1);
            tsButtonKommunikation.Size = new Size(56, 54);
            tsButtonKommunikation.Tag = "54";
            tsButtonKommunikation.Text = "toolStripButton1";
            tsButtonKommunikation.ToolTipText = "Kommunikation";
            tsButtonKommunikation.Click += OnToolStripButton;
            tsButtonKommunikation.MouseUp += ToolStripButtonMouseUp;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 57);
            // 
            // btnSaveData
            // 
            btnSaveData.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnSaveData.Image = Properties.Resources.placeholder48x48;
            btnSaveData.ImageScaling = ToolStripItemImageScaling.None;
            btnSaveData.ImageTransparentColor = Color.Magenta;
            btnSaveData.Name = "btnSaveData";
            btnSaveData.Size = new Size(52, 54);
            btnSaveData.Tag = "32";
            btnSaveData.Text = "toolStripButton1";
            btnSaveData.ToolTipText = "Speichern";
            btnSaveData.Click += BtnSaveDataClick;
            btnSaveData.MouseUp += ToolStripButtonMouseUp;
            // 
            // btnOpenData
            // 
            btnOpenData.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnOpenData.Image = Properties.Resources.placeholder48x48;
            btnOpenData.ImageScaling = ToolStripItemImageScaling.None;
            btnOpenData.ImageTransparentColor = Color.Magenta;
            btnOpenData.Name = "btnOpenData";
            btnOpenData.Size = new Size(52, 54);
            btnOpenData.Tag = "55";
            btnOpenData.Text = "toolStripButton2";
            btnOpenData.ToolTipText = "Öffnen";
            btnOpenData.Click += BtnOpenDataClick;
            btnOpenData.MouseUp += ToolStripButtonMouseUp;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(6, 57);
            // 
            // btnWizard
            // 
            btnWizard.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnWizard.Image = Properties.Resources.placeholder48x48;
            btnWizard.ImageScaling = ToolStripItemImageScaling.None;
            btnWizard.ImageTransparentColor = Color.Magenta;
            btnWizard.Name = "btnWizard";
            btnWizard.Size = new Size(52, 54);
            btnWizard.Tag = "56";
            btnWizard.Text = "Setup";
            btnWizard.Visible = false;
            btnWizard.Click += BtnWizardClick;
            btnWizard.MouseUp += ToolStripButtonMouseUp;
            // 
            // btnCycleScan
            // 
            btnCycleScan.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnCycleScan.DropDownItems.AddRange(new ToolStripItem[]
            {
                zyklischToolStripMenuItem
            });
            btnCycleScan.Image = Properties.Resources.placeholder48x48;
            btnCycleScan.ImageScaling = ToolStripItemImageScaling.None;
            btnCycleScan.ImageTransparentColor = Color.Magenta;
            btnCycleScan.Margin = new Padding(10, 0, 0, 0);
            btnCycleScan.Name = "btnCycleScan";
            btnCycleScan.Overflow = ToolStripItemOverflow.Never;
            btnCycleScan.Size = new Size(64, 57);
            btnCycleScan.Tag = "57";
            btnCycleScan.Text = "Aktualisiere Display";
            btnCycleScan.ButtonClick += BCycleScanButtonClick;
            btnCycleScan.MouseUp += ToolStripButtonMouseUp;
            // 
            // zyklischToolStripMenuItem
            // 
            zyklischToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            zyklischToolStripMenuItem.Name = "zyklischToolStripMenuItem";
            zyklischToolStripMenuItem.Overflow = ToolStripItemOverflow.AsNeeded;
            zyklischToolStripMenuItem.Padding = new Padding(0);
            zyklischToolStripMenuItem.Size = new Size(159, 20);
            zyklischToolStripMenuItem.Text = "Zyklische Abfrage";
            zyklischToolStripMenuItem.TextAlign = ContentAlignment.MiddleRight;
            zyklischToolStripMenuItem.Click += ZyklischToolStripMenuItemClick;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(6, 57);
            // 
            // btnStartLog
            // 
            btnStartLog.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnStartLog.Image = Properties.Resources.placeholder48x48;
            btnStartLog.ImageScaling = ToolStripItemImageScaling.None;
            btnStartLog.ImageTransparentColor = Color.Magenta;
            btnStartLog.Name = "btnStartLog";
            btnStartLog.Size = new Size(52, 54);
            btnStartLog.Tag = "68";
            btnStartLog.Text = "Aufnahme starten";
            btnStartLog.Click += BtnStartLogClick;
            btnStartLog.MouseUp += ToolStripButtonMouseUp;
            // 
            // btnService
            // 
            btnService.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnService.Image = Properties.Resources.placeholder48x48;
            btnService.ImageScaling = ToolStripItemImageScaling.None;
            btnService.ImageTransparentColor = Color.Magenta;
            btnService.Name = "btnService";
            btnService.Size = new Size(52, 54);
            btnService.Tag = "509";
            btnService.Text = "Service...";
            btnService.TextImageRelation = TextImageRelation.TextBeforeImage;
            btnService.Visible = false;
            btnService.Click += BtnServiceClick;
            btnService.MouseUp += ToolStripButtonMouseUp;
            // 
            // tsbTLSonderbefehle
            // 
            tsbTLSonderbefehle.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbTLSonderbefehle.Image = Properties.Resources.placeholder48x48;
            tsbTLSonderbefehle.ImageScaling = ToolStripItemImageScaling.None;
            tsbTLSonderbefehle.ImageTransparentColor = Color.Magenta;
            tsbTLSonderbefehle.Name = "tsbTLSonderbefehle";
            tsbTLSonderbefehle.Size = new Size(52, 54);
            tsbTLSonderbefehle.Tag = "510";
            tsbTLSonderbefehle.Text = "TL Sonderbefehle";
            tsbTLSonderbefehle.Visible = false;
            tsbTLSonderbefehle.Click += TsbTlSonderbefehleClick;
            tsbTLSonderbefehle.MouseUp += ToolStripButtonMouseUp;
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(6, 57);
            // 
            // toolStripLabelLogo
            // 
            toolStripLabelLogo.Alignment = ToolStripItemAlignment.Right;
            toolStripLabelLogo.AutoSize = false;
            toolStripLabelLogo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripLabelLogo.Image = Properties.Resources.placeholder48x48;
            toolStripLabelLogo.ImageScaling = ToolStripItemImageScaling.None;
            toolStripLabelLogo.IsLink = true;
            toolStripLabelLogo.Name = "toolStripLabelLogo";
            toolStripLabelLogo.Size = new Size(125, 50);
            toolStripLabelLogo.Click += ToolStripLabelLogoClick;
            // 
            // btnSettings
            // 
            btnSettings.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnSettings.DropDownItems.AddRange(new ToolStripItem[]
            {
                comPortToolStripMenuItem,
                programmToolStripMenuItem,
                kommunikationToolStripMenuItem,
                softwareUpdateToolStripMenuItem
            });
            btnSettings.Image = Properties.Resources.placeholder48x48;
            btnSettings.ImageScaling = ToolStripItemImageScaling.None;
            btnSettings.ImageTransparentColor = Color.Magenta;
            btnSettings.Name = "btnSettings";
            btnSettings.Size = new Size(64, 54);
            btnSettings.Tag = "49";
            btnSettings.Text = "toolStripSplitButton1";
            btnSettings.ToolTipText = "Einstellungen";
            btnSettings.ButtonClick += BtnSettingsButtonClick;
            btnSettings.MouseUp += ToolStripButtonMouseUp;
            // 
            // comPortToolStripMenuItem
            // 
            comPortToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                comPortToolStripMenuItem1,
                baudrateToolStripMenuItem
            });
            comPortToolStripMenuItem.Name = "comPortToolStripMenuItem";
            comPortToolStripMenuItem.Size = new Size(156, 22);
            comPortToolStripMenuItem.Tag = "58";
            comPortToolStripMenuItem.Text = "Anschluss";
            // 
            // comPortToolStripMenuItem1
            // 
            comPortToolStripMenuItem1.Enabled = false;
            comPortToolStripMenuItem1.Name = "comPortToolStripMenuItem1";
            comPortToolStripMenuItem1.Size = new Size(118, 22);
            comPortToolStripMenuItem1.Tag = "59";
            comPortToolStripMenuItem1.Text = "Com Port";
            // 
            // baudrateToolStripMenuItem
            // 
            baudrateToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                toolStripMenuItem2,
                toolStripMenuItem3,
                toolStripMenuItem4
            });
            baudrateToolStripMenuItem.Enabled = false;
            baudrateToolStripMenuItem.Name = "baudrateToolStripMenuItem";
            baudrateToolStripMenuItem.Size = new Size(118, 22);
            baudrateToolStripMenuItem.Tag = "60";
            baudrateToolStripMenuItem.Text = "Baudrate";
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new Size(104, 22);
            toolStripMenuItem2.Text = "9600";
            // 
            // toolStripMenuItem3
            // 
            toolStripMenuItem3.Name = "toolStripMenuItem3";
            toolStripMenuItem3.Size = new Size(104, 22);
            toolStripMenuItem3.Text = "19200";
            // 
            // toolStripMenuItem4
            // 
            toolStripMenuItem4.Name = "toolStripMenuItem4";
            toolStripMenuItem4.Size = new Size(104, 22);
            toolStripMenuItem4.Text = "38400";
            // 
            // programmToolStripMenuItem
            // 
            programmToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                speichernToolStripMenuItem
            });
            programmToolStripMenuItem.Name = "programmToolStripMenuItem";
            programmToolStripMenuItem.Size = new Size(156, 22);
            programmToolStripMenuItem.Tag = "61";
            programmToolStripMenuItem.Text = "Programm";
            // 
            // speichernToolStripMenuItem
            // 
            speichernToolStripMenuItem.Name = "speichernToolStripMenuItem";
            speichernToolStripMenuItem.Size = new Size(137, 22);
            speichernToolStripMenuItem.Tag = "526";
            speichernToolStripMenuItem.Text = "Einstellungen";
            speichernToolStripMenuItem.Click += SpeichernToolStripMenuItemClick;
            // 
            // kommunikationToolStripMenuItem
            // 
            kommunikationToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                infrarotToolStripMenuItem,
                cANToolStripMenuItem,
                pLRLONToolStripMenuItem
            });
            kommunikationToolStripMenuItem.Name = "kommunikationToolStripMenuItem";
            kommunikationToolStripMenuItem.Size = new Size(156, 22);
            kommunikationToolStripMenuItem.Text = "Kommunikation";
            kommunikationToolStripMenuItem.Visible = false;
            // 
            // infrarotToolStripMenuItem
            // 
            infrarotToolStripMenuItem.Enabled = false;
            infrarotToolStripMenuItem.Name = "infrarotToolStripMenuItem";
            infrarotToolStripMenuItem.Size = new Size(116, 22);
            infrarotToolStripMenuItem.Tag = "63";
            infrarotToolStripMenuItem.Text = "Infrarot";
            infrarotToolStripMenuItem.Click += InfrarotToolStripMenuItemClick;
            // 
            // cANToolStripMenuItem
            // 
            cANToolStripMenuItem.Enabled = false;
            cANToolStripMenuItem.Name = "cANToolStripMenuItem";
            cANToolStripMenuItem.Size = new Size(116, 22);
            cANToolStripMenuItem.Text = "CAN";
            cANToolStripMenuItem.Click += CAnToolStripMenuItemClick;
            // 
            // pLRLONToolStripMenuItem
            // 
            pLRLONToolStripMenuItem.Enabled = false;
            pLRLONToolStripMenuItem.Name = "pLRLONToolStripMenuItem";
            pLRLONToolStripMenuItem.Size = new Size(116, 22);
            pLRLONToolStripMenuItem.Text = "PLR/LON";
            pLRLONToolStripMenuItem.Click += PLrlonToolStripMenuItemClick;
            // 
            // softwareUpdateToolStripMenuItem
            // 
            softwareUpdateToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                swUpdateiRStickToolStripMenuItem,
                lorroBexServiceToolToolStripMenuItem
            });
            softwareUpdateToolStripMenuItem.Name = "softwareUpdateToolStripMenuItem";
            softwareUpdateToolStripMenuItem.Size = new Size(156, 22);
            softwareUpdateToolStripMenuItem.Tag = "319";
            softwareUpdateToolStripMenuItem.Text = "Software Update";
            // 
            // swUpdateiRStickToolStripMenuItem
            // 
            swUpdateiRStickToolStripMenuItem.Enabled = false;
            swUpdateiRStickToolStripMenuItem.Name = "swUpdateiRStickToolStripMenuItem";
            swUpdateiRStickToolStripMenuItem.Size = new Size(162, 22);
            swUpdateiRStickToolStripMenuItem.Text = "LORROBEX IR-Stick";
            swUpdateiRStickToolStripMenuItem.Click += SwUpdateiRStickToolStripMenuItemClick;
            // 
            // lorroBexServiceToolToolStripMenuItem
            // 
            lorroBexServiceToolToolStripMenuItem.Name = "lorroBexServiceToolToolStripMenuItem";
            lorroBexServiceToolToolStripMenuItem.Size = new Size(162, 22);
            lorroBexServiceToolToolStripMenuItem.Text = "LORROBEX Service Tool";
            lorroBexServiceToolToolStripMenuItem.Click += LorroBexServiceToolToolStripMenuItemClick;
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new Size(6, 57);
            // 
            // btnHelp
            // 
            btnHelp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnHelp.Image = Properties.Resources.placeholder48x48;
            btnHelp.ImageScaling = ToolStripItemImageScaling.None;
            btnHelp.ImageTransparentColor = Color.Magenta;
            btnHelp.Name = "btnHelp";
            btnHelp.Padding = new Padding(2, 1, 2, 1);
            btnHelp.Size = new Size(56, 54);
            btnHelp.Tag = "508";
            btnHelp.Text = "btnHelp";
            btnHelp.ToolTipText = "Hilfe";
            btnHelp.Click += BtnHelpClick;
            btnHelp.MouseUp += ToolStripButtonMouseUp;
            // 
            // dockPanel
            // 
            dockPanel.ActiveAutoHideContent = null;
            dockPanel.BackColor = Color.Gainsboro;
            dockPanel.Dock = DockStyle.Fill;
            dockPanel.DockBackColor = Color.Gainsboro;
            dockPanel.DockLeftPortion = 0.15D;
            dockPanel.DocumentStyle = DocumentStyle.DockingSdi;
            dockPanel.Location = new Point(0, 81);
            dockPanel.Margin = new Padding(4, 3, 4, 3);
            dockPanel.Name = "dockPanel";
            dockPanel.Size = new Size(1016, 470);
            dockPanelGradient1.EndColor = SystemColors.ControlLight;
            dockPanelGradient1.StartColor = SystemColors.ControlLight;
            autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
            tabGradient1.EndColor = SystemColors.Control;
            tabGradient1.StartColor = SystemColors.Control;
            tabGradient1.TextColor = SystemColors.ControlDarkDark;
            autoHideStripSkin1.TabGradient = tabGradient1;
            dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
            tabGradient2.EndColor = SystemColors.ControlLightLight;
            tabGradient2.StartColor = SystemColors.ControlLightLight;
            tabGradient2.TextColor = SystemColors.ControlText;
            dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
            dockPanelGradient2.EndColor = SystemColors.Control;
            dockPanelGradient2.StartColor = SystemColors.Control;
            dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
            tabGradient3.EndColor = SystemColors.ControlLight;
            tabGradient3.StartColor = SystemColors.ControlLight;
            tabGradient3.TextColor = SystemColors.ControlText;
            dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
            dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
            tabGradient4.EndColor = SystemColors.ActiveCaption;
            tabGradient4.LinearGradientMode = LinearGradientMode.Vertical;
            tabGradient4.StartColor = SystemColors.GradientActiveCaption;
            tabGradient4.TextColor = SystemColors.ActiveCaptionText;
            dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
            tabGradient5.EndColor = SystemColors.Control;
            tabGradient5.StartColor = SystemColors.Control;
            tabGradient5.TextColor = SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
            dockPanelGradient3.EndColor = SystemColors.ControlLight;
            dockPanelGradient3.StartColor = SystemColors.ControlLight;
            dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
            tabGradient6.EndColor = SystemColors.GradientInactiveCaption;
            tabGradient6.LinearGradientMode = LinearGradientMode.Vertical;
            tabGradient6.StartColor = SystemColors.GradientInactiveCaption;
            tabGradient6.TextColor = SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
            tabGradient7.EndColor = Color.Transparent;
            tabGradient7.StartColor = Color.Transparent;
            tabGradient7.TextColor = SystemColors.ControlDarkDark;
            dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
            dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
            dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
            dockPanel.Theme = new GUI.ServiceToolTheme(dockPanelSkin1);
            dockPanel.TabIndex = 4;
            // 
            // contextHelpStrip
            // 
            contextHelpStrip.Items.AddRange(new ToolStripItem[]
            {
                hilfeToolStripMenuItem
            });
            contextHelpStrip.Name = "contextHelpStrip";
            contextHelpStrip.Size = new Size(100, 26);
            contextHelpStrip.Opening += ContextHelpStripOpening;
            // 
            // hilfeToolStripMenuItem
            // 
            hilfeToolStripMenuItem.Name = "hilfeToolStripMenuItem";
            hilfeToolStripMenuItem.Size = new Size(99, 22);
            hilfeToolStripMenuItem.Tag = "508";
            hilfeToolStripMenuItem.Text = "Hilfe";
            hilfeToolStripMenuItem.Click += HilfeToolStripMenuItemClick;
            // 
            // ServiceToolForm
            // 
            AutoScaleDimensions = new SizeF(11F, 18F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Gainsboro;
            ClientSize = new Size(1016, 573);
            Controls.Add(dockPanel);
            Controls.Add(toolStripInfraRed);
            Controls.Add(statusStripMain);
            Controls.Add(menuStripMain);
            Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            ForeColor = Color.Black;
            MainMenuStrip = menuStripMain;
            Margin = new Padding(6, 4, 6, 4);
            Name = "ServiceToolForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "LORROBEX Service Tool";
            WindowState = FormWindowState.Maximized;
            Activated += ServiceToolerActivated;
            FormClosing += ServiceToolerFormClosing;
            Load += OnLoad;
            statusStripMain.ResumeLayout(false);
            statusStripMain.PerformLayout();
            cmErweiterteFunktionen.ResumeLayout(false);
            toolStripInfraRed.ResumeLayout(false);
            toolStripInfraRed.PerformLayout();
            contextHelpStrip.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
