/*
 * Reads hardware details through WMI and turns machine values into a serialized record, SHA-256
 * digests and separator-joined identifier strings. CollectHardwareInfo reads selected properties
 * from the first instance of several WMI classes. It puts each set of properties into a
 * dCKnLtFIkHA54I6v2PI section, adds the section to a JQ4yb1FVoyHKXjOTwRh container through
 * It3tLEAQCn().QGbVgYCRSE, and serializes the container with dW6tNVwRe0. The static hash helpers
 * encode a string as UTF-16 and hash it with SHA-256; they differ only in byte order and output
 * form. The BuildHardwareId and BuildHardwareKey methods join values from other static members of
 * this class, chosen by four flags, in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Management;
using Newtonsoft.Json;
using System.IO;
using System.Runtime.CompilerServices;

namespace PFg9Q9FFROM42TLg9w4
{
	internal sealed partial class nsyn7BFCXa9avqcjn3Y
	{
		/// <summary>
		/// Builds one record of machine properties and returns it serialized as bytes. Sections go
		/// into the container in a fixed order: the first class, then the second, then the third,
		/// or the fallback class if the third query throws. A class with no instances adds no
		/// section, except the third, which always adds one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] CollectHardwareInfo()
		{
			// Container that collects every section; it is serialized once, at the end of the
			// method.
			nsyn7BFCXa9avqcjn3Y.JQ4yb1FVoyHKXjOTwRh hardwareInfo = new nsyn7BFCXa9avqcjn3Y.JQ4yb1FVoyHKXjOTwRh();
			// Each null property value is written as an empty string, so every section has the
			// same keys whether or not WMI reported a value.
			ManagementClass managementClass = new ManagementClass(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257282));
			ManagementObjectCollection instances = managementClass.GetInstances();
			foreach (object processorItem in instances)
			{
				ManagementObject processor = (ManagementObject)processorItem;
				nsyn7BFCXa9avqcjn3Y.dCKnLtFIkHA54I6v2PI processorSection = new nsyn7BFCXa9avqcjn3Y.dCKnLtFIkHA54I6v2PI(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257306));
				if (processor.Properties[j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257318)].Value != null)
				{
					// Every SifVBF3CTB call in this method passes an empty string as its third
					// argument.
					processorSection.SifVBF3CTB(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257318), processor.Properties[j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257318)].Value.ToString(), "");
				}
				else
				{
					processorSection.SifVBF3CTB(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257318), "", "");
				}
				if (processor.Properties[j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257346)].Value != null)
				{
					processorSection.SifVBF3CTB(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257346), processor.Properties[j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257346)].Value.ToString(), "");
				}
				else
				{
					processorSection.SifVBF3CTB(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257346), "", "");
				}
				if (processor.Properties[j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257364)].Value != null)
				{
					processorSection.SifVBF3CTB(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257364), processor.Properties[j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257364)].Value.ToString(), "");
				}
				else
				{
					processorSection.SifVBF3CTB(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257364), "", "");
				}
				// The break that follows means only the first instance is read; any further
				// instances are ignored.
				hardwareInfo.It3tLEAQCn().QGbVgYCRSE(processorSection);
				break;
			}
			// The second class contributes a single property, with the same null-to-empty rule and
			// the same first-instance-only break.
			managementClass = new ManagementClass(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257402));
			instances = managementClass.GetInstances();
			foreach (object productItem in instances)
			{
				ManagementObject product = (ManagementObject)productItem;
				nsyn7BFCXa9avqcjn3Y.dCKnLtFIkHA54I6v2PI productSection = new nsyn7BFCXa9avqcjn3Y.dCKnLtFIkHA54I6v2PI(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257436));
				if (product.Properties[j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257318)].Value != null)
				{
					productSection.SifVBF3CTB(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257318), product.Properties[j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257318)].Value.ToString(), "");
				}
				else
				{
					productSection.SifVBF3CTB(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257318), "", "");
				}
				hardwareInfo.It3tLEAQCn().QGbVgYCRSE(productSection);
				break;
			}
			// Any exception from the search or its enumeration that is not caught inside the loop
			// sends control to the catch below. That catch reads the same three keys from another
			// class through ManagementClass.
			try
			{
				ManagementObjectCollection managementObjectCollection = new ManagementObjectSearcher(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257450)).Get();
				// These empty defaults are what the section receives when the search returns no
				// objects.
				string manufacturer = "";
				string name = "";
				string serialNumber = "";
				using (IEnumerator<ManagementObject> enumerator = managementObjectCollection.OfType<ManagementObject>().GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						ManagementObject bios = enumerator.Current;
						// Each property is read in its own try, so a property that is missing or
						// null leaves its variable unchanged without stopping the other reads. A
						// null value makes ToString throw, and that is swallowed here.
						try
						{
							manufacturer = bios[j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257572)].ToString();
						}
						catch
						{
						}
						try
						{
							name = bios[j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(12944)].ToString();
						}
						catch
						{
						}
						// Both the success and the failure path break out, so only the first
						// returned object is ever read.
						try
						{
							serialNumber = bios[j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257318)].ToString();
							break;
						}
						catch
						{
							break;
						}
					}
				}
				// The section is built and added even when the loop read nothing, in which case
				// all three values are empty strings.
				nsyn7BFCXa9avqcjn3Y.dCKnLtFIkHA54I6v2PI biosSection = new nsyn7BFCXa9avqcjn3Y.dCKnLtFIkHA54I6v2PI(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257598));
				if (serialNumber != null)
				{
					biosSection.SifVBF3CTB(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257318), serialNumber, "");
				}
				else
				{
					biosSection.SifVBF3CTB(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257318), "", "");
				}
				if (name != null)
				{
					biosSection.SifVBF3CTB(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(12944), name, "");
				}
				else
				{
					biosSection.SifVBF3CTB(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(12944), "", "");
				}
				if (manufacturer != null)
				{
					biosSection.SifVBF3CTB(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257572), manufacturer, "");
				}
				else
				{
					biosSection.SifVBF3CTB(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257572), "", "");
				}
				hardwareInfo.It3tLEAQCn().QGbVgYCRSE(biosSection);
			}
			catch
			{
				// Fallback path with the same section name and keys as the try block, so the
				// record has the same shape whichever path ran. It also stops after the first
				// instance.
				managementClass = new ManagementClass(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257620));
				instances = managementClass.GetInstances();
				foreach (object biosItem in instances)
				{
					ManagementObject biosObject = (ManagementObject)biosItem;
					nsyn7BFCXa9avqcjn3Y.dCKnLtFIkHA54I6v2PI fallbackSection = new nsyn7BFCXa9avqcjn3Y.dCKnLtFIkHA54I6v2PI(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257598));
					if (biosObject.Properties[j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257318)].Value != null)
					{
						fallbackSection.SifVBF3CTB(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257318), biosObject.Properties[j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257318)].Value.ToString(), "");
					}
					else
					{
						fallbackSection.SifVBF3CTB(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257318), "", "");
					}
					if (biosObject.Properties[j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(12944)].Value != null)
					{
						fallbackSection.SifVBF3CTB(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(12944), biosObject.Properties[j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(12944)].Value.ToString(), "");
					}
					else
					{
						fallbackSection.SifVBF3CTB(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(12944), "", "");
					}
					if (biosObject.Properties[j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257572)].Value != null)
					{
						fallbackSection.SifVBF3CTB(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257572), biosObject.Properties[j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257572)].Value.ToString(), "");
					}
					else
					{
						fallbackSection.SifVBF3CTB(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257572), "", "");
					}
					hardwareInfo.It3tLEAQCn().QGbVgYCRSE(fallbackSection);
					break;
				}
			}
			byte[] result;
			// dW6tNVwRe0 writes the container through the StreamWriter into memory, and the
			// stream's bytes become the return value.
			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (StreamWriter streamWriter = new StreamWriter(memoryStream))
				{
					hardwareInfo.dW6tNVwRe0(streamWriter);
					result = memoryStream.ToArray();
				}
			}
			return result;
		}

		/// <summary>
		/// Hashes the UTF-16LE bytes of value with SHA-256 and returns the form produced by
		/// jDeTfYQc60. For example, "ab" is hashed as the four bytes 61 00 62 00. A null value
		/// makes GetBytes throw ArgumentNullException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string HashToString(string value)
		{
			byte[] bytes = Encoding.Unicode.GetBytes(value);
			HashAlgorithm hashAlgorithm = null;
			try
			{
				// If the crypto-service-provider implementation cannot be constructed, the
				// exception is swallowed and the default SHA256 implementation is used instead.
				// Both give the same 32-byte digest for the same input.
				hashAlgorithm = new SHA256CryptoServiceProvider();
			}
			catch
			{
				hashAlgorithm = SHA256.Create();
			}
			byte[] hashBytes = hashAlgorithm.ComputeHash(bytes);
			return nsyn7BFCXa9avqcjn3Y.jDeTfYQc60(hashBytes);
		}

		/// <summary>
		/// Same encoding and hashing as HashToString, but returns the raw 32-byte digest.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] HashBytes(string value)
		{
			byte[] bytes = Encoding.Unicode.GetBytes(value);
			HashAlgorithm hashAlgorithm = null;
			try
			{
				hashAlgorithm = new SHA256CryptoServiceProvider();
			}
			catch
			{
				hashAlgorithm = SHA256.Create();
			}
			return hashAlgorithm.ComputeHash(bytes);
		}

		/// <summary>
		/// Reverses the whole encoded byte array, not the characters, before hashing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] HashReversedBytes(string value)
		{
			byte[] bytes = Encoding.Unicode.GetBytes(value);
			// For "ab" the bytes 61 00 62 00 become 00 62 00 61. This is not the UTF-16 of "ba"
			// (62 00 61 00), so the digest differs from HashBytes of the reversed string.
			Array.Reverse(bytes);
			HashAlgorithm hashAlgorithm = null;
			try
			{
				hashAlgorithm = new SHA256CryptoServiceProvider();
			}
			catch
			{
				hashAlgorithm = SHA256.Create();
			}
			return hashAlgorithm.ComputeHash(bytes);
		}

		/// <summary>
		/// Returns the SHA-256 digest of the UTF-16LE bytes as Base64. A 32-byte digest always
		/// gives 44 characters ending in a single '=' pad.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string HashToBase64(string value)
		{
			byte[] bytes = Encoding.Unicode.GetBytes(value);
			HashAlgorithm hashAlgorithm = null;
			try
			{
				hashAlgorithm = new SHA256CryptoServiceProvider();
			}
			catch
			{
				hashAlgorithm = SHA256.Create();
			}
			byte[] hashBytes = hashAlgorithm.ComputeHash(bytes);
			return Convert.ToBase64String(hashBytes);
		}

		/// <summary>
		/// Gets a value from sH7TyH5oaY, turns it into bytes with DYRWV9FJT1NtOrJxQm3.c9L1DXIFZB,
		/// and writes them to path. FileMode.Create replaces any existing file, so the file holds
		/// only these bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteHardwareFile(string path)
		{
			byte[] data = DYRWV9FJT1NtOrJxQm3.c9L1DXIFZB(nsyn7BFCXa9avqcjn3Y.sH7TyH5oaY());
			FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
			fileStream.Write(data, 0, data.Length);
			fileStream.Close();
		}

		/// <summary>
		/// Joins up to four component strings in the fixed order TveyKmVTVS, dsyyAw5OXK,
		/// DddysaIqrl, hoMyXr8O9Y. A separator is added only when text is already non-empty, so
		/// flags false, true, true, false give dsyyAw5OXK + separator + DddysaIqrl. All flags false
		/// give an empty string. An empty component adds no separator, so the output does not show
		/// which positions were included.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string BuildHardwareId1(bool includeFirst, bool includeSecond, bool includeThird, bool includeFourth)
		{
			string text = "";
			if (includeFirst)
			{
				text = nsyn7BFCXa9avqcjn3Y.TveyKmVTVS();
			}
			if (includeSecond)
			{
				if (text.Length > 0)
				{
					text += j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(198044);
				}
				text += nsyn7BFCXa9avqcjn3Y.dsyyAw5OXK();
			}
			if (includeThird)
			{
				if (text.Length > 0)
				{
					text += j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(198044);
				}
				text += nsyn7BFCXa9avqcjn3Y.DddysaIqrl();
			}
			if (includeFourth)
			{
				if (text.Length > 0)
				{
					text += j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(198044);
				}
				text += nsyn7BFCXa9avqcjn3Y.hoMyXr8O9Y();
			}
			return text;
		}

		/// <summary>
		/// Same joining rules as BuildHardwareId1; only the first component differs, coming from
		/// VlbyhcSbVv.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string BuildHardwareId2(bool includeFirst, bool includeSecond, bool includeThird, bool includeFourth)
		{
			string text = "";
			if (includeFirst)
			{
				text = nsyn7BFCXa9avqcjn3Y.VlbyhcSbVv();
			}
			if (includeSecond)
			{
				if (text.Length > 0)
				{
					text += j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(198044);
				}
				text += nsyn7BFCXa9avqcjn3Y.dsyyAw5OXK();
			}
			if (includeThird)
			{
				if (text.Length > 0)
				{
					text += j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(198044);
				}
				text += nsyn7BFCXa9avqcjn3Y.DddysaIqrl();
			}
			if (includeFourth)
			{
				if (text.Length > 0)
				{
					text += j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(198044);
				}
				text += nsyn7BFCXa9avqcjn3Y.hoMyXr8O9Y();
			}
			return text;
		}

		/// <summary>
		/// Same joining rules, with the components TveyKmVTVS, FtVyCyrxjh, umKyz5WwPh and
		/// VlbyhcSbVv in that order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string BuildHardwareId3(bool includeFirst, bool includeSecond, bool includeThird, bool includeFourth)
		{
			string text = "";
			if (includeFirst)
			{
				text = nsyn7BFCXa9avqcjn3Y.TveyKmVTVS();
			}
			if (includeSecond)
			{
				if (text.Length > 0)
				{
					text += j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(198044);
				}
				text += nsyn7BFCXa9avqcjn3Y.FtVyCyrxjh();
			}
			if (includeThird)
			{
				if (text.Length > 0)
				{
					text += j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(198044);
				}
				text += nsyn7BFCXa9avqcjn3Y.umKyz5WwPh();
			}
			if (includeFourth)
			{
				if (text.Length > 0)
				{
					text += j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(198044);
				}
				text += nsyn7BFCXa9avqcjn3Y.VlbyhcSbVv();
			}
			return text;
		}

		/// <summary>
		/// Identical to BuildHardwareId3 except that the fourth component comes from T5RykUImOK.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string BuildHardwareId4(bool includeFirst, bool includeSecond, bool includeThird, bool includeFourth)
		{
			string text = "";
			if (includeFirst)
			{
				text = nsyn7BFCXa9avqcjn3Y.TveyKmVTVS();
			}
			if (includeSecond)
			{
				if (text.Length > 0)
				{
					text += j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(198044);
				}
				text += nsyn7BFCXa9avqcjn3Y.FtVyCyrxjh();
			}
			if (includeThird)
			{
				if (text.Length > 0)
				{
					text += j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(198044);
				}
				text += nsyn7BFCXa9avqcjn3Y.umKyz5WwPh();
			}
			if (includeFourth)
			{
				if (text.Length > 0)
				{
					text += j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(198044);
				}
				text += nsyn7BFCXa9avqcjn3Y.T5RykUImOK();
			}
			return text;
		}

		/// <summary>
		/// Always produces four groups, each ending with the separator, followed by a final pair
		/// with no separator. An included component contributes bytes 3 and 11 of jEQ3JNRvc0
		/// applied to its UTF-16 bytes, each formatted with the shared format string. An excluded
		/// first slot takes a fixed string. Each other excluded slot is derived from the text built
		/// so far, so changing any earlier group changes every later excluded group and the final
		/// pair.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string BuildHardwareKey1(bool includeFirst, bool includeSecond, bool includeThird, bool includeFourth)
		{
			string text = "";
			// This is a static, process-wide setting. It stays true for the rest of the process
			// after this method returns.
			RSACryptoServiceProvider.UseMachineKeyStore = true;
			if (includeFirst)
			{
				byte[] firstHash = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jEQ3JNRvc0(Encoding.Unicode.GetBytes(nsyn7BFCXa9avqcjn3Y.TveyKmVTVS()));
				// Reading indices 3 and 11 requires the array from jEQ3JNRvc0 to have at least 12
				// elements. The fallback branches read index 15, so they need at least 16.
				text += firstHash[3].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654));
				text = text + firstHash[11].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654)) + j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(198044);
			}
			else
			{
				text = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257662);
			}
			if (includeSecond)
			{
				byte[] secondHash = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jEQ3JNRvc0(Encoding.Unicode.GetBytes(nsyn7BFCXa9avqcjn3Y.FtVyCyrxjh()));
				text += secondHash[3].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654));
				text = text + secondHash[11].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654)) + j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(198044);
			}
			else
			{
				// The fallback uses the array for the text so far with indices 15 and 7. The third
				// and fourth slots use the pairs 2, 14 and 1, 9. The different pairs keep excluded
				// slots from repeating the same pair when the preceding text is the same.
				byte[] secondFallbackHash = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jEQ3JNRvc0(Encoding.Unicode.GetBytes(text));
				text += secondFallbackHash[15].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654));
				text = text + secondFallbackHash[7].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654)) + j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(198044);
			}
			if (includeThird)
			{
				byte[] thirdHash = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jEQ3JNRvc0(Encoding.Unicode.GetBytes(nsyn7BFCXa9avqcjn3Y.umKyz5WwPh()));
				text += thirdHash[3].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654));
				text = text + thirdHash[11].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654)) + j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(198044);
			}
			else
			{
				byte[] thirdFallbackHash = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jEQ3JNRvc0(Encoding.Unicode.GetBytes(text));
				text += thirdFallbackHash[2].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654));
				text = text + thirdFallbackHash[14].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654)) + j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(198044);
			}
			if (includeFourth)
			{
				byte[] fourthHash = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jEQ3JNRvc0(Encoding.Unicode.GetBytes(nsyn7BFCXa9avqcjn3Y.CR4yOwHy0a()));
				text += fourthHash[3].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654));
				text = text + fourthHash[11].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654)) + j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(198044);
			}
			else
			{
				byte[] fourthFallbackHash = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jEQ3JNRvc0(Encoding.Unicode.GetBytes(text));
				text += fourthFallbackHash[1].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654));
				text = text + fourthFallbackHash[9].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654)) + j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(198044);
			}
			// The closing pair is taken from the array for the whole string built so far, at
			// indices 1 and 9. It therefore depends on every flag and every component.
			byte[] finalHash = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jEQ3JNRvc0(Encoding.Unicode.GetBytes(text));
			text += finalHash[1].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654));
			return text + finalHash[9].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654));
		}

		/// <summary>
		/// Same procedure as BuildHardwareKey1, except that the fourth component comes from
		/// NNJyqCnGkZ instead of CR4yOwHy0a. With the same flags, both methods therefore give the
		/// same first three groups, as long as the underlying values are unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string BuildHardwareKey2(bool includeFirst, bool includeSecond, bool includeThird, bool includeFourth)
		{
			string text = "";
			RSACryptoServiceProvider.UseMachineKeyStore = true;
			if (includeFirst)
			{
				byte[] firstHash = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jEQ3JNRvc0(Encoding.Unicode.GetBytes(nsyn7BFCXa9avqcjn3Y.TveyKmVTVS()));
				text += firstHash[3].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654));
				text = text + firstHash[11].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654)) + j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(198044);
			}
			else
			{
				text = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257662);
			}
			if (includeSecond)
			{
				byte[] secondHash = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jEQ3JNRvc0(Encoding.Unicode.GetBytes(nsyn7BFCXa9avqcjn3Y.FtVyCyrxjh()));
				text += secondHash[3].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654));
				text = text + secondHash[11].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654)) + j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(198044);
			}
			else
			{
				byte[] secondFallbackHash = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jEQ3JNRvc0(Encoding.Unicode.GetBytes(text));
				text += secondFallbackHash[15].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654));
				text = text + secondFallbackHash[7].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654)) + j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(198044);
			}
			if (includeThird)
			{
				byte[] thirdHash = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jEQ3JNRvc0(Encoding.Unicode.GetBytes(nsyn7BFCXa9avqcjn3Y.umKyz5WwPh()));
				text += thirdHash[3].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654));
				text = text + thirdHash[11].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654)) + j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(198044);
			}
			else
			{
				byte[] thirdFallbackHash = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jEQ3JNRvc0(Encoding.Unicode.GetBytes(text));
				text += thirdFallbackHash[2].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654));
				text = text + thirdFallbackHash[14].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654)) + j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(198044);
			}
			if (includeFourth)
			{
				// Only this component differs from BuildHardwareKey1. The byte indices, the
				// fallback pair 1, 9 and the final pair are unchanged.
				byte[] fourthHash = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jEQ3JNRvc0(Encoding.Unicode.GetBytes(nsyn7BFCXa9avqcjn3Y.NNJyqCnGkZ()));
				text += fourthHash[3].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654));
				text = text + fourthHash[11].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654)) + j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(198044);
			}
			else
			{
				byte[] fourthFallbackHash = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jEQ3JNRvc0(Encoding.Unicode.GetBytes(text));
				text += fourthFallbackHash[1].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654));
				text = text + fourthFallbackHash[9].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654)) + j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(198044);
			}
			byte[] finalHash = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jEQ3JNRvc0(Encoding.Unicode.GetBytes(text));
			text += finalHash[1].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654));
			return text + finalHash[9].ToString(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(257654));
		}
	}
}
