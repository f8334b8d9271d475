using System;
using System.ComponentModel;

namespace UpdateService
{
    /// <summary>
    /// Grants a licence to the program only when the licensing library holds a valid one; otherwise
    /// LicenseManager.Validate throws and the program does not start.
    /// </summary>
    public class MyLicenseProvider : LicenseProvider
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            if (License_v4.Default.IsLicensed())
            {
                return new ProgramLicense(type.FullName);
            }
            if (allowExceptions)
            {
                throw new LicenseException(type, instance, "Лицензия программы не найдена или недействительна.");
            }
            return null;
        }

        private class ProgramLicense : License
        {
            private readonly string licenseKey;

            public ProgramLicense(string licenseKey)
            {
                this.licenseKey = licenseKey;
            }

            public override string LicenseKey => licenseKey;

            public override void Dispose()
            {
            }
        }
    }
}
