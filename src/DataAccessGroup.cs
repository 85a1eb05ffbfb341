/*
 * Tree node for data access groups: each group holds a name, info text and its own list of child
 * groups. Static and instance searches walk the tree recursively, either by reference or by name,
 * and the Children setter replaces the whole list with a copy.
 */
using UserAdministrator2;

namespace UserAdministrator2
{
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	
	/// <summary>
	/// Summary description for DataAccessGroup
	/// </summary>
	internal class DataAccessGroup : IUserAdministratorDataObject
	{
		string name;
		string info;
		List<DataAccessGroup> children = new List<DataAccessGroup>();

		public DataAccessGroup(string name)
		{
			this.name = name;
		}
		
		/// <summary>
		/// Each read builds a new instance, so a reference comparison against it never matches
		/// another read; DataLoader compares by Name instead.
		/// </summary>
		public static DataAccessGroup AdministratorGroup
		{
			get { return new DataAccessGroup("RootDAG");}
		}
		
		public string Name
		{
			get {return name;}
			set {name = value;}
		}

		public string Info
		{
			get { return info; }
			set { info = value; }
		}
		
		public void Add(DataAccessGroup dataAccessGroup)
		{
			children.Add(dataAccessGroup);
		}
		
		/// <summary>
		/// Removes the group from the direct children and then from every descendant, so it
		/// disappears at any depth below this node.
		/// </summary>
		public void Remove(DataAccessGroup dataAccessGroupToRemove)
		{
			children.Remove(dataAccessGroupToRemove);
			foreach(DataAccessGroup group in children)
			{
				group.Remove(dataAccessGroupToRemove);
			}
		}
			
		public ReadOnlyCollection<DataAccessGroup> Children
		{
			get { return children.AsReadOnly(); }
			set { children = new List<DataAccessGroup>(value); }
		}
		
		/// <returns> first element root</returns>
		public static List<DataAccessGroup> GetParents(DataAccessGroup root, DataAccessGroup searchedGroup)
		{
			// Returns the chain of ancestors from root down to the searched group's parent, or
			// null when the group is not found. Example: with root R, child A and grandchild B,
			// searching for B gives [R, A], and searching for R gives an empty list.
			if (root == searchedGroup)
			{
				return new List<DataAccessGroup>();
			}
			if (root == null)
			{
				return null;
			}
			foreach (DataAccessGroup group in root.Children)
			{
				List<DataAccessGroup> children = GetParents(group, searchedGroup);
				if(children != null)
				{
					children.Insert(0, root);
					return children;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Pre-order search that checks this node first and returns the first group whose Name
		/// matches, so a duplicate name resolves to the group met earlier.
		/// </summary>
		public DataAccessGroup FindByName(string name)
		{
			if(name == Name)
				return this;
			foreach(DataAccessGroup group in Children)
			{
				DataAccessGroup found = group.FindByName(name);
				if(found != null)
				{
					return found;
				}
			}
			return null;
		}
		
		public DataAccessGroup Find(DataAccessGroup group)
		{
			if(group == this)
				return this;
			foreach(DataAccessGroup child in Children)
			{
				DataAccessGroup found = child.Find(group);
				if(found != null)
				{
					return found;
				}
			}
			return null;
		}
	}
}
