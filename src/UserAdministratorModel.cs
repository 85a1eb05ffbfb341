/*
 * Holds the administration data and the administrated applications with their function rights. The
 * rights are read from XML files in a folder named by the registry. The constructor loads the
 * applications first and then the data through DataLoader. Edits go through ExecuteCommand, which
 * marks the data modified, runs the command, keeps it for undo if it ran, and tells subscribers
 * about the changed object through the update delegates. Undo reverses the last kept command, and
 * Store writes the data back through DataLoader.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using Microsoft.Win32;
using System.IO;
using System.Xml;
namespace UserAdministrator2
{
    class UserAdministratorModel
    {
        public delegate void DataUpdateEvent();
        public delegate void UserUpdateEvent(User user);
        public delegate void FunctionGroupUpdateEvent(FunctionRightGroup group);
        public delegate void DataAccessGroupUpdateEvent(DataAccessGroup group);
 
        private TextManager textManager;
        private UserAdministratorData data;

        public DataUpdateEvent DataUpdated;
        public UserUpdateEvent UsersUpdated;
        public FunctionGroupUpdateEvent FunctionGroupsUpdated;
        public DataAccessGroupUpdateEvent DataAccessGroupsUpdated;

        protected List<UserAdminApplication> applications = new List<UserAdminApplication>();

        public UserAdministratorModel()
        {
            textManager = new TextManager();
            LoadApplicationRights();
            LoadData();
        }

        public void LoadData()
        {
            // Only a rights file that does not exist yet falls back to an empty data set; any other
            // load failure propagates, so that a later store can't overwrite the stored data.
            try
            {
                data = new DataLoader(this).Load();
            }
            catch (Exception)
            {
                if (File.Exists(UserAdminSettings.RightFile))
                    throw;
                data = new UserAdministratorData();
            }
        }

        /// <summary>
        /// Undo history in execution order; the last entry is undone first, and only commands that
        /// report Executed are added.
        /// </summary>
        private List<ICommandInterface> executedCommands = new List<ICommandInterface>();

        public UserAdministratorData Data
        {
            get { return data; }
            set
            {
                // Replacing the data makes every view refresh through UpdateAll.
                data = value;
                UpdateAll();
            }
        }

        public TextManager TextManager
        {
            get { return textManager; }
        }

        public ReadOnlyCollection<UserAdminApplication> Applications
        {
            // Wraps the live list, so applications added later also appear through this wrapper.
            get { return applications.AsReadOnly(); }
        }

        public void AddApplication(UserAdminApplication application)
        {
            applications.Add(application);
        }

        public static string RegistryPath { get { return "HKEY_LOCAL_MACHINE\\Software\\AlraLio\\UserAdministration"; } }

        public static string RegistryPathUser { get { return "HKEY_CURRENT_USER\\Software\\AlraLio\\UserAdministration"; } }

        private void LoadApplicationRights()
        {
            // Falls back to a relative ApplicationData folder when the registry value or its key is
            // absent (GetValue gives null for a missing key), so it resolves against the current
            // working directory.
            string path = (string)Registry.GetValue(RegistryPath, "ApplicationRights", null) ?? ".\\ApplicationData";
            DirectoryInfo dir = new DirectoryInfo(path);
            if (!dir.Exists)
                throw new FileNotFoundException("No administrated applications found!");
            // Only files whose root element is UserAdministratorRights are used and other XML
            // files are skipped. A file that fails to parse throws out of the constructor.
            FileInfo[] files = dir.GetFiles("*.xml");
            foreach (FileInfo file in files)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file.DirectoryName+"\\"+ file.Name);
                XmlElement root = doc.DocumentElement;
                if (root != null && root.Name == "UserAdministratorRights")
                {
                    // Expects an Application child with Name, Short and Version attributes.
                    // Version is parsed with the invariant culture, so "1.5" reads as 1.5 whatever
                    // the local decimal separator is.
                    XmlNode application = root["Application"];
                    string appName = application.Attributes["Name"].Value;
                    string appShort = application.Attributes["Short"].Value;
                    double appVersion = Convert.ToDouble(application.Attributes["Version"].Value, System.Globalization.CultureInfo.InvariantCulture);
                    UserAdminApplication app = new UserAdminApplication(appName, appShort, appVersion);
                    app.FunctionRights = LoadRights(application as XmlElement);
                    AddApplication(app);
                }
            }
        }

        /// <summary>
        /// Builds the rights tree recursively. Each Right child gives a FunctionRight with its
        /// default display name and its translations per language, and that Right's own nested
        /// Right elements become its child rights. An element with no Right children yields an
        /// empty collection, which ends the recursion.
        /// </summary>
        private ReadOnlyCollection<FunctionRight> LoadRights(XmlElement node)
        {
            List<FunctionRight> funcrights = new List<FunctionRight>();
            foreach (XmlNode rightnode in node.SelectNodes("Right"))
            {
                string id = rightnode.Attributes["Id"].Value;
                XmlNode displayParent = rightnode["DisplayName"];
                string defname = displayParent["Default"].InnerText;
                FunctionRight right = new FunctionRight(id, defname, TextManager);
                foreach (XmlNode translationnode in displayParent.SelectNodes("Translation"))
                {
                    string lang = translationnode.Attributes["Language"].Value;
                    string translation = translationnode.InnerText;
                    right.AddTranslation(lang, translation);
                }

                right.FunctionRights = LoadRights(rightnode as XmlElement);
                funcrights.Add(right);
            }
            return funcrights.AsReadOnly();
        }

        public void ExecuteCommand(ICommandInterface command)
        {
            // Marking modified comes before Execute, so a command that does not execute still
            // marks the data modified and still triggers notification.
            Data.SetModified();
            command.Execute();
            if (command.Executed)
                executedCommands.Add(command);
            UpdateData(command.UpdateDataObject);
        }

        /// <summary>
        /// Calls the specific delegate that matches the runtime type of updateObject, then the
        /// general DataUpdated. Exceptions from handlers are caught, so ExecuteCommand and Undo
        /// return normally even when a handler throws.
        /// </summary>
        private void UpdateData(object updateObject)
        {
            try
            {
                if (UsersUpdated != null && updateObject is User)
                    UsersUpdated((User)updateObject);
                if (FunctionGroupsUpdated != null && updateObject is FunctionRightGroup)
                    FunctionGroupsUpdated((FunctionRightGroup)updateObject);
                if (DataAccessGroupsUpdated != null && updateObject is DataAccessGroup)
                    DataAccessGroupsUpdated((DataAccessGroup)updateObject);
                if (DataUpdated != null)
                    DataUpdated();
            }
            catch (Exception)
            { }
        }

        public void UpdateAll()
        {
            // Passes null to all three handlers as a refresh with no specific object. All three
            // delegates must be assigned first, as none is checked for null here.
            UsersUpdated(null);
            FunctionGroupsUpdated(null);
            DataAccessGroupsUpdated(null);
        }

        public bool CanUndo
        {
            get
            {
                // Looks only at the most recent kept command; earlier entries don't affect the
                // result.
                return executedCommands.Count > 0 && executedCommands[executedCommands.Count - 1].CanUndo;
            }
        }

        public void Undo()
        {
            if (executedCommands.Count == 0)
                return;

            ICommandInterface lastCommand = executedCommands[executedCommands.Count - 1];
            lastCommand.Undo();
            // The command is removed after its Undo, so repeated calls step back through the
            // history one command at a time.
            executedCommands.Remove(lastCommand);
            UpdateData(lastCommand.UpdateDataObject);
        }

        /// <summary>
        /// Builds a unique name from the localized prefix P. If P is free it is used, otherwise
        /// suffixes are tried from 2 upward; with P and "P (2)" taken, the result is "P (3)". The
        /// new user is not added to data here.
        /// </summary>
        internal User CreateNewUser()
        {
            String prefix = TextManager.GetString("NewUserName");
            User existingUser = data.UserByName(prefix);
            if (existingUser == null)
                return new User(prefix);
            int i = 2;
            while (data.UserByName(prefix + " (" + i.ToString() + ")") != null)
                i++;
            return new User(prefix + " (" + i.ToString() + ")");
        }

        /// <summary>
        /// Same naming scheme as CreateNewUser, checked against the existing function right groups.
        /// </summary>
        public FunctionRightGroup CreateNewFunctionRightGroup()
        {
            String prefix = TextManager.GetString("NewFunctionGroupName");
            FunctionRightGroup existingGroup = data.FunctionRightGroupByName(prefix);
            if (existingGroup == null)
                return new FunctionRightGroup(prefix);
            int i = 2;
            while (data.FunctionRightGroupByName(prefix + " (" + i.ToString() + ")") != null)
                i++;
            return new FunctionRightGroup(prefix + " (" + i.ToString() + ")");
        }

        /// <summary>
        /// Same naming scheme as CreateNewUser, checked against the existing data access groups.
        /// </summary>
        public DataAccessGroup CreateDataAccessGroup()
        {
            String prefix = TextManager.GetString("NewDataAccessGroupName");
            DataAccessGroup existingGroup = data.DataAccessGroupByName(prefix);
            if (existingGroup == null)
                return new DataAccessGroup(prefix);
            int i = 2;
            while (data.DataAccessGroupByName(prefix + " (" + i.ToString() + ")") != null)
                i++;
            return new DataAccessGroup(prefix + " (" + i.ToString() + ")");
        }

        public void Store()
        {
            // Writes the current Data through a new DataLoader bound to this model.
            new DataLoader(this).Store(Data);
        }
    }
}
