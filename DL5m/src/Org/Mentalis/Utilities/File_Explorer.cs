namespace Org.Mentalis.Utilities
{
	/// <summary>
	/// Represents a list of commands.
	/// </summary>
	internal struct CommandList
	{
		/// <summary>
		/// The captions of the commands.
		/// </summary>
		public System.Collections.ArrayList Captions;
		/// <summary>
		/// The file paths of the commands.
		/// </summary>
		public System.Collections.ArrayList Commands;
	}

	/// <summary>
	/// Represents a file type.
	/// </summary>
	internal struct FileType
	{
		/// <summary>
		/// The commands that can be performed on the file type.
		/// </summary>
		public CommandList Commands;
		/// <summary>
		/// The default extension.
		/// </summary>
		public string Extension;
		/// <summary>
		/// The proper name of the file type.
		/// </summary>
		public string ProperName;
		/// <summary>
		/// The full name of the file type.
		/// </summary>
		public string FullName;
		/// <summary>
		/// The mime content type.
		/// </summary>
		public string ContentType;
		/// <summary>
		/// The path to the icon.
		/// </summary>
		public string IconPath;
		/// <summary>
		/// The index of the icon in the icon file.
		/// </summary>
		public short IconIndex;
	}
}
