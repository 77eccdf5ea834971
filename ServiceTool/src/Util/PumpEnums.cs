using System;

namespace ServiceTool.Util
    {
    /// <summary>
    /// These values mirror codes read from pump data, such as bytes D20 and D24, so they must keep
    /// their numbers.
    /// </summary>
    public class PumpEnums
        {
        /// <summary>
        /// Family of the pump (actually only TOP-E, maybe later also ILE and IL)
        /// </summary>
        public enum PumpenFamilie // D24
            {
            None = 0,
            Stratos = 1,          
            ILE = 0x20,
            MVIE = 0x21,
            ServicePanel = 0x81,
            TOPE = 0x200,
            }

        /// <summary>
        /// Installationstype of the pump (Single pump or doublepump pump)
        /// </summary>
        public enum Pumptype // D20
            {
            /// <summary>
            /// None is -1 because 0 is taken by Singlepump.
            /// </summary>
            None = -1,
            Singlepump = 0x0,
            Doublepump = 0x1,
            System = 0x02,
            }

        public enum CANPumptype // D20
        {
            /// <summary>
            /// None is -1 because 0 is taken by Slave.
            /// </summary>
            None = -1,
            Slave = 0x0,
            SinglePumpe = 0x01,
            Doublepump = 0x02,
            Multipump2 = 0x03,
            Multipump3 = 0x04,
            Multipump4 = 0x05,
            Multipump5 = 0x06
        }

        /// <summary>
        /// These codes differ from Regelarten, for example DpKonstant is 5 here and 1 there.
        /// Convert between the two by name, not by casting.
        /// </summary>
        public enum CANRegelarten
        {
            None = -1,
            Steller = 0,
            DruckKonstant = 4,
            DpKonstant = 0x05,
            DpVariabel = 0x06,
            DpTemperatur = 0x0B,
            PID = 0x0C,
            // Codes of the modes below are not in the sources; these are free codes.
            Qhset = 0x08,
            Qhmeas = 0x09,
            Qhopt = 0x0A,
            PressureByFlow = 0x0D,
            PressureBasedOnActualDelta = 0x0E,
            PIStepByStep = 0x0F
        }

        public enum TLFamily
            {
            None = -1,
            WCD = 0,
            WCR = 1,
            IR = 2,
            }

        public enum InterfaceModule
            {
            None = 0,
            PLR = 1,
            CAN = 2,
            Analog = 3,
            BACnet = 4,
            Modbus = 5,
            Zadn = 6,
            }

        public enum CommunicationsInterfaces
            {
            None = 0,
            IRLow = 1,
            IRFast = 2,
            PLR = 3,
            LON = 4,
            CAN = 5
            }

        public enum Regelarten
            {
            None = 0,
            DpKonstant = 0x001,
            DpVariabel = 0x002,
            DpTemperatur = 0x003,
            Steller = 0x005,
            PID = 0x006,
            /// <summary>
            /// Steller in the display's numbering, where it is the CAN code 0.
            /// </summary>
            StellerRecircled = 0
            }

        /// <summary>
        /// There is no None member, so default(Motorgroeße) is Mg23.
        /// </summary>
        public enum Motorgroeße
            {
            Mg23 = 0,
            Mg33 = 1,
            Mg43 = 2,
            Mg53 = 3,
            Mg63 = 4
            }

        /// <summary>
        /// What identifier did the pump send?
        /// </summary>
        public enum PumpIdentifier
            {
            None = 0,
            TopE = 1,
            Stratos = 2,
            Ipe = 3,
            Generic = 4,
            }
        /// <summary>
        /// Byte D24
        /// Type of signal the setpointgenerator is using.
        /// </summary>
        public enum SetpointSignalType
            {
            Off = 0,
            _0_10V = 1,
            _2_10V = 2,
            _0_20mA = 3,
            _4_20mA = 4,
            Pressure = 5,
            /// <summary>
            /// Error lies outside the 0-4 range of the real signal types.
            /// </summary>
            Error = 0xE1
            }

        public enum DoublePumpBetrieb
            {
            None = -1,
            Reserve = 0,
            Addition = 1
            }
        }
    }
