/*
 * Property-only models describing a fiscal drive's state: versions, identifiers, lock and
 * authorisation flags, plus a nested record of available memory counts.
 */
namespace Pharmacy.POS.Win.Models
{
    public class FiscalDriveInfo
    {
        public string AppletVersion { get; set; }
        public string TerminalID { get; set; }
        public string SyncChallenge { get; set; }
        public bool Locked { get; set; }
        public string JCREVersion { get; set; }
        public bool POSLocked { get; set; }
        public bool POSAuth { get; set; }
        /// <summary>
        /// Separate object that stays null until something assigns it.
        /// </summary>
        public MemoryInfo MemoryInfo { get; set; }
    }

    public class MemoryInfo
    {
        public int AvailablePersistentMemory { get; set; }
        public int AvailableResetMemory { get; set; }
        public int AvailableDeselectMemory { get; set; }
    }
}
