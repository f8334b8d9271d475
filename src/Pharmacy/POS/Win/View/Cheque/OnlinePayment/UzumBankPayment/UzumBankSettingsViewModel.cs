/*
 * Stores Uzum Bank payment settings as indented JSON under RootDirectory, creating that directory
 * on demand, and writes any object as a JSON log file in per-day subfolders. SaveSettings
 * validates active settings, then writes the file with the secret key encrypted. LoadSettings
 * replaces Settings with the file's contents and decrypts the key. Both methods then raise a
 * Settings change notification.
 */
using Newtonsoft.Json;
using Pharmacy.POS.Win.Common;
using System;
using System.ComponentModel;
using System.IO;

namespace Pharmacy.POS.Win.View.Cheque.OnlinePayment.UzumBankPayment
{
	internal class UzumBankSettingsViewModel : BaseViewModel
	{
		public string RootDirectory { get; set; }

		/// <summary>
		/// Settings starts as a fresh instance, so code that reads it before LoadSettings gets an
		/// object rather than null.
		/// </summary>
		public UzumBankSettingsViewModel(ISynchronizeInvoke SynchronizeInvoke = null) : base(SynchronizeInvoke)
		{
			RootDirectory = "C:\\\\PPOSMobile/UzumBankPayment-Settings";
			Settings = new UzumBankSettings();
		}
		private void CheckRootDirectory()
		{
			DirectoryInfo directoryInfo = new DirectoryInfo(RootDirectory);
			if (!directoryInfo.Exists)
			{
				directoryInfo.Create();
			}
		}
		public void WriteToFile(object data)
		{
			CheckRootDirectory();
			// Each calendar day gets its own subfolder under orderLogs, and the tick count in the
			// file name keeps calls from the same day apart.
			string path = "orderLogs/" + DateTime.Today.ToString("dd-MM-yyyy");
			string text = DateTime.Now.ToString("dd-MM-yyyy") + "_" + DateTime.Now.Ticks.ToString() + ".txt";
			DirectoryInfo directoryInfo = new DirectoryInfo(Path.Combine(RootDirectory, path));
			if (!directoryInfo.Exists)
			{
				directoryInfo.Create();
			}
			text = Path.Combine(directoryInfo.FullName, text + ".txt");
			using (StreamWriter streamWriter = new StreamWriter(text, true))
			{
				streamWriter.Write(JsonConvert.SerializeObject(data));
			}
		}
		public UzumBankSettings Settings { get; set; }

		public void SaveSettings()
		{
			CheckRootDirectory();
			if (Settings.IsActive)
			{
				// Checks run only when the settings are active. Either PINFL or TIN is enough, and
				// a zero service id counts as missing.
				if (string.IsNullOrEmpty(Settings.MerchandId) || string.IsNullOrEmpty(Settings.MerchantSecretKey) || Settings.MerchanrServiceId == 0L || string.IsNullOrEmpty(Settings.MerchantServiceUserId) || (string.IsNullOrEmpty(Settings.PINFL) && string.IsNullOrEmpty(Settings.TIN)))
				{
					throw new Exception("Настройки не полные");
				}
			}
			using (StreamWriter streamWriter = new StreamWriter(RootDirectory + "\\\\UzumBankSettingsStorage.txt", false))
			{
				// Settings.MerchantSecretKey is replaced by its encrypted form only while
				// serializing; the in-memory object keeps the plain key after saving.
				string plainSecretKey = Settings.MerchantSecretKey;
				try
				{
					Settings.MerchantSecretKey = StringCipher.EncryptString(plainSecretKey);
					streamWriter.Write(JsonConvert.SerializeObject(Settings, Formatting.Indented));
				}
				finally
				{
					Settings.MerchantSecretKey = plainSecretKey;
				}
			}
			RaisePropertyChanged("Settings");
		}
		public void LoadSettings()
		{
			// A missing file throws rather than leaving the defaults, so callers must handle the
			// first run.
			if (!File.Exists(RootDirectory + "\\\\UzumBankSettingsStorage.txt"))
			{
				throw new Exception("Не найден файл настроек");
			}
			using (StreamReader streamReader = new StreamReader(RootDirectory + "\\\\UzumBankSettingsStorage.txt", true))
			{
				Settings = JsonConvert.DeserializeObject<UzumBankSettings>(streamReader.ReadToEnd());
				Settings.MerchantSecretKey = StringCipher.DecryptString(Settings.MerchantSecretKey);
			}
			RaisePropertyChanged("Settings");
		}
	}
}
