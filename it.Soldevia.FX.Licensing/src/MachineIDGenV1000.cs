using System;
using System.Management;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Text;

namespace it.Soldevia.FX.Licensing
{
	internal class MachineIDGenV1000
	{
		/// <summary>
		/// Caches the composed machine identifier; it stays null until MachineID is first read.
		/// </summary>
		private string machineID;
		public string MachineID
		{
			get
			{
				// calcMachineID always stores a non-empty string that starts with "{", so the
				// hardware queries run at most once per instance once they have succeeded.
				if (machineID == null || "" == machineID)
					calcMachineID();

				return machineID;
			}
		}

		public MachineIDGenV1000()
		{
		}

		/// <summary>
		/// Returns the same cached string as the MachineID property, computing it on first use.
		/// </summary>
		public string GetMachineID()
		{
			return this.MachineID;
		}

		/// <summary>
		/// Restituisce l'hash RIPEMD160 della chiave univoca associata alla macchina
		/// </summary>
		public string GetMachineIDHashRipemd160()
		{
			HashAlgorithm hashRipemd160 = RIPEMD160.Create();

			UTF8Encoding utf8Encoding = new UTF8Encoding();
			// Hashes the UTF-8 bytes of the identifier; the 20-byte RIPEMD-160 digest becomes a
			// 28-character Base64 string.
			byte[] MachineID_bytes = utf8Encoding.GetBytes(this.MachineID);

			byte[] RipemdHash = hashRipemd160.ComputeHash(MachineID_bytes);

			string MachineID_Ripemd160 = Convert.ToBase64String(RipemdHash, Base64FormattingOptions.None);

			return MachineID_Ripemd160;
		}

		/// <summary>
		/// Restituisce l'hash SHA384 della chiave univoca associata alla macchina
		/// </summary>
		public string GetMachineIDHashSha384()
		{
			HashAlgorithm hashRipemd160 = SHA384.Create();

			UTF8Encoding utf8Encoding = new UTF8Encoding();
			// The 48-byte SHA-384 digest of the UTF-8 identifier becomes a 64-character Base64
			// string.
			byte[] MachineID_bytes = utf8Encoding.GetBytes(this.MachineID);

			byte[] ShaHash = hashRipemd160.ComputeHash(MachineID_bytes);

			string MachineID_Sha384 = Convert.ToBase64String(ShaHash, Base64FormattingOptions.None);

			return MachineID_Sha384;
		}

		/// <summary>
		/// Restituisce l'hash SHA512 della chiave univoca associata alla macchina
		/// </summary>
		public string GetMachineIDHashSha512()
		{
			HashAlgorithm hashRipemd160 = SHA512.Create();

			UTF8Encoding utf8Encoding = new UTF8Encoding();
			// The 64-byte SHA-512 digest of the UTF-8 identifier becomes an 88-character Base64
			// string.
			byte[] MachineID_bytes = utf8Encoding.GetBytes(this.MachineID);

			byte[] ShaHash = hashRipemd160.ComputeHash(MachineID_bytes);

			string MachineID_Sha512 = Convert.ToBase64String(ShaHash, Base64FormattingOptions.None);

			return MachineID_Sha512;
		}
		
		/// <summary>
		/// Holds string properties copied from one Win32_DiskDrive instance; any field that could
		/// not be read stays null.
		/// </summary>
		private struct diskDrive
		{
			public string SN;
			public string Signature;
			public string DeviceID;
		}

		/// <summary>
		/// Holds the SerialNumber, Tag and MediaType read from one Win32_PhysicalMedia instance.
		/// </summary>
		private struct physicalMedia
		{
			public string SN;
			public string Tag;
			public int    MediaType;
		}

		/// <summary>
		/// Gathers the CPU, board and disk values, replaces any missing value with a fixed
		/// placeholder, and joins them into one braced string stored in machineID.
		/// </summary>
		private void calcMachineID()
		{
			string cpuId = getCPUId();
			string MotherBoard_SerialNumber = getMotherBoard_SerialNumber();

			ManagementObjectCollection mocDD = null;
			try
			{
				// If the query throws, mocDD stays null; the disk helpers then catch the resulting
				// exception and return an empty struct.
				mocDD = new ManagementClass("Win32_DiskDrive").GetInstances();
			}
			catch (System.Exception e) {}

			ManagementObjectCollection mocPM = null;
			try
			{
				mocPM = new ManagementClass("Win32_PhysicalMedia").GetInstances();
			}
			catch (System.Exception e) {}

			diskDrive dd;
			physicalMedia pm;

			// The disk is chosen preferably through the first physical medium with MediaType 0x1D,
			// whose Tag is matched to a drive DeviceID; otherwise the first enumerated drive is
			// used and its medium is looked up by DeviceID.
			if (getPhysicalMedia_firstHardDisk(mocPM, out pm))
			{
				dd = getDiskDrive_byDeviceID(mocDD, pm.Tag);
			}
			else
			{
				dd = getDiskDrive0(mocDD);
				// The boolean result is ignored; when no Tag matches, pm keeps its default null
				// SerialNumber and gets the placeholder below.
				getPhysicalMedia_byTag(mocPM, dd.DeviceID, out pm);
			}

			// Each empty or null value becomes its own eight-letter placeholder, so every segment
			// of the identifier is non-empty.
			if (null == cpuId || "" == cpuId)
				cpuId = "XXXXXXXX";

			if (null == MotherBoard_SerialNumber || "" == MotherBoard_SerialNumber)
				MotherBoard_SerialNumber = "YYYYYYYY";

			if (null == dd.SN || "" == dd.SN)
				dd.SN = "ZZZZZZZZ";

			if (null == dd.Signature || "" == dd.Signature)
				dd.Signature = "JJJJJJJJ";

			if (null == pm.SN || "" == pm.SN)
				pm.SN = "KKKKKKKK"; 

			// Builds "{1000::cpu::board::diskSN::diskSignature::mediaSN}"; for example, if every
			// query fails the result is
			// "{1000::XXXXXXXX::YYYYYYYY::ZZZZZZZZ::JJJJJJJJ::KKKKKKKK}".
			StringBuilder sb = new StringBuilder();

            			sb.Append("{");
			sb.Append("");

			sb.Append("1000");
			sb.Append("::");

			sb.Append(cpuId);
			sb.Append("::");

			sb.Append(MotherBoard_SerialNumber);
			sb.Append("::");

			sb.Append(dd.SN);
			sb.Append("::");

			sb.Append(dd.Signature);
			sb.Append("::");

			sb.Append(pm.SN);

			sb.Append("");
            			sb.Append("}");

			machineID = sb.ToString();
		}

		private static string getCPUId()
		{
			string retVal = string.Empty;

			try 
			{
				ManagementClass mc = new ManagementClass("Win32_Processor");
				ManagementObjectCollection moc = mc.GetInstances();

				// Scans processors with ProcessorType 3 and stops at the first non-empty
				// ProcessorId; if none has one, or any query or conversion throws, the value found
				// so far (possibly empty) is returned.
				foreach (ManagementObject mo in moc)
				{
					if (Convert.ToInt32(mo.Properties["ProcessorType"].Value) == 3)
					{
						retVal = Convert.ToString(mo.Properties["ProcessorId"].Value);
						if (!(retVal == null || retVal == string.Empty))
						{
							break;
						}
					}
				}
			}
			catch ( System.Exception e )
			{
			}

			return retVal;
		}

		/// <summary>
		/// Ottiene il Serial Number della scheda madre della macchina, stringa vuota in caso di errore
		/// </summary>
		private static string getMotherBoard_SerialNumber()
		{
			string retVal = string.Empty;

			try 
			{
				ManagementClass mc = new ManagementClass("Win32_BaseBoard");
				ManagementObjectCollection moc = mc.GetInstances();
                				// Returns the first non-empty board SerialNumber, or an empty
                				// string when none exists or the query fails.
                				foreach(ManagementObject mo in moc)
				{	
					retVal = Convert.ToString(mo.Properties["SerialNumber"].Value);
					if (!(retVal == null || retVal == string.Empty))
					{
						break;
					}
				}
			}
			catch ( System.Exception e )
			{
			}

			return retVal;
		}

		private diskDrive getDiskDrive0(ManagementObjectCollection mocDD)
		{
			diskDrive retVal = new diskDrive();

			try 
			{
				// Takes only the first instance of the collection; any exception leaves the
				// returned struct with null fields.
				ManagementObjectCollection.ManagementObjectEnumerator mocEnum = mocDD.GetEnumerator();
                				mocEnum.MoveNext();
				ManagementObject mo = (ManagementObject)mocEnum.Current;
				retVal = getDiskDrive(mo);
			}
			catch ( System.Exception e )
			{
			}

			return retVal;
		}

		private diskDrive getDiskDrive_byDeviceID(ManagementObjectCollection mocDD, string deviceID)
		{
			diskDrive retVal = new diskDrive();

			try 
			{
				// Queries Win32_DiskDrive again instead of using mocDD; with no break, the last
				// drive whose DeviceID equals deviceID wins, and a null deviceID matches nothing.
				ManagementClass mc = new ManagementClass("Win32_DiskDrive");
				ManagementObjectCollection moc = mc.GetInstances();
                				string retDeviceID;
				foreach (ManagementObject mo in moc) 
				{
					retDeviceID = Convert.ToString(mo.Properties["DeviceID"].Value);
					
					if (deviceID == retDeviceID)
					{
						retVal = getDiskDrive(mo);
					}
				}
			}
			catch ( System.Exception e )
			{
			}

			return retVal;

		}

		/// <summary>
		/// Each property is read in its own try block, so one failing read does not discard the
		/// others.
		/// </summary>
		private static diskDrive getDiskDrive(ManagementObject moDD)
		{
			diskDrive retVal = new diskDrive();

			try
			{
				retVal.SN = Convert.ToString(moDD.Properties["SerialNumber"].Value);
			}
			catch (System.Exception e) {}

			try
			{
				retVal.Signature = Convert.ToString(moDD.Properties["Signature"].Value);
			}
			catch (System.Exception e) {}

			try
			{
				retVal.DeviceID = Convert.ToString(moDD.Properties["DeviceID"].Value);
			}
			catch (System.Exception e) {}

			return retVal;
		}

		/// <summary>
		/// Ottiene il Serial Number del primo disco rilevato
		/// </summary>
		private static string getDiskDrive_SerialNumber()
		{
			string retVal = string.Empty;

			try 
			{
				// Returns the first non-empty drive SerialNumber across all Win32_DiskDrive
				// instances, or an empty string.
				ManagementClass mc = new ManagementClass("Win32_DiskDrive");
				ManagementObjectCollection moc = mc.GetInstances();
                				foreach(ManagementObject mo in moc)
				{	
					retVal = Convert.ToString(mo.Properties["SerialNumber"].Value);
					if (!(retVal == null || retVal == string.Empty))
					{
						break;
					}
				}
			}
			catch ( System.Exception e )
			{
			}

			return retVal;
		}

		private static string getDiskDrive_Signature()
		{
			string retVal = string.Empty;

			try 
			{
				// Same first-non-empty scan as above, applied to the Signature property.
				ManagementClass mc = new ManagementClass("Win32_DiskDrive");
				ManagementObjectCollection moc = mc.GetInstances();
                				foreach(ManagementObject mo in moc)
				{	
					retVal = Convert.ToString(mo.Properties["Signature"].Value);
					if (!(retVal == null || retVal == string.Empty))
					{
						break;
					}
				}
			}
			catch ( System.Exception e )
			{
			}

			return retVal;
		}

		private static string getDiskDrive_DeviceID()
		{
			string retVal = string.Empty;

			try 
			{
				// Same first-non-empty scan, applied to DeviceID.
				ManagementClass mc = new ManagementClass("Win32_DiskDrive");
				ManagementObjectCollection moc = mc.GetInstances();
                				foreach(ManagementObject mo in moc)
				{	
					retVal = Convert.ToString(mo.Properties["DeviceID"].Value);
					if (!(retVal == null || retVal == string.Empty))
					{
						break;
					}
				}
			}
			catch ( System.Exception e )
			{
			}

			return retVal;
		}



		/// <summary>
		/// Returns true with SerialNumber and Tag filled for the first medium whose MediaType
		/// equals 0x1D; returns false when none matches or when enumeration throws, including a
		/// null collection.
		/// </summary>
		private bool getPhysicalMedia_firstHardDisk(ManagementObjectCollection mocPM, out physicalMedia pm)
		{
			pm = new physicalMedia();
			try
			{
				foreach (ManagementObject mo in mocPM)
				{
					if (Convert.ToInt32(mo.Properties["MediaType"].Value) == 0x1D)
					{
						pm.SN = Convert.ToString(mo.Properties["SerialNumber"].Value);
						pm.Tag = Convert.ToString(mo.Properties["Tag"].Value);
						pm.MediaType = 0x1D;
												return true;
					}
				}
			}
			catch (System.Exception e) {}
			
			return false;
		}


		/// <summary>
		/// Finds the medium whose Tag equals the given string (the chosen drive's DeviceID) and
		/// copies its serial and MediaType; it returns false with a default struct when nothing
		/// matches.
		/// </summary>
		private bool getPhysicalMedia_byTag(ManagementObjectCollection mocPM, string tag, out physicalMedia pm)
		{
			pm = new physicalMedia();
			try
			{
				foreach (ManagementObject mo in mocPM)
				{
					if (Convert.ToString(mo.Properties["Tag"].Value) == tag)
					{
						pm.SN = Convert.ToString(mo.Properties["SerialNumber"].Value);
						pm.Tag = tag;
						pm.MediaType = Convert.ToInt32(mo.Properties["MediaType"].Value);
						
						return true;
					}
				}
			}
			catch (System.Exception e) {}
			
			return false;
		}


	}



}
