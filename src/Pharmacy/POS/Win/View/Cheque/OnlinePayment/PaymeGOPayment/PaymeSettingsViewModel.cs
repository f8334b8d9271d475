using Newtonsoft.Json;
using Pharmacy.POS.Win.Common;
using Pharmacy.POS.Win.View.Cheque.OnlinePayment.PaymeGOPayment;
using System;
using System.ComponentModel;
using System.IO;

namespace Pharmacy.POS.Win.View.Cheque.OnlinePayment.PaymeGoPayment
{
	/// <summary>
	/// Keeps the Payme Go settings (PaymeGoSettings) in a JSON file under C:\PPOSMobile, the secret
	/// key encrypted; the twin of UzumBankSettingsViewModel.
	/// </summary>
	internal class PaymeSettingsViewModel : BaseViewModel
	{
		public string RootDirectory { get; set; }

		public PaymeGoSettings Settings { get; set; }

		public PaymeSettingsViewModel(ISynchronizeInvoke SynchronizeInvoke = null) : base(SynchronizeInvoke)
		{
			RootDirectory = "C:\\\\PPOSMobile/PaymeGoPayment-Settings";
			Settings = new PaymeGoSettings();
		}

		public void SaveSettings()
		{
			Directory.CreateDirectory(RootDirectory);
			// An active subscription needs the merchant id, the key and the PINFL or the TIN; an
			// inactive one is saved without checks.
			if (Settings.IsActive && (string.IsNullOrEmpty(Settings.merchant_id) || string.IsNullOrEmpty(Settings.secret_key) || (string.IsNullOrEmpty(Settings.PINFL) && string.IsNullOrEmpty(Settings.TIN))))
				throw new Exception("Настройки не полные");
			using (StreamWriter streamWriter = new StreamWriter(RootDirectory + "\\\\PaymeGoSettingsStorage.txt", false))
			{
				// Only the file holds the encrypted key; the settings in memory keep the plain one.
				string secretKey = Settings.secret_key;
				Settings.secret_key = StringCipher.EncryptString(secretKey);
				streamWriter.Write(JsonConvert.SerializeObject(Settings, Formatting.Indented));
				Settings.secret_key = secretKey;
			}
			RaisePropertyChanged("Settings");
		}

		public void LoadSettings()
		{
			if (!File.Exists(RootDirectory + "\\\\PaymeGoSettingsStorage.txt"))
				throw new Exception("Не найден файл настроек");
			using (StreamReader streamReader = new StreamReader(RootDirectory + "\\\\PaymeGoSettingsStorage.txt", true))
			{
				Settings = JsonConvert.DeserializeObject<PaymeGoSettings>(streamReader.ReadToEnd());
				Settings.secret_key = StringCipher.DecryptString(Settings.secret_key);
			}
			RaisePropertyChanged("Settings");
		}
	}
}
