/*
 * Maps pump parameter unit codes and text-unit codes to the strings shown next to, or in place of,
 * their values. The Units enum and the two Units overloads of GetUnitKlartext supply unit
 * suffixes. These are either fixed symbols or localized texts looked up by key through
 * Localization.GetAppLocalString. The TextUnits overload turns a raw parameter value into readable
 * text from the value alone, from one bit of it chosen by bitset, or from state held in the
 * CorePump passed in. All methods are static and keep no state, and most unknown codes or values
 * fall back to the empty string.
 */
using System;
using ServiceTool.Core;

namespace ServiceTool.Util
{
    /// <summary>
    /// Statische Klasse, die die anzuzeigenden (Text-)Einheiten bereitstellt
    /// </summary>
    public class VisibleUnits
    {
        /// <summary>
        /// Enum der Einheiten
        /// </summary>
        public enum Units
        {
            /// <summary>
            /// Keine Einheit
            /// </summary>
            None = 0,
            /// <summary>
            /// Meter Wassersäule
            /// </summary>
            MWS = 1,
            /// <summary>
            /// Bar
            /// </summary>
            Bar = 2,
            /// <summary>
            /// Umdrehungen pro Minute
            /// </summary>
            RPM = 5,
            /// <summary>
            /// Stunden
            /// </summary>
            Hour = 7,
            /// <summary>
            /// Sekunden
            /// </summary>
            Sekunde = 8,
            /// <summary>
            /// Durchfluss in m³/h
            /// </summary>
            FlowMeter = 10,
            /// <summary>
            /// Durchfluss in US Gallons (gal/min-US)
            /// </summary>
            FlowGallons = 11,
            /// <summary>
            /// Leistung in Watt
            /// </summary>
            Power = 12,
            /// <summary>
            /// Strom in Ampere
            /// </summary>
            Current = 13,
            /// <summary>
            /// Spannung in Volt
            /// </summary>
            Voltage = 14,
            /// <summary>
            /// Stromverbrauchte in KW/h
            /// </summary>
            Consumption = 15,
            /// <summary>
            /// Mediumstemperatur in °Celsius
            /// </summary>
            MediumTemperatureCelsius = 16,
            /// <summary>
            /// Mediumstemperatur in °Fahrenheit
            /// </summary>
            MediumTemperatureFahrenheit = 17,
            /// <summary>
            /// Mediumstemperatur in Kelvin
            /// </summary>
            Kelvin = 6,
            /// <summary>
            /// Externer Sollwert
            /// </summary>
            ExtSetValueSensor = 67,
            /// <summary>
            /// Parameter Externer OFF Kontakt-Klartext
            /// </summary>
            ExterOffMode = 72,
            /// <summary>
            /// Parameter Unterbrochener Betrieb 
            /// </summary>
            InterruptedOperation = 73,
            /// <summary>
            /// Minuten
            /// </summary>
            Minute = 19,
            /// <summary>
            /// Pferdestärken
            /// </summary>
            HorsePower = 20,
            /// <summary>
            /// Pferdestärkenhstunden
            /// </summary>
            HorsePowerHour = 21,
            /// <summary>
            /// Kilopascal
            /// </summary>
            kPa = 18,
            /// <summary>
            /// Prozent
            /// </summary>
            Percent = 4,
            /// <summary>
            /// Feet
            /// </summary>
            Feet = 3
        }
        /// <summary>
        /// Enum der Textausgaben
        /// </summary>
        public enum TextUnits
        {
            /// <summary>
            /// Keine Ausgabe
            /// </summary>
            None = 0,
            /// <summary>
            /// Stunden
            /// </summary>
            Hour = 7,
            /// <summary>
            /// Sekunden
            /// </summary>
            Sekunde = 8,
            /// <summary>
            /// An/Aus
            /// </summary>
            OnOff = 40,
            /// <summary>
            /// Modul
            /// </summary>
            Modul = 41,
            /// <summary>
            /// Betriebsart
            /// </summary>
            Betriebsart = 42,
            /// <summary>
            /// Ja/Nein
            /// </summary>
            JaNein = 43,
            /// <summary>
            /// Aktiv/Inaktiv
            /// </summary>
            AktivInaktiv = 44,
            /// <summary>
            /// Fehlernummer
            /// </summary>
            Error = 45,
            /// <summary>
            /// Pumpenart
            /// </summary>
            Pumpenart = 46,
            /// <summary>
            /// Regelungsart
            /// </summary>
            Regelung = 47,
            /// <summary>
            /// Gesperrt/Aktiv
            /// </summary>
            FreiGesperrt = 48,
            /// <summary>
            /// Schnittstellen-Modul
            /// </summary>
            InterfaceModul = 49,
            /// <summary>
            /// Zustands-Register - keine wirklich verwendete Variable, siehe Portlesen
            /// </summary>
            Zustand = 50,
            /// <summary>
            /// Fehlertyp
            /// </summary>
            Fehlertyp = 51,
            /// <summary>
            /// Drehrichtung
            /// </summary>
            Drehrichtung = 52,
            /// <summary>
            /// Anzeige
            /// </summary>
            Display = 53,
            /// <summary>
            /// normaler Text, der von numerischem Wert abhängen kann, bspw. für Texte in LSGMods und HauptMods
            /// für diese Text-Art ist kein ref-Param im Frm vorhanden
            /// </summary>
            Number = 54,
            /// <summary>
            /// InverseJaNein
            /// </summary>
            InverseJaNein = 55,
            /// <summary>
            /// 0-10V-Modus
            /// </summary>
            _0_10VMode = 56,
            /// <summary>
            /// Fehlermatrix
            /// </summary>
            Fehlermatrix = 57,
            /// <summary>
            /// SSM betriebsart
            /// </summary>
            SSMModus = 58,
            /// <summary>
            /// Pumpenanzeige
            /// </summary>
            PumpDisplayUnit = 59,
            /// <summary>
            /// Doppelpumpenmodus
            /// </summary>
            DoublePumpMode = 60,
            /// <summary>
            /// Fehlerort
            /// </summary>
            ErrorLocation = 61,
            /// <summary>
            /// Testergebnis
            /// </summary>
            TestResult = 62,
            /// <summary>
            /// SBM Modus
            /// </summary>
            SBMModus = 63,
            /// <summary>
            /// Lorrobex-Lowara
            /// </summary>
            SSMirlow = 64,
            /// <summary>
            /// Pumpe - Zustand
            /// </summary>
            ErrorState = 65,
            /// <summary>
            /// Externer Stellwert Signaltyp
            /// </summary>
            ExtSetValueSignalType = 66,
            /// <summary>
            /// Externer Sollwert
            /// </summary>
            ExtSetValueSensor = 67,
            /// <summary>
            /// Actual value sensor
            /// </summary>
            ActualSensorSource = 68,
            /// <summary>
            /// Digital In mode
            /// </summary>
            DigitalInMode = 69,
            /// <summary>
            /// IF Address display
            /// </summary>
            IFAddress = 70,
            /// <summary>
            /// CAN-only
            /// </summary>
            BusControl = 71,
            /// <summary>
            /// Parameter Externer OFF Kontakt-Klartext
            /// </summary>
            ExterOffMode = 72,
            /// <summary>
            /// Shares the number 73 with Units.InterruptedOperation, as ExtSetValueSensor (67) and
            /// ExterOffMode (72) share theirs, so the same code exists in both enums; both lookups
            /// for 73 give the key 148 text for 0 and "RPM" otherwise.
            /// </summary>
            InterruptedOperation = 73,
            /// <summary>
            /// SSM/SBM differential pressure setpoint sources
            /// </summary>
            SSMSBMDPMode = 74,
            /// <summary>
            /// Decoded from the raw value with one code table for IR-low pumps and another for the
            /// other interface, unlike Regelung, which reads the control type stored on the pump.
            /// </summary>
            ErrorControlMode = 75,
            /// <summary>
            /// Two bytes are packed into one value: the high byte is printed first, then a dot,
            /// then the low byte.
            /// </summary>
            SoftwareDatum = 76,
            /// <summary>
            /// Printed as the decimal value after the fixed prefix "200".
            /// </summary>
            SoftwareJahr = 77,
            /// <summary>
            /// A raw reading turned into volt text, rescaled only above a threshold.
            /// </summary>
            _0_10VErfassung = 78,
            /// <summary>
            /// Index into a fixed table of eleven names, 0 to 10.
            /// </summary>
            Hersteller = 79,
            /// <summary>
            /// Four bytes packed into one int, printed as an hour followed by a dotted date.
            /// </summary>
            Fertigungsdatum = 80,
            /// <summary>
            /// Index 0 to 2 into localized texts; any other value gives the empty string.
            /// </summary>
            PWMFrequency = 81,
        }

        /// <summary>
        /// Gibt die Einheiten einer Datenspalte zurück
        /// </summary>
        /// <param name="unit">Enum, welches den vorgesehenen Einheitstypen angibt</param>
        /// <returns></returns>
        public static string GetUnitKlartext(VisibleUnits.Units unit)
        {
            // Value-free lookup: most units map to fixed symbols, while Hour, Sekunde and Minute
            // come from the localized text table by key, so they follow the application language.
            switch (unit)
            {
                // None has its own case but returns the same empty string as the default branch.
                case VisibleUnits.Units.None:
                    return "";
                case VisibleUnits.Units.MWS:
                    return "m";
                case VisibleUnits.Units.Bar:
                    return "Bar";
                case VisibleUnits.Units.Feet:
                    return "ft";
                case VisibleUnits.Units.Percent:
                    return "%";
                case VisibleUnits.Units.RPM:
                    return "RPM";
                case VisibleUnits.Units.Kelvin:
                    return "K";
                case VisibleUnits.Units.Hour:
                    // The value-aware overload returns this same key for Hour only when the value
                    // is exactly 1.
                    return Localization.GetAppLocalString("225");
                case VisibleUnits.Units.Sekunde:
                    return Localization.GetAppLocalString("227");
                case VisibleUnits.Units.FlowMeter:
                    return "m³/h";
                case VisibleUnits.Units.FlowGallons:
                    return "US GPM";
                case VisibleUnits.Units.Power:
                    return "W";
                case VisibleUnits.Units.Current:
                    return "A";
                case VisibleUnits.Units.Voltage:
                    return "V";
                case VisibleUnits.Units.Consumption:
                    return "kWh";
                case VisibleUnits.Units.MediumTemperatureCelsius:
                    return "°C";
                case VisibleUnits.Units.MediumTemperatureFahrenheit:
                    return "°F";
                case VisibleUnits.Units.kPa:
                    return "kPa";
                case VisibleUnits.Units.Minute:
                    return Localization.GetAppLocalString("380");
                case VisibleUnits.Units.HorsePower:
                    return "hp";
                case VisibleUnits.Units.HorsePowerHour:
                    return "hph";
                // ExtSetValueSensor, ExterOffMode, InterruptedOperation and any undefined code
                // have no case in this overload and end here with no unit text.
                default:
                    return "";

            }
        }

        /// <summary>
        /// Gibt die Einheiten einer Datenspalte zurück
        /// </summary>
        /// <param name="unit">Enum, welches den vorgesehenen Einheitstypen angibt</param>
        /// <returns></returns>
        public static string GetUnitKlartext(VisibleUnits.Units unit, double value, CorePump cp, int CanParameter)
        {
            // Like the value-free overload, this switch lists kPa with its fixed symbol.
            switch (unit)
            {
                // This overload chooses the text from the value and the pump. Hour, Sekunde and
                // Minute use one key for exactly 1 and another for everything else, and two CAN
                // parameters show the key 148 text when their value is 0. ExtSetValueSensor
                // depends on the pump's signal types, and InterruptedOperation shows key 148 text
                // for 0. The remaining cases match the value-free overload. cp is read only in the
                // ExtSetValueSensor case, so other units work with a null pump.
                case VisibleUnits.Units.None:
                    return "";
                case VisibleUnits.Units.MWS:
                    return "m";
                case VisibleUnits.Units.Bar:
                    return "Bar";
                case VisibleUnits.Units.Feet:
                    return "ft";
                case VisibleUnits.Units.Percent:
                    return "%";
                case VisibleUnits.Units.RPM:
                    return "RPM";
                case VisibleUnits.Units.Kelvin:
                    return "K";
                case VisibleUnits.Units.Hour:
                    // value is a double compared exactly, so 1.0 takes this branch while 1.5 or
                    // 0.999 falls through to key 226.
                    if (value == 1)
                    {
                        return Localization.GetAppLocalString("225");
                    }
                    else if (CanParameter == 0x2251 && value == 0)  // special case: activemode inactive, show inactive
                    {
                        return Localization.GetAppLocalString("148");
                    }
                    // Any value other than 1 ends here, and so does 0 on any other CAN parameter.
                    // For example, value 0 with CanParameter 0x2228 gives key 226, because that
                    // parameter is only special-cased under Sekunde.
                    return Localization.GetAppLocalString("226");
                case VisibleUnits.Units.Sekunde:
                    if (value == 1)
                    {
                        return Localization.GetAppLocalString("227");
                    }
                    else if (CanParameter == 0x2228 && value == 0)  // special case: activemode inactive, show inactive
                    {
                        return Localization.GetAppLocalString("148");
                    }
                    // Sekunde falls back to key 37, the same key ExtSetValueSensor below uses when
                    // no analog signal type matches.
                    return Localization.GetAppLocalString("37");
                case VisibleUnits.Units.FlowMeter:
                    return "m³/h";
                case VisibleUnits.Units.FlowGallons:
                    return "US GPM";
                case VisibleUnits.Units.Power:
                    return "W";
                case VisibleUnits.Units.Current:
                    return "A";
                case VisibleUnits.Units.Voltage:
                    return "V";
                case VisibleUnits.Units.Consumption:
                    return "kWh";
                case VisibleUnits.Units.MediumTemperatureCelsius:
                    return "°C";
                case VisibleUnits.Units.MediumTemperatureFahrenheit:
                    return "°F";
                case VisibleUnits.Units.kPa:
                    return "kPa";
                case VisibleUnits.Units.ExtSetValueSensor:
                    string status = "";
                    // The voltage test runs first and covers both the setpoint and the pressure
                    // signal type, so a pump with a 0-10 V setpoint and a 4-20 mA pressure input
                    // shows "V".
                    if (cp.PumpSetpointSignalType == PumpEnums.SetpointSignalType._0_10V || cp.PumpSetpointSignalType == PumpEnums.SetpointSignalType._2_10V || cp.PumpPressureSignalType == PumpEnums.SetpointSignalType._0_10V || cp.PumpPressureSignalType == PumpEnums.SetpointSignalType._2_10V)
                        status = "V";
                    else if (cp.PumpSetpointSignalType == PumpEnums.SetpointSignalType._0_20mA || cp.PumpSetpointSignalType == PumpEnums.SetpointSignalType._4_20mA || cp.PumpPressureSignalType == PumpEnums.SetpointSignalType._0_20mA || cp.PumpPressureSignalType == PumpEnums.SetpointSignalType._4_20mA)
                        status = "mA";
                    else
                        status = Localization.GetAppLocalString("37");
                    // Unlike the TextUnits ExtSetValueSensor case, this one also checks the
                    // pressure signal type and falls back to key 37 rather than key 148.
                    return status;
                case VisibleUnits.Units.InterruptedOperation:
                    // Only a value of exactly 0 shows the key 148 text in place of a unit; any
                    // other value, including negative or fractional ones, is labelled "RPM".
                    if (value == 0)
                    {
                        return Localization.GetAppLocalString("148");
                    }
                    return "RPM";
                case VisibleUnits.Units.Minute:
                    // Same one-versus-other rule as Hour, with keys 380 and 381; there is no CAN
                    // parameter special case for minutes.
                    if (value == 1)
                    {
                        return Localization.GetAppLocalString("380");
                    }
                    return Localization.GetAppLocalString("381");
                case VisibleUnits.Units.HorsePower:
                    return "hp";
                case VisibleUnits.Units.HorsePowerHour:
                    return "hph";
                // ExterOffMode and any unlisted code end here with no unit text.
                default:
                    return "";

            }
        }

        /// <summary>
        /// Gibt die Text-Ausgabe für ausgewählte Parameter zurück
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetUnitKlartext(VisibleUnits.TextUnits unit, int value, int bitset, CorePump cp)
        {
            // value is the raw parameter value. bitset is either -1, meaning the whole value is
            // tested for zero, or the index of a single bit, which the two-state cases test. cp
            // supplies pump state. Cases that read cp, such as Pumpenart, Regelung,
            // InterfaceModul, SSMModus, SBMModus, ExtSetValueSensor, IFAddress, BusControl and
            // ErrorControlMode, need a non-null pump.
            switch (unit)
            {
                // Hour and Sekunde ignore value and bitset and always return the key 148 text.
                case VisibleUnits.TextUnits.Hour:
                    return Localization.GetAppLocalString("148");
                case VisibleUnits.TextUnits.Sekunde:
                    return Localization.GetAppLocalString("148");
                case VisibleUnits.TextUnits.AktivInaktiv:
                    // In whole-value mode, 0 gives key 150 and any nonzero value, negative
                    // included, gives key 149.
                    if (bitset == -1)
                    {
                        if (value == 0)
                        {
                            return Localization.GetAppLocalString("150");
                        }
                        return Localization.GetAppLocalString("149");
                    }
                    else
                    {
                        int val;

                        // Bit mode shifts the chosen bit down to position 0 and masks it. For
                        // value 0x0A with bitset 1, 0x0A >> 1 is 0x05 and 0x05 & 1 is 1, giving
                        // key 149; bitset 2 gives 0x02 & 1 = 0 and key 150.
                        val = value >> bitset;
                        val = val & 1;
                        if (val == 0)
                        {
                            return Localization.GetAppLocalString("150");
                        }
                        return Localization.GetAppLocalString("149");
                    }
                case VisibleUnits.TextUnits.Betriebsart:
                    // Uses the same whole-value or single-bit test as AktivInaktiv, mapping 0 to
                    // key 228 and 1 to key 229.
                    if (bitset == -1)
                    {
                        if (value == 0)
                        {
                            return Localization.GetAppLocalString("228");
                        }
                        return Localization.GetAppLocalString("229");
                    }
                    else
                    {
                        int val;

                        val = value >> bitset;
                        val = val & 1;
                        if (val == 0)
                        {
                            return Localization.GetAppLocalString("228");
                        }
                        return Localization.GetAppLocalString("229");
                    }
                case VisibleUnits.TextUnits.JaNein:
                    // Same test with 0 mapping to key 231 and 1 to key 230; InverseJaNein below
                    // uses the same two keys the other way round.
                    if (bitset == -1)
                    {
                        if (value == 0)
                        {
                            return Localization.GetAppLocalString("231");
                        }
                        return Localization.GetAppLocalString("230");
                    }
                    else
                    {
                        int val;

                        val = value >> bitset;
                        val = val & 1;
                        if (val == 0)
                        {
                            return Localization.GetAppLocalString("231");
                        }
                        return Localization.GetAppLocalString("230");
                    }
                case VisibleUnits.TextUnits.Modul:
                    // Modul has no bit mode: bitset is ignored and only zero versus nonzero
                    // counts.
                    if (value == 0)
                    {
                        return Localization.GetAppLocalString("232");
                    }
                    return Localization.GetAppLocalString("223");
                case VisibleUnits.TextUnits.OnOff:
                    // OnOff follows the AktivInaktiv pattern, with 0 mapping to key 148 and 1 to
                    // key 147.
                    if (bitset == -1)
                    {
                        if (value == 0)
                        {
                            return Localization.GetAppLocalString("148");
                        }
                        return Localization.GetAppLocalString("147");
                    }
                    else
                    {
                        int val;

                        val = value >> bitset;
                        val = val & 1;
                        if (val == 0)
                        {
                            return Localization.GetAppLocalString("148");
                        }
                        return Localization.GetAppLocalString("147");
                    }
                case VisibleUnits.TextUnits.Pumpenart:
                    // Pumpenart ignores value and bitset and reports the pump type already stored
                    // on cp. IR-low pumps use the IR-low type, and all others use the CAN type.
                    // Both branches share the keys for double and single pump.
                    if (cp.CommunicationInterface == PumpEnums.CommunicationsInterfaces.IRLow)
                    {
                        switch (cp.Pumpentype)
                        {
                            case PumpEnums.Pumptype.Doublepump:
                                return Localization.GetAppLocalString("233");
                            case PumpEnums.Pumptype.Singlepump:
                                return Localization.GetAppLocalString("221");
                            case PumpEnums.Pumptype.System:
                                return Localization.GetAppLocalString("234");
                            default:
                                return "";
                        }
                    }
                    else
                    {
                        // The CAN pump types have a slave entry in place of the IR-low system
                        // entry; any other type gives the empty string.
                        switch (cp.CANPumptype)
                        {
                            case PumpEnums.CANPumptype.Doublepump:
                                return Localization.GetAppLocalString("233");
                            case PumpEnums.CANPumptype.SinglePumpe:
                                return Localization.GetAppLocalString("221");
                            case PumpEnums.CANPumptype.Slave:
                                return Localization.GetAppLocalString("11");
                            default:
                                return "";
                        }
                    }
                case VisibleUnits.TextUnits.Regelung:
                    // As with Pumpenart, the control mode comes from cp rather than from value,
                    // which is only checked for the 0xFF marker in the CAN branch.
                    if (cp.CommunicationInterface == PumpEnums.CommunicationsInterfaces.IRLow)
                    {
                        // This inner switch has no default, so an IR-low control type that is not
                        // listed leaves the switch and reaches the break below.
                        switch (cp.IrLowRegelart)
                        {
                            case PumpEnums.Regelarten.DpKonstant:
                                return "Δp-c";
                            case PumpEnums.Regelarten.DpTemperatur:
                                return "Δp-T";
                            case PumpEnums.Regelarten.DpVariabel:
                                return "Δp-v";
                            case PumpEnums.Regelarten.Steller:
                                return Localization.GetAppLocalString("146");
                        }
                    }
                    else
                    {
                        //special case for IR-Operation, CAN-Value is 0xFF
                        if (value == 0xFF)
                        {
                            return Localization.GetAppLocalString("243");
                        }
                        // Beside the three Δp modes and the key 146 entry, the CAN list also has
                        // PID and constant pressure ("p-c").
                        switch (cp.CANRegelart)
                        {
                            case PumpEnums.CANRegelarten.DpKonstant:
                                return "Δp-c";
                            case PumpEnums.CANRegelarten.DpTemperatur:
                                return "Δp-T";
                            case PumpEnums.CANRegelarten.DpVariabel:
                                return "Δp-v";
                            case PumpEnums.CANRegelarten.Steller:
                                return Localization.GetAppLocalString("146");
                            case PumpEnums.CANRegelarten.PID:
                                return "PID";
                            case PumpEnums.CANRegelarten.DruckKonstant:
                                return "p-c";
                            default:
                                return "";
                        }
                    }
                // Only the IR-low branch can reach this break, since every CAN path returns; the
                // case then ends at the method's final empty-string return.
                break;
                case VisibleUnits.TextUnits.FreiGesperrt:
                    // Whole-value or single-bit test with 0 mapping to key 151 and 1 to key 152.
                    if (bitset == -1)
                    {
                        if (value == 0)
                        {
                            return Localization.GetAppLocalString("151");
                        }
                        return Localization.GetAppLocalString("152");
                    }
                    else
                    {
                        int val;

                        val = value >> bitset;
                        val = val & 1;
                        if (val == 0)
                        {
                            return Localization.GetAppLocalString("151");
                        }
                        return Localization.GetAppLocalString("152");
                    }
                case VisibleUnits.TextUnits.InterfaceModul:
                    // Reads the installed module from cp, not from value; only the None module
                    // gets a localized text.
                    switch (cp.InterfaceModule)
                    {
                        case PumpEnums.InterfaceModule.Modbus:
                            return "IF-Modbus";
                        case PumpEnums.InterfaceModule.BACnet:
                            return "IF-BACnet";
                        case PumpEnums.InterfaceModule.Analog:
                            return "IF-Analog";
                        case PumpEnums.InterfaceModule.CAN:
                            return "IF-CAN";
                        case PumpEnums.InterfaceModule.PLR:
                            return "IF-PLR/LON";
                        case PumpEnums.InterfaceModule.None:
                            return Localization.GetAppLocalString("235");
                        default:
                            // A module without a case is shown through Convert.ToString, which for
                            // an enum gives its name, or its number when the value has no name.
                            return Convert.ToString(cp.InterfaceModule);
                    }
                case VisibleUnits.TextUnits.Zustand:
                    // Whole-value or single-bit test with 0 mapping to key 237 and 1 to key 236.
                    if (bitset == -1)
                    {
                        if (value == 0)
                        {
                            return Localization.GetAppLocalString("237");
                        }
                        return Localization.GetAppLocalString("236");
                    }
                    else
                    {
                        int val;

                        val = value >> bitset;
                        val = val & 1;
                        if (val == 0)
                        {
                            return Localization.GetAppLocalString("237");
                        }
                        return Localization.GetAppLocalString("236");
                    }
                case VisibleUnits.TextUnits.Error:
                    // The number is zero-padded to three digits and followed by the text from
                    // ErrorDecoding.GetErrorString, so value 21 gives "E 021, " followed by that
                    // text.
                    return "E " + value.ToString("d3") +", " + ErrorDecoding.GetErrorString(value);
                case VisibleUnits.TextUnits.Fehlertyp:
                    // The three ranges are 8 to 15, 16 to 31 and 32 to 63. Every other value (0 to
                    // 7, 64 and above, and negatives) falls through to key 238. For value 20 the
                    // second test holds and key 23 is returned.
                    if (value > 7 && value < 16)
                    {
                        return Localization.GetAppLocalString("160");
                    }
                    else if (value > 15 && value < 32)
                    {
                        return Localization.GetAppLocalString("23");
                    }
                    else if (value > 31 && value < 64)
                    {
                        return Localization.GetAppLocalString("161");
                    }
                    return Localization.GetAppLocalString("238");
                case VisibleUnits.TextUnits.Drehrichtung:

                    {
                        // Drehrichtung has no -1 check, so it always takes the bit path and the
                        // caller has to pass a bit index; the selected bit gives key 239 for 0 and
                        // key 240 for 1.
                        int val;

                        val = value >> bitset;
                        val = val & 1;
                        if (val == 0)
                        {
                            return Localization.GetAppLocalString("239");
                        }
                        return Localization.GetAppLocalString("240");
                    }
                case VisibleUnits.TextUnits.Display:
                    // Zero versus nonzero only, with no bit mode.
                    if (value == 0)
                    {
                        return Localization.GetAppLocalString("166");
                    }
                    return Localization.GetAppLocalString("167");
                case VisibleUnits.TextUnits.Number:
                    // Number yields the empty string whatever value and bitset are.
                    return "";
                case VisibleUnits.TextUnits.InverseJaNein:
                    // Mirror of JaNein: 0 maps to key 230 and 1 maps to key 231, in both modes.
                    if (bitset == -1)
                    {
                        if (value == 0)
                        {
                            return Localization.GetAppLocalString("230");
                        }
                        return Localization.GetAppLocalString("231");
                    }
                    else
                    {
                        int val;

                        val = value >> bitset;
                        val = val & 1;
                        if (val == 0)
                        {
                            return Localization.GetAppLocalString("230");
                        }
                        return Localization.GetAppLocalString("231");
                    }
                case VisibleUnits.TextUnits._0_10VMode:
                    // Only 0 and 1 are mapped here. Other values break out of the case, and the
                    // method returns the empty string. Fehlermatrix, PumpDisplayUnit,
                    // DoublePumpMode, ErrorLocation and SSMirlow below behave the same way.
                    switch (value)
                    {
                        case 0:
                            return Localization.GetAppLocalString("148");
                        case 1:
                            return Localization.GetAppLocalString("153");
                    }
                    break;
                case VisibleUnits.TextUnits.Fehlermatrix:
                    switch (value)
                    {
                        case 0:
                            return Localization.GetAppLocalString("156");
                        case 1:
                            return Localization.GetAppLocalString("157");
                    }
                    break;
                case VisibleUnits.TextUnits.SSMModus:
                    // A pump whose revision number equals 1 gets the longer list of values 0 to 6,
                    // and any other revision knows only 0 to 3. Value 5 therefore gives key 163 on
                    // revision 1 and the empty string elsewhere.
                    if (cp.PumpRevisionNumber == 1)
                    {
                        switch (value)
                        {
                            case 0:
                                return Localization.GetAppLocalString("148");
                            case 1:
                                return Localization.GetAppLocalString("244");
                            case 2:
                                return Localization.GetAppLocalString("245");
                            case 3:
                                return Localization.GetAppLocalString("161");
                            case 4:
                                return Localization.GetAppLocalString("162");
                            case 5:
                                return Localization.GetAppLocalString("163");
                            case 6:
                                return Localization.GetAppLocalString("164");
                        }
                    }
                    else
                    {
                        switch (value)
                        {
                            case 0:
                                return Localization.GetAppLocalString("148");
                            case 1:
                                return Localization.GetAppLocalString("244");
                            case 2:
                                return Localization.GetAppLocalString("245");
                            case 3:
                                return Localization.GetAppLocalString("161");
                        }
                    }
                    break;
                case VisibleUnits.TextUnits.PumpDisplayUnit:
                    switch (value)
                    {
                        case 0:
                            return Localization.GetAppLocalString("168");
                        case 1:
                            return Localization.GetAppLocalString("169");
                    }
                    break;
                case VisibleUnits.TextUnits.DoublePumpMode:
                    switch (value)
                    {
                        case 0:
                            return Localization.GetAppLocalString("170");
                        case 1:
                            return Localization.GetAppLocalString("171");
                    }
                    break;
                case VisibleUnits.TextUnits.ErrorLocation:
                    switch (value)
                    {
                        case 0:
                            return Localization.GetAppLocalString("10");
                        case 1:
                            return Localization.GetAppLocalString("11");
                    }
                    break;
                case VisibleUnits.TextUnits.TestResult:
                    // Value 0 and every value from 2 to 13 give the key 241 text followed by ". ",
                    // and 1 gives key 242. Anything else, including 14 and negatives, gives the
                    // empty string.
                    switch (value)
                    {
                        case 0:
                            return Localization.GetAppLocalString("241") + ". ";
                        case 1:
                            return Localization.GetAppLocalString("242");
                        default:
                            break;
                    }
                    // Reached only for values other than 0 and 1, because the inner default breaks
                    // instead of returning.
                    if (value > 1 && value < 14)
                    {
                        return Localization.GetAppLocalString("241") + ". ";
                    }
                    break;
                case VisibleUnits.TextUnits.SBMModus:
                    // Values 0 to 2 map alike on both revisions. Value 3 maps to key 247 on
                    // revision 1 and to key 314 otherwise, and value 4 exists only on revision 1.
                    if (cp.PumpRevisionNumber == 1)
                    {
                        switch (value)
                        {
                            case 0:
                                return Localization.GetAppLocalString("148");
                            case 1:
                                return Localization.GetAppLocalString("104");
                            case 2:
                                return Localization.GetAppLocalString("14");
                            case 3:
                                return Localization.GetAppLocalString("247");
                            case 4:
                                return Localization.GetAppLocalString("248");
                        }
                    }
                    else
                    {
                        switch (value)
                        {
                            case 0:
                                return Localization.GetAppLocalString("148");
                            case 1:
                                return Localization.GetAppLocalString("104");
                            case 2:
                                return Localization.GetAppLocalString("14");
                            case 3:
                                return Localization.GetAppLocalString("314");
                        }
                    }
                    break;
                case VisibleUnits.TextUnits.SSMirlow:
                    switch (value)
                    {
                        case 0:
                            return Localization.GetAppLocalString("221");
                        case 1:
                            return Localization.GetAppLocalString("222");
                    }
                    break;
                case VisibleUnits.TextUnits.ErrorState:
                    // Delegates to GetErrorState, which decodes the value by its high bits.
                    return GetErrorState(value);
                case VisibleUnits.TextUnits.ExtSetValueSignalType:
                    string stateextsetvaluesignaltype = "";
                    // Values 0 to 4 are mapped, with fixed range strings for 1 to 4; any other
                    // value returns the empty string the variable starts with.
                    if (value == 0)
                        stateextsetvaluesignaltype = Localization.GetAppLocalString("148");
                    else if (value == 1)
                        stateextsetvaluesignaltype = "0-10 V";
                    else if (value == 2)
                        stateextsetvaluesignaltype = "2-10 V";
                    else if (value == 3)
                        stateextsetvaluesignaltype = "0-20 mA";
                    else if (value == 4)
                        stateextsetvaluesignaltype = "4-20 mA";
                    return stateextsetvaluesignaltype;
                case VisibleUnits.TextUnits.ExtSetValueSensor:
                    string status = "";
                    // Only the setpoint signal type is checked here, and the fallback is key 148;
                    // the Units overload also checks the pressure signal type and falls back to
                    // key 37.
                    if (cp.PumpSetpointSignalType == PumpEnums.SetpointSignalType._0_10V || cp.PumpSetpointSignalType == PumpEnums.SetpointSignalType._2_10V)
                        status = "V";
                    else if (cp.PumpSetpointSignalType == PumpEnums.SetpointSignalType._0_20mA || cp.PumpSetpointSignalType == PumpEnums.SetpointSignalType._4_20mA)
                        status = "mA";
                    else
                        status = Localization.GetAppLocalString("148");
                    return status;
                case VisibleUnits.TextUnits.ActualSensorSource:
                    string stateactsensorsource = "";
                    // Values 0 to 5 map to the consecutive keys 348 to 353; any other value leaves
                    // the empty string.
                    if (value == 0)
                        stateactsensorsource = Localization.GetAppLocalString("348");
                    else if (value == 1)
                        stateactsensorsource = Localization.GetAppLocalString("349");
                    else if (value == 2)
                        stateactsensorsource = Localization.GetAppLocalString("350");
                    else if (value == 3)
                        stateactsensorsource = Localization.GetAppLocalString("351");
                    else if (value == 4)
                        stateactsensorsource = Localization.GetAppLocalString("352");
                    else if (value == 5)
                        stateactsensorsource = Localization.GetAppLocalString("353");
                    return stateactsensorsource;
                case VisibleUnits.TextUnits.DigitalInMode:
                    string statedigitalinmode = "";
                    // 0 gives key 148, 1 and 2 give keys 354 and 355, and anything else gives the
                    // empty string.
                    if (value == 0)
                        statedigitalinmode = Localization.GetAppLocalString("148");
                    else if (value == 1)
                        statedigitalinmode = Localization.GetAppLocalString("354");
                    else if (value == 2)
                        statedigitalinmode = Localization.GetAppLocalString("355");
                    return statedigitalinmode;
                case VisibleUnits.TextUnits.IFAddress:
                    string stateifaddress = "";
                    // Each branch returns the key 148 text under one condition and the empty
                    // string otherwise. Below revision 1.01 the condition is value 0. From 1.01 on
                    // it depends on PumpActivateIfModuleAddress: when that is positive, only a
                    // negative value qualifies; otherwise value 0 does. For example, value 0 on a
                    // revision 1.01 pump with PumpActivateIfModuleAddress 2 returns the empty
                    // string.
                    if (cp.PumpRevisionNumber < 1.01F)
                    {
                        if (value == 0)
                            stateifaddress = Localization.GetAppLocalString("148");
                    }
                    else
                    {
                        if (cp.PumpActivateIfModuleAddress > 0)
                        {
                            if (value < 0)
                                stateifaddress = Localization.GetAppLocalString("148");
                        }
                        else
                        {
                            if (value == 0)
                                stateifaddress = Localization.GetAppLocalString("148");
                        }
                    }
                    return stateifaddress;
                case VisibleUnits.TextUnits.BusControl:
                    string stateBusControl = "";
                    // There is no -1 check, so the bit selected by bitset is always used. Since
                    // the masked result can only be 0 or 1, the switch covers every case: 0 gives
                    // key 150, and 1 lets PumpBusAutoSafety choose between keys 365 and 366.
                    int bResult = (value >> bitset) & 1;
                    switch (bResult)
                    {
                        case 0:
                            stateBusControl = Localization.GetAppLocalString("150");
                            break;
                        case 1:
                            if (cp.PumpBusAutoSafety)
                                stateBusControl = Localization.GetAppLocalString("365");
                            else
                                stateBusControl = Localization.GetAppLocalString("366");
                            break;
                    }
                    return stateBusControl;
                case VisibleUnits.TextUnits.ExterOffMode:
                    // 0 gives key 374 and every other value gives key 375.
                    if (value == 0)
                    {
                        return Localization.GetAppLocalString("374");
                    }
                    return Localization.GetAppLocalString("375");
                case VisibleUnits.TextUnits.InterruptedOperation:
                    // Same rule as the InterruptedOperation unit in the value-aware Units
                    // overload.
                    if (value == 0)
                    {
                        return Localization.GetAppLocalString("148");
                    }
                    return "RPM";
                case VisibleUnits.TextUnits.SSMSBMDPMode:
                    // 0 gives key 372 and every other value gives key 373.
                    if (value == 0)
                    {
                        return Localization.GetAppLocalString("372");
                    }
                    return Localization.GetAppLocalString("373");
                case VisibleUnits.TextUnits.ErrorControlMode:
                    // Here value itself holds the control code, and the two interfaces number
                    // their modes differently. Code 5 is the key 146 entry on IR-low but "Δp-c"
                    // otherwise, and code 1 is "Δp-c" on IR-low but unmapped otherwise. Unknown
                    // codes give the empty string.
                    if (cp.CommunicationInterface == PumpEnums.CommunicationsInterfaces.IRLow)
                    {
                        switch (value)
                        {
                            case 0x01:
                                return "Δp-c";
                            case 0x03:
                                return "Δp-T";
                            case 0x02:
                                return "Δp-v";
                            case 0x05:
                                return Localization.GetAppLocalString("146");
                            default:
                                return "";
                        }
                    }
                    else
                    {
                        switch (value)
                        {
                            case 0x0:
                                return Localization.GetAppLocalString("146");
                            case 0x4:
                                return "p-c";
                            case 0x5:
                                return "Δp-c";
                            case 0x6:
                                return "Δp-v";
                            case 0x0b:
                                return "Δp-T";
                            case 0x0c:
                                return "PID";
                            default:
                                return "";
                        }
                    }
                case VisibleUnits.TextUnits.SoftwareDatum:
                    int tempDate = value;
                    // Bits 8 to 15 come first and the low byte second, neither padded, so 0x0C05
                    // gives "12.5"; bits above 15 are ignored.
                    int monthte = (tempDate >> 8) & 0xFF;
                    string teststringdate = monthte.ToString() + "." +
                                               (tempDate & 0xFF).ToString();
                    return teststringdate;
                case VisibleUnits.TextUnits.SoftwareJahr:
                    // The decimal value is appended to the fixed text "200" with no padding or
                    // range check.
                    return "200" + value.ToString();
                case VisibleUnits.TextUnits._0_10VErfassung:
                    // Values up to 964 are printed unchanged with a " V" suffix. Larger ones are
                    // divided by 24.08575 in double arithmetic and reduced by 40, so 1000 gives
                    // about 1.518, printed with default double formatting.
                    if (value > 964)
                    {
                        return (value / 24.08575 - 40.0).ToString() + " V";
                    }
                    else
                    {
                        return value.ToString() + " V";

                    }
                case VisibleUnits.TextUnits.Hersteller:
                    // Maps an index of 0 to 10 to a fixed list of names; any other value returns
                    // "unknown".
                    switch (value)
                    {
                        case 0:
                            return "LORROBEX";
                        case 1:
                            return "Calmera";
                        case 2:
                            return "KSB";
                        case 3:
                            return "ROCA";
                        case 4:
                            return "Namex";
                        case 5:
                            return "LORROBEX-Z";
                        case 6:
                            return "KSB-Z";
                        case 7:
                            return "EMU";
                        case 8:
                            return "Speck";
                        case 9:
                            return "EMB";
                        case 10:
                            return "Lowara";
                        default:
                            return "unknown";
                    }
                case VisibleUnits.TextUnits.Fertigungsdatum:
                    int tempTime = value;
                    // Bits 24 to 31 are printed first, unpadded, followed by " Uhr, ". Next come
                    // the low byte and bits 8 to 15 as two-digit fields joined by a dot, and last
                    // bits 16 to 23, unpadded, after ".200". A low byte of 5 prints as "05".
                    return ((tempTime >> 24) & 0xFF).ToString() + " Uhr, " +
                                              (tempTime & 0xFF).ToString("d2") + "." +
                                              ((tempTime >> 8) & 0xFF).ToString("d2") + ".200" +
                                              ((tempTime >> 16) & 0xFF).ToString();
                case VisibleUnits.TextUnits.PWMFrequency:
                    // Values 0 to 2 map to the consecutive keys 457 to 459.
                    switch (value)
                    {
                        case 0:
                            return Localization.GetAppLocalString("457");
                        case 1:
                            return Localization.GetAppLocalString("458");
                        case 2:
                            return Localization.GetAppLocalString("459");
                        default:
                            return "";
                    }
            }
            // Reached by cases that break, by the IR-low Regelung path and by codes without a
            // case, such as None.
            return "";
        }

        /// <summary>
        /// Decodes an error-state byte by bit priority: bit 7 wins over bit 6, which wins over bit 5,
        /// and if none is set the result is the last text. When bit 6 is set, the low three bits are shown as a
        /// count out of 6. For example, 0x43 gives the text followed by " 3/6".
        /// </summary>
        private static string GetErrorState(int value)
        {
            string retvalue = "";
            // Bit 7 is tested first, so 0xA0, with bits 7 and 5 set, returns key 161 and bit 5 is
            // never looked at.
            if (((value >> 7) & 1) == 1)
            {
                retvalue = Localization.GetAppLocalString("161");
            }
            else if (((value >> 6) & 1) == 1)
            {
                // Only the low three bits are printed and bits 3 and 4 have no effect, so 0x4D,
                // with bits 6, 3, 2 and 0 set, shows 5.
                retvalue = Localization.GetAppLocalString("23") + " " + ((value & 7).ToString()) + "/6";
            }
            else if (((value >> 5) & 1) == 1)
            {
                retvalue = Localization.GetAppLocalString("160");
            }
            else
            {
                // Reached for any value with bits 5, 6 and 7 all clear, including 0 and 0x1F.
                retvalue = Localization.GetAppLocalString("238");
            }
            return retvalue;
        }

    }
}
