/*
 * Describes a function right: an id exposed as Value, a default display name, display names per
 * culture, and child rights that form a tree. DisplayName looks up the TextManager's current
 * culture each time it is read.
 */
using UserAdministrator2;

namespace UserAdministrator2
{
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	
	/// <summary>
	/// Description of FunctionRight.
	/// </summary>
	internal class FunctionRight
	{
		private TextManager textManager;
		private string defaultDisplayName;
		private string id;
		Dictionary<string, string> translations = new Dictionary<string, string>();
		List<FunctionRight> childRights = new List<FunctionRight>();
		
		
		public FunctionRight(string id, string defaultDisplayName, TextManager textManager)
		{
			this.textManager = textManager;
			this.defaultDisplayName = defaultDisplayName;
			this.id = id;
		}

		public string DisplayName
		{
			get
			{
				// Falls back to the default name when there is no translation for the culture, and
				// the culture key must match exactly.
				if(translations.ContainsKey(textManager.CurrentCulture))
				{
					return translations[textManager.CurrentCulture];
				}
				return defaultDisplayName;
			}
		}
		
		public string Value
		{
			get { return id; }
			set { id = value;}
		}

		public void AddRight(FunctionRight right)
		{
			childRights.Add(right);
		}
		
		public void AddTranslation(string culture, string translation)
		{
			// Uses indexer assignment, so a repeated culture replaces the earlier translation.
			translations[culture] = translation;
		}
		
		public ReadOnlyCollection<FunctionRight> FunctionRights
		{
			get { return childRights.AsReadOnly(); }
			set { childRights = new List<FunctionRight>(value); }
		}
	}
}
