/*
 * Registers a file type with the shell: the extension names a type key, which holds the full
 * name, the icon and the commands (for DL5m, "Open" with the program and the file). Set the
 * properties, add the commands, then call Create to write everything under HKEY_CLASSES_ROOT.
 * Writing the same association again replaces the values.
 */
using System;
using System.Collections;
using Microsoft.Win32;

namespace Org.Mentalis.Utilities
{
	/// <summary>
	/// Creates a file association in the registry.
	/// </summary>
	public class FileAssociation
	{
		/// <summary>
		/// The file type being built; Create writes it to the registry.
		/// </summary>
		private FileType fileType;

		public FileAssociation()
		{
			fileType.Commands.Captions = new ArrayList();
			fileType.Commands.Commands = new ArrayList();
		}

		/// <summary>
		/// The extension, with or without the leading dot.
		/// </summary>
		public string Extension
		{
			set { fileType.Extension = value.StartsWith(".") ? value : "." + value; }
		}

		/// <summary>
		/// The name of the type key that the extension points to.
		/// </summary>
		public string ProperName
		{
			set { fileType.ProperName = value; }
		}

		/// <summary>
		/// The description shown for files of this type.
		/// </summary>
		public string FullName
		{
			set { fileType.FullName = value; }
		}

		/// <summary>
		/// The file that holds the icon.
		/// </summary>
		public string IconPath
		{
			set { fileType.IconPath = value; }
		}

		/// <summary>
		/// The index of the icon in the icon file.
		/// </summary>
		public short IconIndex
		{
			set { fileType.IconIndex = value; }
		}

		/// <summary>
		/// Adds a command, e.g. "Open" with "\"program.exe\" %1".
		/// </summary>
		public void AddCommand(string caption, string command)
		{
			fileType.Commands.Captions.Add(caption);
			fileType.Commands.Commands.Add(command);
		}

		/// <summary>
		/// Writes the extension, the type key, its icon and its commands under HKEY_CLASSES_ROOT.
		/// </summary>
		public void Create()
		{
			using (RegistryKey extKey = Registry.ClassesRoot.CreateSubKey(fileType.Extension))
			{
				extKey.SetValue("", fileType.ProperName);
			}
			using (RegistryKey typeKey = Registry.ClassesRoot.CreateSubKey(fileType.ProperName))
			{
				typeKey.SetValue("", fileType.FullName);
				using (RegistryKey iconKey = typeKey.CreateSubKey("DefaultIcon"))
				{
					iconKey.SetValue("", fileType.IconPath + "," + fileType.IconIndex);
				}
				for (int i = 0; i < fileType.Commands.Captions.Count; i++)
				{
					using (RegistryKey commandKey = typeKey.CreateSubKey(@"Shell\" + fileType.Commands.Captions[i] + @"\Command"))
					{
						commandKey.SetValue("", fileType.Commands.Commands[i]);
					}
				}
			}
		}
	}
}
