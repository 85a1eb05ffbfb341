/*
 * Reads and writes the user administration XML file. LoadFile builds a UserAdministratorData in a
 * fixed order: function right groups first, then the access group tree, then users, because user
 * entries refer to groups by name. StoreFile writes the same elements plus application versions
 * from the model, then clears the data's modified flag. Passwords are written twice: the stored
 * encrypted value as it is, and a DES-encrypted copy in hex whose IV comes from the user name.
 */
using UserAdministrator2;

namespace UserAdministrator2
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Text;
	using System.Xml;
	using System.Security.Cryptography;
	using System.IO;
	
	internal class DataLoader
	{	
		UserAdministratorModel model;
		
		public DataLoader(UserAdministratorModel model)
		{
			this.model = model;
		}
		
		static string RootNodeName
		{
			get {return "UserAdministration";}
		}
		
		public UserAdministratorData Load()
		{
			return LoadFile(UserAdminSettings.RightFile);
		}
		
		public UserAdministratorData LoadFile(string filename)
		{
			UserAdministratorData data = new UserAdministratorData();
			XmlDocument doc = new XmlDocument();
			// XmlDocument.Load throws on a missing file or malformed XML, and nothing here catches
			// it.
			doc.Load(filename);
			XmlNode rootNode = doc[RootNodeName];

			// GetElementsByTagName matches Group elements at any depth below Groups, not only
			// direct children.
			foreach (XmlNode xmlNode in rootNode["Groups"].GetElementsByTagName("Group"))
			{
				string groupName = xmlNode.Attributes["Name"].InnerText;
				FunctionRightGroup functionRightGroup = new FunctionRightGroup(groupName);
				functionRightGroup.Info = GetNodeText(xmlNode, "Info");
				foreach (XmlNode rightNode in ((XmlElement) xmlNode).GetElementsByTagName("Right"))
				{
					functionRightGroup.AddRight(rightNode.InnerText);
				}
				data.Add(functionRightGroup);
			}

			XmlNode accessGroups = rootNode["AccessGroups"];
			data.DataAccessGroups = LoadAccessGroups(accessGroups);
			
			foreach (XmlNode xmlNode in rootNode["Users"].GetElementsByTagName("User"))
			{
				string userName = xmlNode.Attributes["Name"].InnerText;
				User user = new User(userName);
				user.Info = GetNodeText(xmlNode, "Info");
				foreach (XmlNode xmlGroupNode in ((XmlElement)xmlNode).GetElementsByTagName("Group"))
				{
					// Group names that match no loaded group are skipped rather than failing the
					// load.
					FunctionRightGroup rightGroup = data.FunctionRightGroupByName(xmlGroupNode.InnerText);
					if(rightGroup != null)
						user.AddFunctionGroup(rightGroup);
				}
				user.EncryptedPassword = GetNodeText(xmlNode, "Password");

				// Password2 is optional. When it is present, Password is set from its decrypted
				// text; when it is absent, Password is left untouched.
				XmlElement passwordNode = xmlNode["Password2"];
				if (passwordNode != null)
				{
					string encryptedPassword2 = passwordNode.InnerText;
					user.Password = DecryptPassword(user, encryptedPassword2);
				}
				
				XmlNode group = xmlNode["AccessGroup"];
				if(group != null)
				{
					string groupName = group.InnerText;
					// The match is by name because AdministratorGroup yields a fresh instance on
					// every read.
					if(groupName == DataAccessGroup.AdministratorGroup.Name)
					{
						user.DataAccessGroupMember = DataAccessGroup.AdministratorGroup;
					}
					else
					{
						user.DataAccessGroupMember = data.DataAccessGroupByName(groupName);
					}
				}
				data.Add(user);
			}
			return data;
		}

		private ReadOnlyCollection<DataAccessGroup> LoadAccessGroups(XmlNode parentNode)
		{
			List<DataAccessGroup> accessGroups = new List<DataAccessGroup>();
			// SelectNodes with a relative name takes only direct AccessGroup children, and the
			// recursion rebuilds the nesting; the Children setter copies the returned list.
			foreach (XmlNode xmlNode in parentNode.SelectNodes("AccessGroup"))
			{
				string accessGroupName = xmlNode.Attributes["Name"].InnerText;
				DataAccessGroup dataAccessGroup = new DataAccessGroup(accessGroupName);
				dataAccessGroup.Info = GetNodeText(xmlNode, "Info");
				
				accessGroups.Add(dataAccessGroup);
				dataAccessGroup.Children = LoadAccessGroups(xmlNode);
			}
			return accessGroups.AsReadOnly();
		}
		
		private string GetNodeText(XmlNode parentNode, string nodeName)
		{
			XmlNode infoNode = parentNode[nodeName];
			if(infoNode != null)
				return infoNode.InnerText;
			// Absent nodes map to the empty string, so Info and EncryptedPassword are never null
			// after a load.
			return "";
		}
		
		public void Store(UserAdministratorData data)
		{
			StoreFile(data, UserAdminSettings.RightFile);
		}
		
		public void StoreFile(UserAdministratorData data, string filename)
		{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", Encoding.UTF8.WebName, "yes"));
			XmlElement rootElement = xmlDoc.CreateElement(RootNodeName);
			xmlDoc.AppendChild(rootElement);
			
			AddAttribute(rootElement, "Application", "AlraLio UserAdministrator");
			AddAttribute(rootElement, "FileVersion", "1.1");
			AddAttribute(rootElement, "Version", "1.11");
			AddElement(rootElement, "Version", "1.11");
			XmlElement applicationVersions = AddElement(rootElement, "ApplicationVersions");
			// Writes one Application element per model application; its text is the version and
			// its Name attribute is the short name.
			foreach(UserAdminApplication app in model.Applications)
			{
				XmlElement appElement = AddElement(applicationVersions, "Application", app.Version.ToString());
				appElement.SetAttribute("Name", app.ShortName);
			}
			
			XmlElement groupRootNode = AddElement(rootElement, "Groups");
			foreach (FunctionRightGroup rightGroup in data.FunctionRightGroups)
			{
				XmlElement xmlNode = AddElement(groupRootNode, "Group");
				AddAttribute(xmlNode, "Name", rightGroup.Name); 
				AddElement(xmlNode, "Info", rightGroup.Info); 
				foreach (string right in rightGroup.Rights)
				{
					AddElement(xmlNode, "Right", right);
				}
			}
			
			XmlElement userRootNode = AddElement(rootElement, "Users");
			foreach (User user in data.Users)
			{
				XmlElement xmlNode = AddElement(userRootNode, "User");
				AddAttribute(xmlNode, "Name", user.Name); 
				AddElement(xmlNode, "Info", user.Info);
				foreach (FunctionRightGroup functionRightGroup in user.FunctionGroupMember)
				{
					AddElement(xmlNode, "Group", functionRightGroup.Name);
				}
				if (user.DataAccessGroupMember != null)
				{
					AddElement(xmlNode, "AccessGroup", user.DataAccessGroupMember.Name);
				}
				// Both forms are written for each user: Password as stored, and Password2 freshly
				// encrypted from the current Password.
				AddElement(xmlNode, "Password", user.EncryptedPassword);
				string encrypted = EncryptPassword(user);
				AddElement(xmlNode, "Password2", encrypted);
			}
			
			XmlElement accessGroupRootNode = AddElement(rootElement, "AccessGroups");
			foreach (DataAccessGroup group in data.DataAccessGroups)
			{
				StoreDataAccessGroup(group, accessGroupRootNode);
			}
			
			xmlDoc.Save(filename);
			// The modified flag is reset only after Save returns, so a failed write leaves the
			// data marked as modified.
			data.ResetModified();
		}
		
		string EncryptPassword(User user)
		{
			// Each cipher byte becomes two uppercase hex digits, so byte 10 is written as "0A" and
			// the string is twice the cipher length.
			byte[] cipher = Encrypt(user.Password, GetIV(user));
			StringBuilder builder = new StringBuilder();
			foreach (byte b in cipher)
			{
				builder.Append(string.Format("{0:X02}", b));
			}
			return builder.ToString();
		}
		
		string DecryptPassword(User user, string password)
		{
			// Reverses EncryptPassword by parsing each pair of hex digits into one byte, so a
			// 16-character string yields 8 bytes.
			byte[] cipher = new byte[password.Length / 2];
			for (int i = 0; 2 * i < password.Length; i++)
			{
				cipher[i] = (byte)Convert.ToSByte(password.Substring(i * 2, 2), 16);
			}
			return Decrypt(cipher, GetIV(user));
		}
		
		public static byte[] Encrypt(string plainText, byte[] iv)
		{
			// DES is used with the key from CryptKey and the given 8-byte IV, and the plain text
			// is UTF-8 encoded before encryption.
			DES des = new DESCryptoServiceProvider();
			ICryptoTransform enryptor = des.CreateEncryptor(DataLoader.CryptKey, iv);
			
			using (MemoryStream encryptionStream = new MemoryStream())
			{
				using (CryptoStream in1 = new CryptoStream(encryptionStream, enryptor, CryptoStreamMode.Write))
				{
					using (StreamWriter in2 = new StreamWriter(in1, Encoding.UTF8))
					{
						in2.Write(plainText);
					}
				}
				// ToArray is read after the CryptoStream has been disposed, which flushes the
				// final padded block; reading it earlier would miss that block.
				return encryptionStream.ToArray();
			}
		}
		
		public static string Decrypt(byte[] cipherText, byte[] iv)
		{
			DES des = new DESCryptoServiceProvider();
			ICryptoTransform decryptor = des.CreateDecryptor(DataLoader.CryptKey, iv);

			using (MemoryStream decryptionStream = new MemoryStream(cipherText))
			{
				using (CryptoStream in1 = new CryptoStream(decryptionStream, decryptor, CryptoStreamMode.Read))
				{
					using (StreamReader in2 = new StreamReader(in1, Encoding.UTF8))
					{
						// Decrypts the whole stream and reads it back as UTF-8 text.
						return in2.ReadToEnd();
					}
				}
			}
		}

		private static byte[] CryptKey
		{
			get { return Encoding.ASCII.GetBytes("CHANGEME"); }
		}
		
		static byte[] GetIV(User user)
		{
			// The IV is the user name left-aligned and space-padded to 8 characters, then cut to
			// 8, as ASCII. Example: "abc" becomes "abc" plus five spaces, and "abcdefghij" becomes
			// "abcdefgh". Renaming a user therefore changes the IV used for Password2.
			int IVLength = 8;
			string padded = string.Format("{0,-" + IVLength.ToString() + "}", user.Name).Substring(0, IVLength);
			return Encoding.ASCII.GetBytes(padded);
		}
		
		private void StoreDataAccessGroup(DataAccessGroup dataAccessGroup, XmlElement parentNode)
		{
			// Writes one AccessGroup element and recurses, so the XML nesting mirrors the tree
			// that LoadAccessGroups reads back.
			XmlElement xmlNode = AddElement(parentNode, "AccessGroup");
			AddAttribute(xmlNode, "Name", dataAccessGroup.Name); 
			AddElement(xmlNode, "Info", dataAccessGroup.Info);
			foreach (DataAccessGroup group in dataAccessGroup.Children)
			{
				StoreDataAccessGroup(group, xmlNode);
			}
		}
		
		private XmlAttribute AddAttribute(XmlNode parentNode, string name, string value)
		{
			XmlAttribute attribute = parentNode.OwnerDocument.CreateAttribute(name);
			attribute.Value = value;
			parentNode.Attributes.Append(attribute);
			return attribute;
		}
		
		private XmlElement AddElement(XmlNode parent, string nodeName)
		{
			XmlElement element = parent.OwnerDocument.CreateElement(nodeName);
			parent.AppendChild(element);
			return element;
		}
		
		private XmlElement AddElement(XmlNode parent, string nodeName, string value)
		{
			XmlElement xmlNode = AddElement(parent, nodeName);
			// A null value leaves the element empty instead of setting InnerText.
			if (value != null)
			{
				xmlNode.InnerText = value;
			}
			return xmlNode;
		}
	}
}
