namespace ServiceTool.Communication
{
    /// <summary>Parameter numbers and page states the commissioning wizard reads and writes.</summary>
    public class WindowLists
    {
        public enum eSettingsList
        {
            ControlMode = 0x2001,
            P = 0x2211,
            I = 0x2212,
            D = 0x2213,
            WizardIN2 = 0x2235,
            WizardIN1 = 0x2237,
            IrLowExtMax = 0x2238
        }

        public class Wizard
        {
            /// <summary>A page's Tag: 1 when the page is in use.</summary>
            public enum IEntry { Disabled = 0, Enabled = 1 }

            /// <summary>Page indexes of tcMain.</summary>
            public enum ITab { Allg = 0 }

            /// <summary>The .wsf SBM code of "off".</summary>
            public enum ISBM { AUS = 0 }

            /// <summary>Control modes as the .wsf stores them: position in the mode list plus one.</summary>
            public enum IControlmode { P_c = 1 }
        }
    }

    public class OtherLists
    {
        /// <summary>The variable type a wizard value is written with (1: one byte, 3: two bytes).</summary>
        public enum eDataDepends { Dependless = 1, Dependless3 = 3 }
    }

    /// <summary>
    /// Control modes as the .wsf stores them: position in the family's mode list plus one.
    /// </summary>
    public class RegelartCodes
    {
        /// <summary>
        /// Stratos list: Δp-c, Δp-v, Δp-T, constant speed. At constant speed the pump runs on its
        /// Q-H curve, so QH and Konstantdrehzahl name the same entry.
        /// </summary>
        public enum StratosCodes { Dpc = 1, Dpv = 2, DpT = 3, Konstantdrehzahl = 4, QH = 4 }

        /// <summary>MVIE list: p-c, constant speed, PID.</summary>
        public enum IRLoqCodes { P_c = 1, Const_Speed = 2, PID = 3 }
    }

    /// <summary>Text of the pump type number a pump reports (CorePump.CanPumpType).</summary>
    public static class PumptypePlaintext
    {
        public static string GetPumptypePlaintext(int canPumpType)
        {
            return Localization.GetAppLocalString("123") + " " + canPumpType;
        }
    }
}
