using Newtonsoft.Json;
using Pharmacy.POS.Win.Common;
using System;
using System.ComponentModel;
using System.IO;

namespace Pharmacy.POS.Win.View.Cheque.OnlinePayment.ClickPassPayment
{
	/// <summary>
	/// The Click Pass merchant's credentials, as ClickLibrary.ClickManager takes them.
	/// </summary>
	internal class ClickPassSettings
	{
		public bool IsActive { get; set; }

		public string merchant_id { get; set; }

		public string merchant_user_id { get; set; }

		public string secret_key { get; set; }

		public int service_id { get; set; }
	}

	/// <summary>
	/// Keeps the Click Pass settings in a JSON file under C:\PPOSMobile, the secret key encrypted;
	/// the twin of UzumBankSettingsViewModel.
	/// </summary>
	internal class ClickPassSettingsViewModel : BaseViewModel
	{
		public string RootDirectory { get; set; }

		public ClickPassSettings Settings { get; set; }

		public ClickPassSettingsViewModel(ISynchronizeInvoke SynchronizeInvoke = null) : base(SynchronizeInvoke)
		{
			RootDirectory = "C:\\\\PPOSMobile/ClickPassPayment-Settings";
			Settings = new ClickPassSettings();
		}

		public void SaveSettings()
		{
			Directory.CreateDirectory(RootDirectory);
			// An active merchant needs every credential; an inactive one is saved without checks.
			if (Settings.IsActive && (string.IsNullOrEmpty(Settings.merchant_id) || string.IsNullOrEmpty(Settings.merchant_user_id) || string.IsNullOrEmpty(Settings.secret_key) || Settings.service_id == 0))
				throw new Exception("Настройки не полные");
			using (StreamWriter streamWriter = new StreamWriter(RootDirectory + "\\\\ClickPassSettingsStorage.txt", false))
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
			if (!File.Exists(RootDirectory + "\\\\ClickPassSettingsStorage.txt"))
				throw new Exception("Не найден файл настроек");
			using (StreamReader streamReader = new StreamReader(RootDirectory + "\\\\ClickPassSettingsStorage.txt", true))
			{
				Settings = JsonConvert.DeserializeObject<ClickPassSettings>(streamReader.ReadToEnd());
				Settings.secret_key = StringCipher.DecryptString(Settings.secret_key);
			}
			RaisePropertyChanged("Settings");
		}
	}
}
