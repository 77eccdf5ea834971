namespace ServiceTool {
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Microsoft.Win32.SafeHandles;

    public class USBDetectorEventArgs : EventArgs {
		public bool Cancel;
		public string Port;
		public bool HookQueryRemove;

		public USBDetectorEventArgs() {
			Cancel = false;
			Port = "";
			HookQueryRemove = false;
		}
	}

	internal class USBDetector : IDisposable {
		private class Native {
			public Native() {
			}

			/// <summary>
			/// Hardware access flag.
			/// </summary>
			private const UInt32 GENERIC_READ = 0x80000000;

			/// <summary>
			/// Hardware access flag.
			/// </summary>
			private const UInt32 OPEN_EXISTING = 3;

			/// <summary>
			/// Hardware access flag.
			/// </summary>
			private const UInt32 FILE_SHARE_READ = 0x00000001;

			/// <summary>
			/// Hardware access flag.
			/// </summary>
			private const UInt32 FILE_SHARE_WRITE = 0x00000002;

			/// <summary>
			/// Hardware access flag.
			/// </summary>
			private const UInt32 FILE_ATTRIBUTE_NORMAL = 0x80;

			/// <summary>
			/// Hardware access flag.
			/// </summary>
			private const UInt32 FILE_FLAG_BACKUP_SEMANTICS = 0x02000000;

			/// <summary>
			/// Windows invalid handle value. Returned when a safe handle is expected.
			/// </summary>
			private static readonly IntPtr INVALID_HANDLE_VALUE =
				new IntPtr(-1);
		}

		/// <summary>
		/// Struct that fixes signature of port specific device 
		/// event messages.
		/// </summary>
		public struct DEV_BROADCAST_PORT_Fixed {
			/// <summary>
			/// These three uints make a 12-byte header. Its size is the offset where the port name
			/// starts, so keep the field order and types as they are.
			/// </summary>
			public uint dbcp_size;
			public uint dbcp_devicetype;
			public uint dbcp_reserved;
		}

		private const int DBT_DEVTYP_DEVICEINTERFACE = 5;

		private const int DBT_DEVTYP_HANDLE = 6;

		private const int BROADCAST_QUERY_DENY = 0x424D5144;

		/// <summary>
		/// Device change message.
		/// </summary>
		private const int WM_DEVICECHANGE = 0x0219;
 
		/// <summary>
		/// System detected a new device
		/// </summary>        
		private const int DBT_DEVICEARRIVAL = 0x8000;

		/// <summary>
		/// Wants to remove device, could be used to deny
		/// </summary> 
		private const int DBT_DEVICEQUERYREMOVE = 0x8001;

		/// <summary>
		/// Device has been removed
		/// </summary> 
		private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;

		private const int DBT_DEVTYP_VOLUME = 0x00000002; // Logical volume.
		private const int DBT_DEVTYP_OEM = 0x00000000; // OEM or Vendor definable device type.
		private const int DBT_DEVTYP_DEVNODE = 0x00000001; // Devnode number.
		private const int DBT_DEVTYP_PORT = 0x00000003; // Port device (serial or parallel).
		private const int DBT_DEVTYP_NET = 0x00000004; // Network resource.

		private IntPtr mRecipientHandle;

		public event USBDetectorEventHandler DeviceArrived;
		public event USBDetectorEventHandler DeviceRemoved;

		/// <summary>
		/// Constructor.
		/// </summary>
		public USBDetector() {
			// The form is created here and its handle becomes the message recipient, so messages
			// arrive on this thread.
			USBDetectorForm form = new USBDetectorForm(this);
			form.Show();
			Init (form, null);
		}

		/// <summary>
		/// Reading Handle creates the window handle if it does not exist yet.
		/// </summary>
		private void Init(Control control, string fileToOpen) {
			// Setup recipient of event messages
			mRecipientHandle = control.Handle;
		}
 
		/// <summary>
		/// Dispose purges any messages remaining in the processing queue.
		/// </summary> 
		public void Dispose() {
		}

		// USB device was inserted or removed.
		public void WndProc(ref Message m) {
			if (m.Msg == WM_DEVICECHANGE) {
				// Handle the particular event
				try {
					// WParam carries the event code. Only arrival and removal-complete raise
					// events; other codes, including query-remove, fall through.
					switch (m.WParam.ToInt32()) {
						// New USB device inserted
						case DBT_DEVICEARRIVAL: {
							// Offset 4 skips dbcp_size, so this reads dbcp_devicetype. Only port
							// devices are reported; volumes, interfaces and others are ignored.
							int devType = Marshal.ReadInt32(m.LParam, 4);
							if (devType == DBT_DEVTYP_PORT) {
								IntPtr pDevVol = m.LParam;
								// The port name is a null-terminated Unicode string that starts
								// right after the 12-byte fixed header.
								string port = Marshal.PtrToStringUni(
									IntPtr.Add(pDevVol,
									Marshal.SizeOf(typeof(DEV_BROADCAST_PORT_Fixed))));
								// The handler is copied to a local so an unsubscribe between the
								// null check and the call cannot cause a null call.
								USBDetectorEventHandler arrived = DeviceArrived;
								if (arrived != null) {
									USBDetectorEventArgs args = new USBDetectorEventArgs();
									args.Port = port;
									arrived(this, args);
								}
							}
							break;
					   }
						// USB device removed
						case DBT_DEVICEREMOVECOMPLETE: {
							int devType = Marshal.ReadInt32(m.LParam, 4);
							if (devType == DBT_DEVTYP_PORT) {
								string port = Marshal.PtrToStringUni(
									IntPtr.Add(m.LParam,
									Marshal.SizeOf(typeof(DEV_BROADCAST_PORT_Fixed))));
								USBDetectorEventHandler removed = DeviceRemoved;
								if (removed != null) {
									USBDetectorEventArgs args = new USBDetectorEventArgs();
									args.Port = port;
									removed(this, args);
								}
							}
							break;
						}
					}
				}
				catch (Exception) {
				}
			}
		}

	
	}

}
