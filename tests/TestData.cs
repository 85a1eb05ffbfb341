using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

// The tests share the registry, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UserAdministrator2.Tests
{
	static class TestData
	{
		public static string TempFile()
		{
			return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
		}

		/// <summary>
		/// Sets the registry values the program reads (the shipped ApplicationData, the given rights
		/// file or a new one, English) and starts the model as the program does, with listeners on
		/// its events as the main form has.
		/// </summary>
		public static UserAdministratorModel NewModel(string rightsFile = null)
		{
			string binDir = Path.GetDirectoryName(typeof(TestData).Assembly.Location);
			Registry.SetValue(UserAdministratorModel.RegistryPath, "ApplicationRights", Path.Combine(binDir, "ApplicationData"));
			Registry.SetValue(UserAdministratorModel.RegistryPath, "RightsFile", rightsFile ?? TempFile());
			Registry.SetValue(UserAdministratorModel.RegistryPathUser, "Language", "en");
			UserAdministratorModel model = new UserAdministratorModel();
			model.UsersUpdated += delegate { };
			model.FunctionGroupsUpdated += delegate { };
			model.DataAccessGroupsUpdated += delegate { };
			model.TextManager.CultureChanged += delegate { };
			return model;
		}

		public static List<T> FindAll<T>(Control parent) where T : Control
		{
			List<T> found = new List<T>();
			foreach (Control control in parent.Controls)
			{
				if (control is T)
				{
					found.Add((T)control);
				}
				found.AddRange(FindAll<T>(control));
			}
			return found;
		}

		/// <summary>
		/// Runs a handler that the program calls from a control's event.
		/// </summary>
		public static void Call(object target, string method, params object[] arguments)
		{
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, arguments);
		}
	}
}
