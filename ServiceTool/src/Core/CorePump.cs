using ServiceTool.Util;


namespace ServiceTool.Core
{
    /// <summary>
    /// Enthält alle pumpenspezifischen Informationen.
    /// </summary>
    public class CorePump
    {
        #region attributes
        /// <summary>
        /// Every field is read and written only through its matching property, with no validation
        /// or change notification.
        /// </summary>
        private PumpEnums.CANPumptype _canpumptype;
        private PumpEnums.CANRegelarten _canregelart;
        private PumpEnums.CANRegelarten _canfehlerregelart;
        private PumpEnums.CommunicationsInterfaces _communicationinterface;
        private PumpEnums.InterfaceModule _interfaceModule;
        private PumpEnums.PumpenFamilie _pumpenFamilie;
        private PumpEnums.Pumptype _pumpentype;
        private PumpEnums.Regelarten _irLowRegelart;
        private PumpEnums.DoublePumpBetrieb _doublePumpOperation;
        private PumpEnums.TLFamily _tlFamily;

        private bool _pumpeAn;
        private bool _keyAn;
        /// <summary>
        /// Held as an int, not a bool, so a caller can store values other than on and off.
        /// </summary>
        private int _analogEingangAn;
        private bool _hasError;
        private int _errorCode;
        private bool _hasErrorSlave;
        private int _errorCodeSlave;
        /// <summary>
        /// Stored under PumpIdentifier; the property name differs from this field.
        /// </summary>
        private PumpEnums.PumpIdentifier _pumpID;
        /// <summary>
        /// Set by the caller; it is not derived from CommunicationInterface anywhere in this class.
        /// </summary>
        private bool _connectedOverInfraRedInterface;
        private string _pumpenName;
        private int _infraredAddress;
        private string _softwareVersion;
        private string _softwareVersionSL;
        /// <summary>
        /// Minimum, maximum and set value are stored independently; SetValue is not clamped to the
        /// range here.
        /// </summary>
        private float _minimumValue;
        private float _maximumValue;
        private float _setValue;
        private int _autonightZustand;
        private int _errorDetection;
        /// <summary>
        /// Although the property comment describes true and false, this is an int and the property
        /// stores whatever integer it is given.
        /// </summary>
        private int _LonPlrControlled; 
        private bool _bussetpoint;
        private bool _buscontrolmode;  
        private bool _pumpclamps;
        private bool _externalsetpoint;
        /// <summary>
        /// Kept separately from the CANPumptype enum; nothing here keeps the two in step.
        /// </summary>
        private int _CANpumptype;
        private uint _equipmentnummer;
        private PumpEnums.SetpointSignalType _pumpSetpointSignalType;
        private PumpEnums.SetpointSignalType _pumpPressureSignalType;
        private int _PumpActivateIfModuleAddress;
        private bool _PumpAutoSafety;
        /// <summary>
        /// Held as a float, so a revision read in another numeric form must be converted before it
        /// is stored.
        /// </summary>
        private float _revisionNumber;
        /// <summary>
        /// Both speed limits are in RPM, and no check keeps the minimum at or below the maximum.
        /// </summary>
        private int _pumpMaxSpeed;
        private int _pumpMinSpeed;
        /// <summary>
        /// An int even though its property comment describes true and false values.
        /// </summary>
        private int _readyForOperation;
        private ServiceTool.Util.PumpEnums.Motorgroeße _motorgroeße;
       

        #endregion #region attributes

        #region properties
        /// <summary>
        /// Baureihe
        /// </summary>
        public PumpEnums.CANPumptype CANPumptype
        {
            get { return _canpumptype; }
            set { _canpumptype = value; }
        }

        /// <summary>
        /// CAN Regelart
        /// </summary>
        public PumpEnums.CANRegelarten CANRegelart
        {
            // Written by SetControlMode on the IRFast path.
            get { return _canregelart; }
            set { _canregelart = value; }
        }

        /// <summary>
        /// CAN Fehlerregelart
        /// </summary>
        public PumpEnums.CANRegelarten CANFehlerRegelart
        {
            get { return _canfehlerregelart; }
            set { _canfehlerregelart = value; }
        }
        /// <summary>
        /// Auswahl der Kommunikationsschnittstelle
        /// </summary>
        public PumpEnums.CommunicationsInterfaces CommunicationInterface
        {
            get { return _communicationinterface; }
            // SetControlMode branches on this value, so it must be set before a control mode is
            // applied.
            set { _communicationinterface = value; }
        }

        /// <summary>
        /// Auswahl des Interface Moduls
        /// </summary>
        public PumpEnums.InterfaceModule InterfaceModule
        {
            get { return _interfaceModule; }
            set { _interfaceModule = value; }
        }
        /// <summary>
        /// Auswahl der Pumpenfamilie
        /// </summary>
        public PumpEnums.PumpenFamilie PumpenFamilie
        {
            get { return _pumpenFamilie; }
            set { _pumpenFamilie = value; }
        }

        /// <summary>
        /// Pumpentyp
        /// </summary>
        public PumpEnums.Pumptype Pumpentype
        {
            get { return _pumpentype; }
            set { _pumpentype = value; }
        }

        /// <summary>
        /// IR-low Regelart
        /// </summary>
        public PumpEnums.Regelarten IrLowRegelart
        {
            // Written by SetControlMode; on the IRFast path it is set to None.
            get { return _irLowRegelart; }
            set { _irLowRegelart = value; }
        }

        /// <summary>
        /// Art des Doppelpumpenbetriebs.
        /// </summary>
        public PumpEnums.DoublePumpBetrieb DoublePumpOperation
        {
            get { return _doublePumpOperation; }
            set { _doublePumpOperation = value; }
        }
        /// <summary>
        /// Auswahl der Pumpenfamilie
        /// </summary>
        public PumpEnums.TLFamily TLFamily
        {
            get { return _tlFamily; }
            set { _tlFamily = value; }
        }
        

        /// <summary>
        /// Pumpe an Eigenschaft
        /// </summary>
        public bool PumpeAn
        {
            get { return _pumpeAn; }
            set { _pumpeAn = value; }
        }

        /// <summary>
        /// Schlüsselschalterzustand
        /// </summary>
        public bool KeyAn
        {
            get { return _keyAn; }
            set { _keyAn = value; }
        }

        /// <summary>
        /// Analoger Eingang an.
        /// </summary>
        public int AnalogEingangAn
        {
            get { return _analogEingangAn; }
            set { _analogEingangAn = value; }
        }

        /// <summary>
        /// Fehlerzustand vorhanden.
        /// </summary>
        public bool HasError
        {
            get { return _hasError; }
            set { _hasError = value; }
        }
        /// <summary>
        /// Fehlercode
        /// </summary>
        public int ErrorCode
        {
            // Not cleared when HasError is set to false, so an old code can remain alongside a
            // false flag.
            get { return _errorCode; }
            set { _errorCode = value; }
        }

        /// <summary>
        /// Fehlerzustand der Slavepumpe vorhanden.
        /// </summary>
        public bool HasErrorSlave
        {
            // Independent of HasError; nothing here combines the master and slave error states.
            get { return _hasErrorSlave; }
            set { _hasErrorSlave = value; }
        }
        /// <summary>
        /// Fehlercode der Slavepumpe.
        /// </summary>
        public int ErrorCodeSlave
        {
            // Kept apart from ErrorCode; setting one never changes the other.
            get { return _errorCodeSlave; }
            set { _errorCodeSlave = value; }
        }

        /// <summary>
        /// PumpIdentifier 
        /// </summary>
        public PumpEnums.PumpIdentifier PumpIdentifier
        {
            get { return _pumpID; }
            set { _pumpID = value; }
        }

        /// <summary>
        /// Zeigt an, ob es sich um eine Infrarotpumpe handelt.
        /// </summary>
        public bool ConnectedOverIRInterface
        {
            get { return _connectedOverInfraRedInterface; }
            set { _connectedOverInfraRedInterface = value; }
        }

        /// <summary>
        /// Pumpenname
        /// </summary>
        public string PumpName
        {
            get { return _pumpenName; }
            set { _pumpenName = value; }
        }

        /// <summary>
        /// InfrarotAdresse
        /// </summary>
        public int InfraRedAddress
        {
            get { return _infraredAddress; }
            set { _infraredAddress = value; }
        }

        /// <summary>
        /// Softwareversion
        /// </summary>
        public string SoftwareVersion
        {
            get { return _softwareVersion; }
            set { _softwareVersion = value; }
        }

        /// <summary>
        /// Softwareversion Slave
        /// </summary>
        public string SoftwareVersionSlave
        {
            get { return _softwareVersionSL; }
            set { _softwareVersionSL = value; }
        }
        /// <summary>
        /// Minwert
        /// </summary>
        public float MinimumValue
        {
            get { return _minimumValue; }
            set { _minimumValue = value; }
        }
        /// <summary>
        /// Maxwert
        /// </summary>
        public float MaximumValue
        {
            get { return _maximumValue; }
            set { _maximumValue = value; }
        }

        /// <summary>
        /// Sollwert
        /// </summary>
        public float SetValue
        {
            get { return _setValue; }
            set { _setValue = value; }
        }

        /// <summary>
        /// Auto-Night
        /// </summary>
        public int AutoNight
        {
            get { return _autonightZustand; }
            set { _autonightZustand = value; }
        }

        /// <summary>
        /// Errordetection
        /// </summary>
        public int ErrorDetection
        {
            get { return _errorDetection; }
            set { _errorDetection = value; }
        }

        /// <summary>
        /// Sollwerteinstellung Lon oder PLR gesteuert
        /// true = Lon gesteuert    false = PLR gesteuert returnwert
        /// </summary>
        public int LON_PLR_Controlled
        {
            // Returns the raw integer; the meaning of each value is left to the caller.
            get { return _LonPlrControlled; }
            set { _LonPlrControlled = value; }
        }

        /// <summary>
        /// Sollwerteinstellung Lon oder PLR gesteuert
        /// true = Bus gesteuert    false = kein Sollwert gesteuert
        /// </summary>
        public bool BusSetpointActive
        {
            get { return _bussetpoint; }
            set { _bussetpoint = value; }
        }

        /// <summary>
        /// ControlMode
        /// true = Bus gesteuert    false = kein Sollwert gesteuert
        /// </summary>
        public bool BusControlModeActive
        {
            get { return _buscontrolmode; }
            set { _buscontrolmode = value; }
        }

        /// <summary>
        /// Zeigt an ob ein externer Motorschutz existiert.
        /// </summary>
        public bool PumpClampsActive
        {
            get { return _pumpclamps; }
            set { _pumpclamps = value; }
        }

        /// <summary>
        /// Zeigt an ob ein externer Sollwert existiert.
        /// </summary>
        public bool ExternalSetpointActive
        {
            get { return _externalsetpoint; }
            set { _externalsetpoint = value; }
        }

        /// <summary>
        /// An int copy of the CAN pump type beside the enum-typed CANPumptype property.
        /// </summary>
        public int CanPumpType
        {
            // Not updated when CANPumptype is set, nor the other way round.
            get { return _CANpumptype; }
            set { _CANpumptype = value; }
        }

        /// <summary>
        /// Anlagenkennung
        /// </summary>
        public uint EquipmentNummer
        {
            // Unsigned, so negative equipment numbers cannot be stored.
            get { return _equipmentnummer; }
            set { _equipmentnummer = value; }
        }

        /// <summary>
        /// Setpointsignaltype
        /// </summary>
        public PumpEnums.SetpointSignalType PumpSetpointSignalType
        {
            get { return _pumpSetpointSignalType; }
            // Shares the SetpointSignalType enum with PumpPressureSignalType but is stored
            // separately.
            set { _pumpSetpointSignalType = value; }
        }

        /// <summary>
        /// Setpointsignaltype
        /// </summary>
        public PumpEnums.SetpointSignalType PumpPressureSignalType
        {
            // Uses the same SetpointSignalType enum as the setpoint signal but is stored
            // separately.
            get { return _pumpPressureSignalType; }
            set { _pumpPressureSignalType = value; }
        }

        /// <summary>
        /// AdressePumpIfModul
        /// </summary>
        public int PumpActivateIfModuleAddress
        {
            get { return _PumpActivateIfModuleAddress; }
            set { _PumpActivateIfModuleAddress = value; }
        }

        /// <summary>
        /// AutoSafety
        /// </summary>
        public bool PumpBusAutoSafety
        {
            get { return _PumpAutoSafety; }
            set { _PumpAutoSafety = value; }
        }

        /// <summary>
        /// revisionnumber
        /// </summary>
        public float PumpRevisionNumber
        {
            get { return _revisionNumber; }
            set { _revisionNumber = value; }
        }

        /// <summary>
        /// maximale Drehzahl in RPM
        /// </summary>
        public int PumpMaxSpeed
        {
            get { return _pumpMaxSpeed; }
            set { _pumpMaxSpeed = value; }
        }

        /// <summary>
        /// minimale Drehzahl in RPM
        /// </summary>
        public int PumpMinSpeed
        {
            get { return _pumpMinSpeed; }
            set { _pumpMinSpeed = value; }
        }

        /// <summary>
        /// Zeigt an ob die Pumpenfirmware applikationsbereit ist.
        /// true = Applikation vorhanden    false = Applikation nicht vorhanden 
        /// </summary>
        public int PumpReadyForOperation
        {
            // Returns the raw int as stored; it is not reduced to true or false.
            get { return _readyForOperation; }
            set { _readyForOperation = value; }
        }

         /// <summary>
        /// Baugröße der angeschlossenen Motoren 1-3
        /// </summary>
        public PumpEnums.Motorgroeße PumpMotorgroeße
        {
            // Stores whichever Motorgroeße value is assigned; no range is checked here.
            get { return _motorgroeße; }
            set { _motorgroeße = value; }
        }


        #endregion #region properties

        #region methods
        /// <summary>
        /// All fields start at their defaults: enums at their zero value, numbers at 0, flags false
        /// and strings null until a caller sets them.
        /// </summary>
        public CorePump()
        { 
        }


        /// <summary>
        /// Releases nothing, because the class holds no resources of its own.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Setzt die Regelart für die jeweilige Pumpenkommunikation
        /// </summary>
        /// <param name="_controlMode">Regelart</param>
        public bool SetControlMode(int _controlMode)
        {
            // Only IRFast and IRLow are handled; for any other interface no property is touched.
            switch (CommunicationInterface)
            {
                case PumpEnums.CommunicationsInterfaces.IRFast:
                    // The integer is cast straight to the CAN enum without a range check, so a
                    // value with no named member is stored as it is.
                    this.CANRegelart = (PumpEnums.CANRegelarten)_controlMode;
                    // On IRFast the IR-low mode is cleared, so only CANRegelart carries the active
                    // mode afterwards.
                    this.IrLowRegelart = PumpEnums.Regelarten.None;
                    break;
                case PumpEnums.CommunicationsInterfaces.IRLow:
                    // IR-low accepts only the codes 0, 5, 6 and 11, mapped to Steller, DpKonstant,
                    // DpVariabel and DpTemperatur; for example, 6 becomes DpVariabel.
                    switch (_controlMode)
                    {
                        // On the mapped codes CANRegelart keeps its previous value, so both
                        // properties can hold a mode at the same time.
                        case 0:
                            this.IrLowRegelart = PumpEnums.Regelarten.Steller;
                            break;
                        case 5:
                            this.IrLowRegelart = PumpEnums.Regelarten.DpKonstant;
                            break;
                        case 6:
                            this.IrLowRegelart = PumpEnums.Regelarten.DpVariabel;
                            break;
                        case 11:
                            this.IrLowRegelart = PumpEnums.Regelarten.DpTemperatur;
                            break;
                        default:
                            // Any other code, for example 3, resets IrLowRegelart to None and
                            // reports that no mode was applied.
                            this.IrLowRegelart = PumpEnums.Regelarten.None;
                            return false;
                    }
                    break;
            }
            return true;
        }
        #endregion #region methods
    }
}
