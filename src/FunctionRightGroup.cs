/*
 * Named group holding a map from right name to an on/off flag. Adding and removing both go through
 * SetRight, so removed rights stay in the map as false entries. Rights lists only the entries set
 * to true, and HasRight treats unknown rights as false.
 */
using UserAdministrator2;

namespace UserAdministrator2
{
	using System.Collections.Generic;
	using System.Collections.ObjectModel;

	/// <summary>
	/// Description of FunctionRightGroup.
	/// </summary>
	internal class FunctionRightGroup : IUserAdministratorDataObject
	{
		string name;
		string info;
		Dictionary<string, bool> functionRights = new Dictionary<string, bool>();

		public FunctionRightGroup(string name)
		{
			this.name = name;
		}
		
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string Info
		{
			get { return info; }
			set { info = value; }
		}
		
		public void AddRight(string functionRight) {
			SetRight(functionRight, true);
		}

		public void RemoveRight(string functionRight) {
			SetRight(functionRight, false);
		}

		public void SetRight(string functionRight, bool value) {
			if(functionRights.ContainsKey(functionRight))
			{
				functionRights[functionRight] = value;
			}
			else
			{
				functionRights.Add(functionRight, value);
			}
		}
		
		public ReadOnlyCollection<string> Rights
		{
			get
			{
				// Builds a new list on each read, in dictionary order, so later changes do not
				// show up in an earlier result.
				List<string> functionRights = new List<string>();
				foreach(KeyValuePair<string, bool> pair in this.functionRights)
				{
					if(pair.Value)
					{
						functionRights.Add(pair.Key);
					}
				}
				return functionRights.AsReadOnly();
			}
		}
		
		public bool HasRight(string right)
		{
			// An unknown right returns false instead of throwing from the indexer.
			return functionRights.ContainsKey(right) && functionRights[right];
		}
	}
}
