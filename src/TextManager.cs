/*
 * Holds the user interface culture and looks up localized strings from the embedded
 * UserAdministrator2.Localization.UserAdministrator resources. The chosen language is read from
 * and saved to the user's registry key, and CultureChanged tells views to reload their text.
 */
using System;
using System.Text;
using System.Resources;
using System.Reflection;
using System.Globalization;
using Microsoft.Win32;

namespace UserAdministrator2
{
	class TextManager
	{
		private CultureInfo currentCulture;
		private ResourceManager resourceManager;
		public CultureChangedEvent CultureChanged;
		public delegate void CultureChangedEvent();

		public TextManager()
		{
			string language = (string)Registry.GetValue(UserAdministratorModel.RegistryPathUser, RegistryLanguageKey, "");
			currentCulture = CultureInfo.CurrentCulture;
			// An empty or missing registry value keeps the operating system culture, and an
			// unknown culture name is swallowed with the same result.
			if (language != null && language != "")
			{
				try
				{
					currentCulture = CultureInfo.CreateSpecificCulture(language);
				}
				catch (Exception)
				{
					
				}
			}
			resourceManager = new ResourceManager(
				"UserAdministrator2.Localization.UserAdministrator",
				Assembly.GetExecutingAssembly());
		}

		private string RegistryLanguageKey
		{
			get
			{
				return "Language";
			}
		}		

		public string GetString(string id)
		{
			return resourceManager.GetString(id, currentCulture);
		}

		public CultureInfo CurrentCultureInfo
		{
			get
			{
				return currentCulture;
			}
		}

		public string CurrentCulture
		{
			get
			{
				return currentCulture.TwoLetterISOLanguageName;
			}
		}

		public void ChangeCulture(String cultureId)
		{
			// OperatingSystem resets to the system culture and stores an empty value, which the
			// constructor reads as no choice; any other id that is not a culture throws here
			// before anything changes.
			if (cultureId == "OperatingSystem")
			{
				currentCulture = CultureInfo.CurrentCulture;
				cultureId = "";
			}
			else
			{
				currentCulture = CultureInfo.CreateSpecificCulture(cultureId);
			}
			CultureChanged();
			Registry.SetValue(UserAdministratorModel.RegistryPathUser, RegistryLanguageKey, cultureId);
		}
	}
}
