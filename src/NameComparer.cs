/*
 * Orders items by Name using current-culture comparison; T must implement
 * IUserAdministratorDataObject, or the cast throws.
 */
using UserAdministrator2;

namespace UserAdministrator2
{
	using System;
	using System.Collections.Generic;
	
	/// <summary>
	/// Description of NameComparer.
	/// </summary>
	internal class NameComparer<T> : IComparer<T>
	{
		public int Compare(T x, T y)
		{
			return (StringComparer.CurrentCulture.Compare(((IUserAdministratorDataObject)x).Name, ((IUserAdministratorDataObject)y).Name));
		}
	}
}
