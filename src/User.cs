/*
 * A user account with a name, info text, a password, one data access group and a set of function
 * right groups whose rights are merged into one list. The password is held as entered, and
 * EncryptedPassword converts it to and from an uppercase hex string through Encrypt and Decrypt in
 * the native UserAdminCrypt library, using fixed 1024-byte output buffers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Runtime.InteropServices;

namespace UserAdministrator2
{
	class User : IUserAdministratorDataObject
	{
		/// <summary>
		/// Used as a set: the key is the group and the value is always 1.
		/// </summary>
		private Dictionary<FunctionRightGroup, int> functionGroups = new Dictionary<FunctionRightGroup, int>();
		private DataAccessGroup dataAccessGroupMember;
		private string name;
		private string info;
		private string password;

		public User(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string Password
		{
			get
			{
				return password;
			}
			set
			{
				password = value;
			}
		}

		public bool IsAdministrator
		{
			get
			{
				// Membership is matched by group name, not by reference.
				return dataAccessGroupMember != null && dataAccessGroupMember.Name == DataAccessGroup.AdministratorGroup.Name;
			}
			set
			{
				// Setting true replaces any other data access group. Setting false clears the
				// membership only when it is the administrator group, leaving any other group
				// untouched.
				if (value)
				{
					dataAccessGroupMember = DataAccessGroup.AdministratorGroup;
				}
				else if (IsAdministrator)
				{
					dataAccessGroupMember = null;
				}
			}
		}

		private byte[] StringToByteArray(string str)
		{
	    	 System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
	    	return enc.GetBytes(str);
		}
        
		private string ByteArrayToString(byte[] arr)
		{
			System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
			return enc.GetString(arr);
		}
	
		[DllImport("UserAdminCrypt.dll")]
		public static extern int Encrypt( byte[] encrypted,
											int size,
											byte[] decrypted,
											int decryptedSize);
		
		[DllImport("UserAdminCrypt.dll")]
		public static extern int Decrypt( byte[] encrypted,
											int size,
											byte[] decrypted,
											int decryptedSize);

		private string Key
		{
			get
			{
				return "KEY_PLACEHOLDER";
			}
		}

		public string EncryptedPassword
		{
			get
			{
				try
				{
					// Encrypted string - fixed length in DLL!!
					byte[] encryptedErr = new byte[1024];
					
					if(this.password == null)
					{
						this.password = "";
					}
					
					// Decrypted string
					byte[] decrypted = StringToByteArray(password); 
					
					// Encrypt
					int length = User.Encrypt(encryptedErr, 1024, decrypted, decrypted.Length);
					
					// Check and set encrypted string
					if (length == 0)
					{
						// Encrypt writes into the 1024-byte buffer and returns the output length;
						// a length of 0 is taken as failure.
						throw new Exception("Error while encrypting data");
					}
					
					System.Text.StringBuilder builder = new System.Text.StringBuilder();
					// Each output byte becomes two hex digits, padded with a leading zero, so
					// bytes 10 and 255 give 0A and FF after ToUpper.
					for (int i = 0; i < length; i++)
					{
						String tmp = Convert.ToString(encryptedErr[i], 16);
						tmp = tmp.PadLeft(2, '0');
						builder.Append(tmp);
					}
					
					string tmpStr = builder.ToString().ToUpper();
					return tmpStr;
				}
				catch (Exception e)
				{
					// Any failure shows a message box, and the getter then returns an empty
					// string.
					System.Windows.Forms.MessageBox.Show("Exception: " + e.Message);
				}
				return "";
			}
			set
			{
				try
				{
					if(value.Length == 0)
					{
						this.password = "";
					}
					else
					{
						// Decrypted string - fixed length in DLL!!
						byte[] decryptedErr = new byte[1024];
						
						// Encrypted string
						List<byte> encrypted = new List<byte>();
						// Reads the hex text two characters at a time; an odd length or a non-hex
						// pair throws, and the catch below leaves the password empty.
						for(int i = 0; i < value.Length; i+=2)
						{
							encrypted.Add(Convert.ToByte(value.Substring(i, 2), 16));
						}
						
						// Decrypt
						int length = User.Decrypt(decryptedErr, 1024, encrypted.ToArray(), encrypted.Count);
						
						// Check and set decrypted string
						if (length == 0)
						{
							// Decrypt also fills the 1024-byte buffer and returns its length; 0
							// throws, and the catch clears the password.
							throw new Exception("Error while encrypting data");
						}
						
						// The result is cut to the returned length and then at the first NUL
						// character, if there is one.
						this.password = ByteArrayToString(decryptedErr).Substring(0, length);
						if (this.password.Contains("\0"))
						{
							this.password = this.password.Substring(0, this.password.IndexOf('\0'));
						}
					}
				}
				catch (Exception)
				{
					this.password = "";
				}		
			}
		}

		public string Info
		{
			get
			{
				return info;
			}
			set
			{
				info = value;
			}
		}

		public DataAccessGroup DataAccessGroupMember
		{
			get
			{
				return dataAccessGroupMember;
			}
			set
			{
				dataAccessGroupMember = value;
			}
		}

		public void AddFunctionGroup(FunctionRightGroup group)
		{
			if (!functionGroups.ContainsKey(group))
			{
				functionGroups.Add(group, 1);
			}
		}

		public void RemoveFunctionGroup(FunctionRightGroup group)
		{
			functionGroups.Remove(group);
		}

		public ReadOnlyCollection<FunctionRightGroup> FunctionGroupMember
		{
			get
			{
				// Returns a copy, so later adds or removes do not change a list already handed
				// out.
				List<FunctionRightGroup> list = new List<FunctionRightGroup>();
				foreach (FunctionRightGroup group in functionGroups.Keys)
				{
					list.Add(group);
				}
				return list.AsReadOnly();
			}
		}

		public ReadOnlyCollection<String> RightsList
		{
			get
			{
				// A right held by several groups appears only once in the result.
				Dictionary<String, int> rights = new Dictionary<string, int>();
				foreach (FunctionRightGroup group in FunctionGroupMember)
				{
					foreach (String right in group.Rights)
					{
						if (!rights.ContainsKey(right))
						{
							rights.Add(right, 1);
						}
					}
				}
				List<String> list = new List<string>();
				foreach (String right in rights.Keys)
				{
					list.Add(right);
				}
				return list.AsReadOnly();
			}
		}

		public bool HasRight(string right)
		{
			// Rebuilds the merged list on every call.
			return RightsList.Contains(right);
		}
	}
}
