/*
 * In-memory store for the editable data: users, function right groups, and a tree of data access
 * groups whose top-level entries are kept here while deeper levels are held by their parent
 * groups. Lookups return the first match by name, or null when there is none. The modified flag
 * changes only through SetModified and ResetModified, never through Add or Remove, so callers must
 * set it themselves after each edit.
 */
using System;
using System.Collections.Generic;
using DataAccess;
using FunctionAccess;
using System.Collections.ObjectModel;

namespace UserAdministrator2 {
    internal class UserAdministratorData {
        private bool modified;
        /// <summary>
        /// The lists are exposed only as read-only views, so all structural changes go through the
        /// Add and Remove methods below.
        /// </summary>
        protected List<User> users = new List<User> ();
        protected List<FunctionRightGroup> functionRightGroups = new List<FunctionRightGroup> ();
        protected List<DataAccessGroup> dataAccessGroups = new List<DataAccessGroup> ();

        public UserAdministratorData() {
            modified = false;
        }
        
        public bool  Modified {
            get { return modified; }
        }
        
        public ReadOnlyCollection<User> Users {
            get { return users.AsReadOnly (); }
        }
        
        public ReadOnlyCollection<FunctionRightGroup> FunctionRightGroups  {
            get { return functionRightGroups.AsReadOnly (); }
        }
        
        public ReadOnlyCollection<DataAccessGroup> DataAccessGroups {
            get { return dataAccessGroups.AsReadOnly (); }
            
            // Copies the supplied groups into a new top-level list. Nested children move with
            // their parent objects.
            set { dataAccessGroups = new List<DataAccessGroup> (value); }
        }

        public void ClearUsers () {
            users.Clear ();
        }

        public void Add (User user) {
            users.Add (user);
        }
        
        public void Remove (User user) {
            users.Remove (user);
        }

        public void ClearFunctionRights ()
        {
        }

        public void Add (FunctionRightGroup functionRightGroup)
        {
            functionRightGroups.Add (functionRightGroup);
        }
        
        public void Remove (FunctionRightGroup functionRightGroup)  {
            functionRightGroups.Remove (functionRightGroup);
        }
        
        /// <summary>
        /// A null parent adds the group at the top level. Otherwise the group is attached only to
        /// the parent and is not added to the top-level list.
        /// </summary>
        public void Add (DataAccessGroup newDataAccessGroup, DataAccessGroup parent) {
            if (parent != null) {
                parent.Add (newDataAccessGroup);
            } else {
                dataAccessGroups.Add (newDataAccessGroup);
            }
        }
        
        public void Remove (DataAccessGroup dataAccessGroupToRemove) {
            // Removes the group from the top level if it is there, then asks each remaining
            // top-level group to remove it as well, which covers a group attached under one of
            // them.
            if (dataAccessGroups.Contains (dataAccessGroupToRemove))
                dataAccessGroups.Remove (dataAccessGroupToRemove);
            
            foreach (DataAccessGroup dataAccessGroup in dataAccessGroups) {
                dataAccessGroup.Remove (dataAccessGroupToRemove);
            }
        }

        public User UserByName (string name) {
            foreach (User user in Users) {
                // Plain string equality, so the match is case-sensitive.
                if (user.Name == name)
                    return user;
            }
            return null;
        }

        public FunctionRightGroup FunctionRightGroupByName (string name) {
            foreach (FunctionRightGroup functionRightGroup in FunctionRightGroups) {
                if (functionRightGroup.Name == name)
                    return functionRightGroup;
            }
            return null;
        }
        
        public DataAccessGroup DataAccessGroupByName (string name) {
            // Each top-level group searches its own subtree, and the first non-null result wins. A
            // name that occurs in two subtrees resolves to the one whose root comes first.
            foreach (DataAccessGroup dataAccessGroup in DataAccessGroups) {
                DataAccessGroup foundDataAccessGroup = dataAccessGroup.FindByName (name);
                if (foundDataAccessGroup != null)
                    return foundDataAccessGroup;
            }
            return null;
        }
        
        public DataAccessGroup FindParent (DataAccessGroup dataAccessGroup) {
            return FindParent (dataAccessGroup, DataAccessGroups);
        }

        /// <summary>
        /// Depth-first search. For A containing B containing C, searching for C finds that A's
        /// children lack C, recurses into B, finds C there and returns B. A top-level or unknown
        /// group yields null.
        /// </summary>
        private DataAccessGroup FindParent (
            DataAccessGroup dataAccessGroup, 
            ReadOnlyCollection<DataAccessGroup> dataAccessGroups) {
            foreach (DataAccessGroup childDataAccessGroup in dataAccessGroups) {
                if (childDataAccessGroup.Children.Contains (dataAccessGroup)) {
                    return childDataAccessGroup;
                }
                DataAccessGroup foundParent = FindParent (
                    dataAccessGroup, 
                    childDataAccessGroup.Children);
                if (foundParent != null)
                    return foundParent;
            }
            return null;
        }

        public void SetModified () {
            modified = true;
        }
        
        public void ResetModified () {
            modified = false;
        }
    }
}
