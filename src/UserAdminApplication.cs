/*
 * Holds one application's descriptive data (name, short name, numeric version) together with the
 * function rights attached to it, which are kept in a private list that callers can read only
 * through a read-only view and can replace only as a whole.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace UserAdministrator2
{
    class UserAdminApplication
    {
        private string name;
        private string shortName;
        private double version;
        private List<FunctionRight> childRights;

        public UserAdminApplication(string name, string shortName, double version)
        {
            this.name = name;
            this.shortName = shortName;
            this.version = version;
            // Starts with an empty list, so FunctionRights never returns null for a newly built
            // instance.
            childRights = new List<FunctionRight>();
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string ShortName
        {
            get { return shortName; }
            set { shortName = value; }
        }

        public double Version
        {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        /// The getter wraps the live list without copying it. The setter copies the given elements
        /// into a new list, so later changes to the caller's collection do not reach this object.
        /// </summary>
        public ReadOnlyCollection<FunctionRight> FunctionRights
        {
            get { return childRights.AsReadOnly(); }
            set { childRights = new List<FunctionRight>(value); }
        }
    }
}
