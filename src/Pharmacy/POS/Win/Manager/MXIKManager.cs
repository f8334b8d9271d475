/*
 * Holds a DataSet of allowed codes read from MXIK\mxik.xml, resolved against the process's current
 * directory. That file is extracted from the GZip archive MXIK\mxik.zip. CheckForUpdate extracts
 * it again whenever the archive's write time differs from the one saved in MXIK\mxik.date.
 * LoaderOptimization has to run before Check gives strict answers. Until rows are loaded,
 * rowsCount stays 0 and Check accepts every code. State is static and shared by all callers.
 */
using DevExpress.Utils;
using DevExpress.XtraSplashScreen;
using System;
using System.Data;
using System.IO;
using System.IO.Compression;

namespace Pharmacy.POS.Win.Manager
{
    public static class MXIKManager
    {
        #region Properties

        /// <summary>
        /// Replaced wholesale on each load rather than merged.
        /// </summary>
        private static DataSet ds = new DataSet();
        /// <summary>
        /// Zero means "no list available", and Check then lets every code through.
        /// </summary>
        private static int rowsCount = 0;

        #endregion

        #region Public methods

        /// <summary>
        /// Получить доступ к датасету с мкик кодами и получить кол-во записей в таблице
        /// </summary>
        public static void LoaderOptimization()
        {
            try
            {
                CheckForUpdate();

                 FileInfo fi = new FileInfo(@"MXIK\mxik.xml");

                // With no XML file, the lookup is switched off rather than treated as an error.
                if (!fi.Exists)
                {
                    rowsCount = 0;
                    ds = new DataSet();
                    return;
                }

                ds = new DataSet();
                ds.ReadXml(fi.FullName);
                // If the file has no "mxik" table, this line throws and the catch swallows it. ds
                // is then the new set but rowsCount keeps its old value, so Check either allows
                // everything or hits its own catch and returns true.
                rowsCount = ds.Tables["mxik"].Rows.Count;

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Проверка на наличие и обновление актуального файла мкик кодов
        /// </summary>
        static private void CheckForUpdate()
        {
            try
            {

                FileInfo zipFile = new FileInfo(@"MXIK\mxik.zip");
                // Without the archive, any existing XML is used as is, and no date file is
                // written.
                if (!zipFile.Exists) return;

                // First run: extract the archive so that a missing XML is recreated before any
                // date comparison.
                if (!new FileInfo(@"MXIK\mxik.xml").Exists)
                    DeCompress(zipFile);

                FileInfo dateFile = new FileInfo(@"MXIK\mxik.date");

                if (dateFile.Exists)
                {
                    DateTime dt = new DateTime();
                    string content = "";

                    using (var reader = dateFile.OpenText())
                    {
                        content = reader.ReadToEnd();
                    }

                    if (DateTime.TryParse(content, out dt))
                    {
                        // The dates are compared as culture-formatted strings, so the test works
                        // at whole-second precision. An unparseable date file stops all later
                        // refreshes, because nothing rewrites it.
                        if (dt.ToString() != zipFile.LastWriteTime.ToString())
                        {
                            DeCompress(zipFile);
                            File.WriteAllText(dateFile.FullName, zipFile.LastWriteTime.ToString());
                        }
                    }
                }
                else
                {
                    // With no date file, only the current archive time is recorded. An XML file
                    // that already exists is kept without being extracted again.
                    File.WriteAllText(dateFile.FullName, zipFile.LastWriteTime.ToString());
                }

            }
            catch (Exception)
            {
            }

        }
    
        /// <summary>
        /// Проверка наличия мкик кода в загруженном датасете
        /// </summary>
        /// <param name="mxik"></param>
        static public bool Check(string mxik)
        {
            try
            {
                if (rowsCount == 0)
                    return true;

                // Checked after the rowsCount test, so with no list loaded even empty or over-long
                // codes pass.
                if (String.IsNullOrEmpty(mxik) || mxik.Length > 50)
                    return false;

                // Single quotes are doubled to keep the filter literal intact. For example, O'K
                // becomes 'O''K'. A match on mxik_code in any row returns true.
                if (ds.Tables["mxik"].Select("mxik_code = '" + mxik.Replace("'", "''") + "'").Length > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
            }

            // Reached only through the catch, so a failed lookup allows the code.
            return true;
        }

        /// <summary>
        /// Извлекает файл, сжатый алгоритмом GZip срасширением .gz
        /// (в оригинале)
        /// </summary>
        /// <param name="fi">Сжатый файл</param>
        public static void DeCompress(FileInfo fi)
        {
            // Поток для чтения исходного файла 
            using (FileStream sourceStream = fi.OpenRead())
            {
                // Поток для записи восстановленного файла 
                using (FileStream targetStream = File.Create(@"MXIK\mxik.xml"))
                {
                    // Поток разархивации 
                    using (GZipStream decompressionStream =
                        new GZipStream(sourceStream, CompressionMode.Decompress, true))
                    {
                        // Чтение из потока разархивации и запись в поток для записи восстановленного файла 
                        decompressionStream.CopyTo(targetStream);
                        // Runs after CopyTo, so targetStream.Length is the decompressed size.
                        // File.Create truncates any existing mxik.xml. The .zip file is read as a
                        // single GZip stream. leaveOpen is true, so the source is closed by its
                        // own outer using.
                        Console.WriteLine("Восстановлен файл: {0} из {1} в {2} байт",
                            fi.Name, fi.Length.ToString(), targetStream.Length.ToString());
                    }
                }
            }
        }

        #endregion

    }
}
