/*
 * Finds VISA instruments and sends text commands to the one picked in a combo box, using the IVI
 * VISA COM interop assembly loaded by reflection and driven through dynamic calls. The constructor
 * asks each found resource for its identity with *IDN?, shows the first one or two reply fields in
 * the combo box and stores the resource name in instrumentAddresses, so both lists share indices.
 * OpenOutputObject must succeed before WriteOutput has any effect. CloseOutputObject ends a
 * session, and Closing also releases the resource manager.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Weldetec.Support
{
	public class TestAircoreSupport
	{
        public TestAircoreSupport(Form parentForm, ComboBox addressSelectionComboBox)
		{
			int defaultSelectionIndex = 0;
            string[] addressArr = null;

			addressSelectionComboBox.Items.Clear();
			instrumentAddresses.Clear();

			// Every VISA type below is looked up by name in this assembly, and the objects made
			// from it are used through dynamic.
			iviVisaInteropDll = System.Reflection.Assembly.LoadFile(@"C:\Program Files (x86)\IVI Foundation\VISA\VisaCom\Primary Interop Assemblies\Ivi.Visa.Interop.dll");
			Type resourceManagerType = iviVisaInteropDll.GetType("Ivi.Visa.Interop.ResourceManagerClass");
			rsrcMgr = Activator.CreateInstance(resourceManagerType);
			Type IEEEASCIIType = iviVisaInteropDll.GetType("Ivi.Visa.Interop.IEEEASCIIType");
			Array vals = IEEEASCIIType.GetEnumValues();
			// The enum value at position 5 is kept and later passed to ReadList as the element
			// type.
			IEEEASCIIAny = vals.GetValue(5);

            //Get the Message Interface type so that methods can be invoked by reflection.
            Type imessageType = iviVisaInteropDll.GetType("Ivi.Visa.Interop.IMessage");
            clearMethod = imessageType.GetMethod("Clear");
            closeMethod = imessageType.GetMethod("Close");

            try
            {
                // The "?*INSTR" pattern matches all INSTR resources; any failure here counts as no
                // instruments.
                addressArr = rsrcMgr.FindRsrc("?*INSTR");
            }
            catch
            {
                addressArr = new string[0];
            }

			foreach (string addressStr in addressArr)
			{
				if (!string.IsNullOrEmpty(addressStr))
				{
					try
					{
						if (null == ioObject)
						{
							Type messageBasedFormattedIO488Type = iviVisaInteropDll.GetType("Ivi.Visa.Interop.FormattedIO488Class");
							ioObject = Activator.CreateInstance(messageBasedFormattedIO488Type);
						}
						// Each address gets a session, a device clear, an *IDN? query and a
						// comma-split read of the reply.
						ioObject.IO = rsrcMgr.Open(addressStr, 0, 2000, "");
						clearMethod.Invoke(ioObject.IO, null);
						ioObject.WriteString("*IDN?", true);
                        object[] stringPieces = (object[])ioObject.ReadList(IEEEASCIIAny, ",");
						string addrLine = String.Empty;
						// Example: a reply with fields MAKER,MODEL,SERIAL gives the entry "MAKER
						// MODEL". An empty reply adds nothing to either list, so the indices stay
						// paired.
						if (stringPieces.Length > 0)
						{
							addrLine = (string)stringPieces[0];
							if (stringPieces.Length > 1)
							{
								addrLine = addrLine + " " + (string)stringPieces[1];
							}
							instrumentAddresses.Add(addressStr);
							addressSelectionComboBox.Items.Add(addrLine);
							// The last entry starting with KEPCO becomes the default selection;
							// otherwise index 0 is used.
							if (addrLine.StartsWith("KEPCO"))
							{
								defaultSelectionIndex = addressSelectionComboBox.Items.Count - 1;
							}
						}
						closeMethod.Invoke(ioObject.IO, null);
					}
					catch (Exception found)
					{
						// A session that opened before the failure is closed as on success.
						CloseOutputObject();
                        MessageBox.Show(found.Message);
						MessageBox.Show(parentForm, "No Instruments found. " + found.Message, parentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}
					// The COM object is released after every address, so the next address creates
					// a new one.
					try
					{
						if (null != ioObject)
						{
							Marshal.ReleaseComObject(ioObject);
							ioObject = null;
						}
					}
					catch
					{ }
				}
			}
			// A selection is set only when at least one instrument answered.
			if (addressSelectionComboBox.Items.Count > 0)
			{
				addressSelectionComboBox.SelectedIndex = defaultSelectionIndex;
			}
		}

		/// <summary>
		/// Closes any open session and releases both COM objects, ignoring all errors.
		/// </summary>
		public void Closing()
		{
			try
			{
				if (null != ioObject)
				{
					closeMethod.Invoke(ioObject.IO, null);
					Marshal.ReleaseComObject(ioObject);
					ioObject = null;
				}
				if (null != rsrcMgr)
				{
					Marshal.ReleaseComObject(rsrcMgr);
					rsrcMgr = null;
				}

			}
			catch
			{ }
		}
	
        public bool OpenOutputObject(Form parentForm, ComboBox addressSelectionComboBox)
		{
			// instrumentAddresses[SelectedIndex] below needs a valid combo box selection.
			if ((null == instrumentAddresses) || ( 0 == instrumentAddresses.Count))
			{
				MessageBox.Show(parentForm, "No power supply available to be controlled.\nVerify that one is turned on and plugged in.", parentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}
			try
			{
				if (null == ioObject)
				{
					Type messageBasedFormattedIO488Type = iviVisaInteropDll.GetType("Ivi.Visa.Interop.FormattedIO488Class");
					ioObject = Activator.CreateInstance(messageBasedFormattedIO488Type);
				}
			}
			catch (SystemException found)
			{
				MessageBox.Show(parentForm, "FormattedIO488Class object creation failure. " + found.Source + "  " + found.Message, parentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}

			try
			{
				ioObject.IO = rsrcMgr.Open(instrumentAddresses[addressSelectionComboBox.SelectedIndex], 0, 2000, "");
			}
			catch (SystemException found)
			{
				MessageBox.Show(parentForm, "Open failed on " + found.Source + "  " + found.Message, parentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				// The object is released so the next call creates a new one.
				if (null != ioObject)
				{
					Marshal.ReleaseComObject(ioObject);
					ioObject = null;
				}
				return false;
			}
			return true;
		}

        /// <summary>
        /// Does nothing when no session object exists.
        /// </summary>
        public void WriteOutput(string command)
		{
			if ((null != ioObject) )
			{
				ioObject.WriteString(command, true);
			}
		}
	
		/// <summary>
		/// Does nothing without a session; errors from Close or release are ignored.
		/// </summary>
		public void CloseOutputObject()
        {
			try
			{
				if (null != ioObject)
				{
					closeMethod.Invoke(ioObject.IO, null);
					Marshal.ReleaseComObject(ioObject);
					ioObject = null;
				}
			}
			catch
			{ }
        }

        System.Reflection.Assembly iviVisaInteropDll = null;
        dynamic rsrcMgr = null;
        /// <summary>
        /// Current session object, or null when none exists; shared by all methods.
        /// </summary>
        dynamic ioObject = null;
        dynamic IEEEASCIIAny = null;
        System.Reflection.MethodInfo clearMethod = null;
        System.Reflection.MethodInfo closeMethod = null;
        /// <summary>
        /// Resource names in the same order as the combo box items.
        /// </summary>
        List<string> instrumentAddresses = new List<string>();
    }
}
