using System;

namespace ServiceTool.Generic
{
	/// <summary>A DisplayEventArgs takes it's data from a Parameter and a ProductInformation
	/// This will be collected in the CorePump. Subscribers to the CorePump dataReady Event
	/// will get ONLY DisplayEventArgs as Datastructure to minimize the data overhead.
	/// The FrontEnd should never have to deal with a Parameter structure anymore in the futrue</summary>
	public class DisplayEventArgs : EventArgs
	{
		/// <summary>Holds the actual value for the parameter</summary>
		private float val;
		/// <summary>Holds the actual controlmode information</summary>
		private int controlMode;
		/// <summary>Holds the information, if parameter is enabled</summary>
		private bool itemEnabled;
		/// <summary>Creates a new DisplayEventArgs</summary>
		public DisplayEventArgs()
		{
		}
		/// <summary>Reads and writes the parameter value</summary>
		public float Value
		{
			// Plain field-backed storage: no range check, so any float, including NaN, is passed
			// through to subscribers unchanged.
			get	{return this.val;}
			set	{this.val = value;}
		}
		/// <summary>Reads and writes the parameter control mode information</summary>
		public int ControlMode
		{
			// The meaning of the number is not checked here; the value is copied as given from the
			// collected parameter data.
			get	{return this.controlMode;}
			set	{this.controlMode = value;}
		}
		/// <summary>Reads and writes the enabled information</summary>
		public bool ItemEnabled
		{
			// Defaults to false until set, so a freshly created instance reports the item as
			// disabled.
			get	{return this.itemEnabled;}
			set	{this.itemEnabled = value;}
		}
	}
}
