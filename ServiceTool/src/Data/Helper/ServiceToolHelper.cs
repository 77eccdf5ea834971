using System.Reflection;
using Microsoft.Win32;
using ServiceTool.Core;

namespace ServiceTool.Data.Helper
{
    /// <summary>
    /// Finds the IR stick through the entries that its USB-serial (FTDI) driver registers, and
    /// clears pump data.
    /// </summary>
    public static class ServiceToolHelper
    {
        /// <summary>Where the FTDI driver lists its devices, one subkey per device.</summary>
        private const string FtdiBusKey = @"SYSTEM\CurrentControlSet\Enum\FTDIBUS";

        /// <summary>The brand this build is made for: 1 is the vendor's own brand.</summary>
        public static int GetSwBrandType()
        {
            return 1;
        }

        /// <summary>
        /// The port name that the driver registered for the stick, and the stick's serial number
        /// (the last part of the device key "VID_0403+PID_6001+SERIAL") through the ref argument.
        /// Empty when no stick is registered.
        /// </summary>
        public static string GetIrStickRegistryValue(ref string ftdiSerialNumber)
        {
            using (RegistryKey bus = Registry.LocalMachine.OpenSubKey(FtdiBusKey))
            {
                if (bus == null) return "";
                foreach (string device in bus.GetSubKeyNames())
                {
                    using (RegistryKey parameters = bus.OpenSubKey(device + @"\0000\Device Parameters"))
                    {
                        string port = parameters == null ? null : parameters.GetValue("PortName") as string;
                        if (!string.IsNullOrEmpty(port))
                        {
                            ftdiSerialNumber = device.Substring(device.LastIndexOf('+') + 1);
                            return port;
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>Whether an FTDI device, i.e. a stick, is registered.</summary>
        public static bool GetFtdiHardware()
        {
            using (RegistryKey bus = Registry.LocalMachine.OpenSubKey(FtdiBusKey))
            {
                return bus != null && bus.SubKeyCount > 0;
            }
        }

        /// <summary>Sets every field of the pump back to its default, as a new CorePump has it.</summary>
        public static void FreeMemory2(CorePump pump)
        {
            foreach (FieldInfo field in typeof(CorePump).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                field.SetValue(pump, field.FieldType.IsValueType ? System.Activator.CreateInstance(field.FieldType) : null);
            }
        }
    }
}
