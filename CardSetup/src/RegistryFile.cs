using System;
using System.IO;
using System.Reflection;


namespace CardSetup
{
	/// <summary>
	///		The RegistryFile class represents file structure of the registry file 
	///		from which the MasterForm reads all configuration options.
	/// </summary>
	public class RegistryFile
	{
		#region Constructors

		/// <summary>
		///		Initializes new instance of the RegistryFile class.
		/// </summary>
		public RegistryFile()
		{
			// Stored in UTC. ReadFrom later replaces this and the installer version with the
			// values read from the stream.
			this.creationTime = DateTime.Now.ToUniversalTime();
			this.installerVersion = Assembly.GetExecutingAssembly().GetName().Version;
		}

		#endregion //Constructors

		#region Fields

		/// <summary>a file format version</summary>
		private byte fileFormatVersion = 1; // Current file format version

		/// <summary>a creation time to evaluate whether the current config file is up to date</summary>
		private DateTime creationTime;

		/// <summary>an installer version to evaluate whether the current config file is up to date</summary>
		private Version installerVersion;

		#endregion //Fields

		#region Properties

		/// <summary>
		///		Gets the file format version.
		/// </summary>
		internal byte FileFormatVersion
		{
			get { return this.fileFormatVersion; }
		}

		/// <summary>
		///		Gets the creation time.
		/// </summary>
		internal DateTime CreationTime
		{
			get { return this.creationTime; }
		}

		/// <summary>
		///		Gets the installer version.
		/// </summary>
		internal Version InstallerVersion
		{
			get { return this.installerVersion; }
		}

		/// <summary>
		///		Gets or sets the format file system.
		/// </summary>
		/// <value>
		///		Format file system.
		/// </value>
		public string FormatFileSystem
		{
			get;
			set;
		}

		/// <summary>
		///		Gets or sets a value indicating whether JpegFound was found or not.
		/// </summary>
		/// <value>
		///		True if JpegFound, false if not.
		/// </value>
		public bool IsJpegFound
		{
			get;
			set;
		}

		/// <summary>
		///		Gets or sets a value indicating whether CameraDetected was found or not.
		/// </summary>
		/// <value>
		///		True if CameraDetected, false if not.
		/// </value>
		public bool IsCameraDetected
		{
			get;
			set;
		}

		/// <summary>
		///		Gets or sets a value indicating whether FirmwareSupported was found or not.
		/// </summary>
		/// <value>
		///		True if FirmwareSupported, false if not.
		/// </value>
		public bool IsFirmwareSupported
		{
			get;
			set;
		}

		/// <summary>
		///		Gets or sets the name of the camera model.
		/// </summary>
		/// <value>
		///		The name of the camera model.
		/// </value>
		public string CameraModel
		{
			get;
			set;
		}

		/// <summary>
		///		Gets or sets the firmware revision.
		/// </summary>
		/// <value>
		///		The firmware revision.
		/// </value>
		public string FirmwareRevision
		{
			get;
			set;
		}

		/// <summary>
		///		Gets or sets the PSmodVersion.
		/// </summary>
		/// <value>
		///		The PSmodVersion.
		/// </value>
		public string PSmodVersion
		{
			get;
			set;
		}

		/// <summary>
		///		Gets or sets the card ID.
		/// </summary>
		/// <value>
		///		The card ID.
		/// </value>
		public CardId CardId
		{
			get;
			set;
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		///		Writes the reg file data to the writer.
		/// </summary>
		/// <param name="writer">The writer.</param>
		public void WriteTo(BinaryWriter writer)
		{
			// The order of these writes is the file layout. ReadFrom must read the same fields in
			// the same order and types, or every later field is misread. BinaryWriter.Write throws
			// on a null string, so the four string properties must be set before writing.
			writer.Write(this.fileFormatVersion);
			writer.Write(this.creationTime);
			writer.Write(this.installerVersion);
			writer.Write(this.FormatFileSystem);
			writer.Write(this.IsJpegFound);
			writer.Write(this.IsCameraDetected);
			writer.Write(this.IsFirmwareSupported);
			writer.Write(this.CameraModel);
			writer.Write(this.FirmwareRevision);
			writer.Write(this.PSmodVersion);
			// ReadFrom reads this value back with ReadString and passes it to the CardId
			// constructor.
			writer.Write(this.CardId.Value);
		}

		/// <summary>
		///		Creates a new file using data read from reader.
		/// </summary>
		/// <param name="reader">Reader containing information about file which needs to be read.</param>
		/// <returns>
		///		A new file loaded from the reader
		/// </returns>
		public static RegistryFile ReadFrom(BinaryReader reader)
		{
			// The constructor runs first and sets the current time and assembly version, and the
			// initializer then replaces them. Its assignments run top to bottom, so this list is
			// the read order and must mirror WriteTo. A truncated stream ends in
			// EndOfStreamException.
			var file = new RegistryFile
			           	{
							fileFormatVersion = reader.ReadByte(),
			           	    creationTime = reader.ReadDateTime(),
			           	    installerVersion = reader.ReadVersion(),
			           	    FormatFileSystem = reader.ReadString(),
							IsJpegFound = reader.ReadBoolean(),
							IsCameraDetected = reader.ReadBoolean(),
			           	    IsFirmwareSupported = reader.ReadBoolean(),
			           	    CameraModel = reader.ReadString(),
			           	    FirmwareRevision = reader.ReadString(),
			           	    PSmodVersion = reader.ReadString(),
							CardId = new CardId(reader.ReadString())
			           	};
			return file;
		}

		#endregion //Methods

		#region Overrides

		/// <summary>
		///		Determines whether the specified object is equal to the current object.
		/// </summary>
		/// <param name="obj">The object to compare with the current object.</param>
		/// <returns>
		///		<c>true</c> if the specified object is equal to the current object; 
		///		otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj))
			{
				return false;
			}
			if (ReferenceEquals(this, obj))
			{
				return true;
			}
			// The types must match exactly, so an instance of a derived type never equals a
			// RegistryFile.
			if (obj.GetType() != typeof(RegistryFile)) return false;
			return Equals((RegistryFile)obj);
		}

		/// <summary>
		///		Determines whether the specified object is equal to the current object.
		/// </summary>
		/// <param name="other">A RegistryFile to compare with the current object.</param>
		/// <returns>
		///		<c>true</c> if the specified object is equal to the current object; 
		///		otherwise, <c>false</c>.
		/// </returns>
		public bool Equals(RegistryFile other)
		{
			if (ReferenceEquals(null, other))
			{
				return false;
			}
			if (ReferenceEquals(this, other))
			{
				return true;
			}
			// Equals is called on every string property and on CardId, so none of them may be null
			// here. Creation time and installer version are compared too, so two files with the
			// same camera data but created at different times are unequal.
			return
				other.fileFormatVersion == this.fileFormatVersion &&
				other.creationTime.Equals(this.creationTime) &&
				other.installerVersion.Equals(this.installerVersion) &&
				other.FormatFileSystem.Equals(this.FormatFileSystem) &&
				other.IsJpegFound.Equals(this.IsJpegFound) &&
				other.IsCameraDetected.Equals(this.IsCameraDetected) &&
				other.IsFirmwareSupported.Equals(this.IsFirmwareSupported) &&
				other.CameraModel.Equals(this.CameraModel) &&
				other.FirmwareRevision.Equals(this.FirmwareRevision) &&
				other.PSmodVersion.Equals(this.PSmodVersion) &&
				other.CardId.Equals(this.CardId);
		}

		/// <summary>
		///		Serves as a hash function for a particular type. 
		/// </summary>
		/// <returns>
		///		A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
		public override int GetHashCode()
		{
			// Overflow wraps instead of throwing. Each step multiplies by 397 and XORs in the next
			// hash. For format version 1, the first step gives 397 XOR the creation time's hash.
			// All inputs are settable, so changing a property after the object is put in a
			// hash-based collection makes it unfindable there.
			unchecked
			{
				int result = fileFormatVersion;
				result = (result * 397) ^ creationTime.GetHashCode();
				result = (result * 397) ^ installerVersion.GetHashCode();
				result = (result * 397) ^ FormatFileSystem.GetHashCode();
				result = (result * 397) ^ IsJpegFound.GetHashCode();
				result = (result * 397) ^ IsCameraDetected.GetHashCode();
				result = (result * 397) ^ IsFirmwareSupported.GetHashCode();
				result = (result * 397) ^ CameraModel.GetHashCode();
				result = (result * 397) ^ FirmwareRevision.GetHashCode();
				result = (result * 397) ^ PSmodVersion.GetHashCode();
				result = (result * 397) ^ CardId.GetHashCode();
				return result;
			}
		}

		#endregion //Overrides
	}
}
