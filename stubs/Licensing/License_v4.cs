// Stand-in for the licensing library `License_v4` (singleton `License_v4.Default`), as
// AppLicenseManager calls it. No licence format is known here, so no licence ever validates:
// LoadLicense reads the file and keeps nothing, IsLicensed() stays false and the licence holds no
// information. GetHardwareId really identifies this machine, from what it offers to managed code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

public sealed class License_v4
{
    public static License_v4 Default { get; } = new License_v4();

    private License_v4() { }

    public bool IsLicensed() => false;

    // The keys of a loaded licence (FiscalModulNumber, AppSerialNumber, ...): none without one.
    public Dictionary<string, object> LicenseInformation() => new Dictionary<string, object>();

    public DateTime ExpirationDate() => DateTime.MinValue;

    public string License_HardwareID => string.Empty;

    /// <summary>Reads the licence file (a missing file throws as a read does); its content is never accepted.</summary>
    public void LoadLicense(string regFilePath)
    {
        File.ReadAllBytes(regFilePath);
    }

    /// <summary>
    /// The machine's id from up to three sources (machine name, network adapters' MAC addresses,
    /// processor), each included source giving a group of four hex digits of its SHA-256 hash, groups
    /// joined by '-'; the installation flag is not read (its one caller passes false). All three
    /// false gives an empty string.
    /// </summary>
    public string GetHardwareId(bool machineName, bool networkAdapters, bool processor, bool installation)
    {
        var sources = new List<string>();
        if (machineName) sources.Add(Environment.MachineName);
        if (networkAdapters) sources.Add(MacAddresses());
        if (processor) sources.Add(Environment.ProcessorCount + "|" + (Environment.Is64BitOperatingSystem ? "x64" : "x86") + "|" + ProcessorName());
        using (var sha = SHA256.Create())
            return string.Join("-", sources.Select(s => BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(s)), 0, 2).Replace("-", "")));
    }

    private static string MacAddresses()
    {
        try
        {
            return string.Join(",", NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString())
                .Where(a => a.Length > 0 && a.Trim('0').Length > 0)
                .Distinct().OrderBy(a => a));
        }
        catch (NetworkInformationException) { return ""; }
    }

    private static string ProcessorName() =>
        Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER")
        ?? ReadFirst("/proc/cpuinfo", l => l.StartsWith("model name")) ?? "";

    private static string ReadFirst(string path, Func<string, bool> match)
    {
        try { return File.Exists(path) ? File.ReadLines(path).FirstOrDefault(match)?.Trim() : null; }
        catch (IOException) { return null; }
        catch (UnauthorizedAccessException) { return null; }
    }
}
