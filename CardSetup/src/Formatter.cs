/*
 * Inspects a memory card and then prepares it. AnalyzeCard clears its results, requires the drive
 * to be ready, reads the camera model and firmware revision from the newest JPEG's EXIF data,
 * grades the drive size, and asks the firmware manager whether that firmware is supported. From
 * those answers it picks the file system, the cluster size, whether a smaller volume must be
 * created, and the boot-sector offset of the bootable mark. FormatDrive, the upload methods and
 * the success-file methods then work from that state. OverrideCameraModel supplies a model and
 * revision when none was detected, and recomputes the firmware-dependent choices. Extraction
 * progress from the zip extractor is raised again through ExtractProgress.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Security.Principal;
using CardSetup.Utils;
using Ionic.Zip;
using NLog;

namespace CardSetup
{
	/// <summary>
	/// Analyses a card and then formats it and writes files to it. AnalyzeCard must run first,
	/// because FormatDrive, the upload methods and the bootable mark all read the results it sets.
	/// </summary>
	public class Formatter
	{
		/// <summary>
		/// CheckDriveSize sets this grade from the card's total size: below MinVolumeSize, below
		/// MaxFat16Size, or anything larger.
		/// </summary>
		public enum SizeCheckResult
		{
			NotEnoughSize,
			Normal,
			Large
		};

		/// <summary>
		/// This is 16,777,216 bytes. A smaller card is graded NotEnoughSize, which is only logged
		/// and does not stop the analysis.
		/// </summary>
		private const long MinVolumeSize = 0x1000000;

		/// <summary>
		/// This is 4,294,967,296 bytes. A card at or above it is graded Large, and a card below it
		/// can still get FAT16 when the firmware manager asks for that.
		/// </summary>
		private const long MaxFat16Size = 0x100000000;

		private const long DriveSize2Gb = 0x80000000;

		/// <summary>
		/// The check uses &lt;, so a card of up to 2,147,483,648 bytes inclusive gets FAT16
		/// whatever the firmware.
		/// </summary>
		private const long Fat32StartDriveSize = 0x80000001;

		public const string FAT16 = "FAT";

		public const string FAT32 = "FAT32";

		/// <summary>
		/// GetBootableMarkOffset picks one of these two boot-sector offsets for the PS module mark,
		/// according to FormatFileSystem.
		/// </summary>
		public const int BootableMarkOffsetFAT16 = 0x40;

		public const int BootableMarkOffsetFAT32 = 0x1E0;

		private const string Bootdisk = "BOOTDISK";

		/// <summary>
		/// When the volume label equals this after FormatDrive, an empty ver.req file is written to
		/// the root.
		/// </summary>
		public const string CanonDc = "CANON_DC";

		public const string ReqFileName = "ver.req";

		private readonly IDriveInfo driveInfo;

		/// <summary>
		/// Its callback runs only on the first Value read, and GetCameraRevision makes that read
		/// only when a JPEG was found.
		/// </summary>
		private readonly Future<IExifTool> exifTool;

		private readonly IFirmwareManager firmwareManager;

		private readonly IZipExtractor extractor;

		private static readonly Logger logger = LogManager.GetCurrentClassLogger();

		public static Formatter Current { get; set; }

		public SizeCheckResult DriveSizeCheckResult { get; private set; }

		public bool CreateVolume { get; private set; }

		public string FormatFileSystem { get; private set; }

		public string FormatClusterSize { get; set; }

		public string CameraModel { get; private set; }

		public string FirmwareRevision { get; private set; }

		public bool IsFirmwareSupported { get; private set; }

		public bool IsPSmodBootable { get; private set; }

		/// <summary>
		/// Set by AnalyzeFirmware and then again by GetBootableMarkOffset, which runs later and so
		/// decides the final value.
		/// </summary>
		internal int PSmodBootableMarkOffset;

		public bool DriveHasExtraFiles { get; private set; }

		public IDriveInfo DriveInfo
		{
			get
			{
				return driveInfo;
			}
		}

		public bool IsJpegFound { get; private set; }

		public bool IsCameraDetected { get; private set; }

		public string BundleName { get; private set; }

		public CardId CardId { get; private set; }

		public bool IsCameraOverridden { get; private set; }

		public IEnumerable<Firmware> Firmwares
		{
			get
			{
				return firmwareManager.Firmwares;
			}
		}

		public event EventHandler<ExtractProgressEventArgs> ExtractProgress;

		public Formatter(IDriveInfo driveInfo, Future<IExifTool> exifTool, IFirmwareManager firmwareManager)
		{
			Guard.ArgumentNotNull(driveInfo, "driveInfo");
			Guard.ArgumentNotNull(exifTool, "exifTool");
			Guard.ArgumentNotNull(firmwareManager, "firmwareManager");

			this.driveInfo = driveInfo;
			this.exifTool = exifTool;
			this.firmwareManager = firmwareManager;
			this.extractor = new ZipExtrator();
			// The extractor's progress events are raised again as this object's ExtractProgress
			// for as long as the object lives.
			this.extractor.ExtractProgress += OnExtractProgress;
			// FAT32 with 32K clusters stays in force until an analysis with supported firmware
			// replaces it.
			this.FormatFileSystem = Formatter.FAT32;
			this.FormatClusterSize = "32K";
		}

		public void AnalyzeCard()
		{
			logger.Info("Card analizing started");

			try
			{
				// ResetResults leaves FormatFileSystem, FormatClusterSize, CreateVolume and the
				// mark offset untouched. With unsupported firmware they keep the constructor
				// defaults or the values from the previous analysis.
				ResetResults();
				// This throws when the drive is not ready, before any file is read. The catch
				// below logs the error and rethrows it with its original stack.
				CheckDriveIsReadyAndWritable();
				GetCameraRevision();
				// This must come before ApplyFirmwareAndDriveInfo, because AnalyzeFirmware reads
				// DriveSizeCheckResult to decide CreateVolume.
				CheckDriveSize();
				CheckSectorSize();

				ApplyFirmwareAndDriveInfo();
				// This runs after the offset is settled, because the check reads
				// PSmodBootableMarkOffset.
				GetIsPSmodBootable();
				GetDriveHasExtraFiles();
			}
			catch (Exception e)
			{
				logger.Error(e.ToString());
				throw;
			}

			logger.Info("Card analizing completed");
		}

		/// <summary>
		/// AnalyzeFirmware sets IsFirmwareSupported, which the getters below test. The file system
		/// must be chosen before the cluster size and the mark offset, since both depend on it.
		/// </summary>
		private void ApplyFirmwareAndDriveInfo()
		{
			AnalyzeFirmware();

			GetFormatFileSystem();
			GetFormatClusterSize();

			GetBootableMarkOffset();
		}

		private void GetIsPSmodBootable()
		{
			BootSectorReaderWriter bsrw = new BootSectorReaderWriter(this.driveInfo, this.PSmodBootableMarkOffset, Formatter.Bootdisk);
			this.IsPSmodBootable = bsrw.IsValueExists();

			logger.Info("PS module bootable: {0}", this.IsPSmodBootable);
		}

		public void SetPSmodBootable()
		{
			logger.Info("Setting PS module bootable");

			BootSectorReaderWriter bsrw = new BootSectorReaderWriter(this.driveInfo, this.PSmodBootableMarkOffset, Formatter.Bootdisk);
			// Only an ApplicationException is turned into CantSetDriveAsBootable. Other exception
			// types from the write reach the caller unchanged.
			try
			{
				bsrw.WriteValue();
			}
			catch (ApplicationException e)
			{
				logger.Error("Set PS module bootable failed");
				throw Exceptions.CantSetDriveAsBootable(this.driveInfo.Name);
			}

			logger.Info("Set PS module bootable completed successfully");
		}

		public void SetScriptMarkInBootSector()
		{
			// This uses the fixed offset 0x1F0 whatever file system was chosen, unlike the
			// bootable mark, and it logs nothing.
			BootSectorReaderWriter bsrw = new BootSectorReaderWriter(this.driveInfo, 0x1F0, "SCRIPT");
			try
			{
				bsrw.WriteValue();
			}
			catch (ApplicationException e)
			{
				throw Exceptions.CantWriteScriptMark(this.driveInfo.Name);
			}
		}

		private void CheckDriveSize()
		{
			// Example: a 2,000,000,000-byte card is Normal, an 8,000,000,000-byte card is Large,
			// and a 10,000,000-byte card is NotEnoughSize.
			if (this.driveInfo.TotalSize < MinVolumeSize)
			{
				this.DriveSizeCheckResult = SizeCheckResult.NotEnoughSize;
				logger.Warn("Drive size is too low : {0}", this.driveInfo.TotalSize);
			}
			else
			{
				if (this.driveInfo.TotalSize < MaxFat16Size)
				{
					this.DriveSizeCheckResult = SizeCheckResult.Normal;
					logger.Info("Drive size is normal : {0}", this.driveInfo.TotalSize);
				}
				else
				{
					this.DriveSizeCheckResult = SizeCheckResult.Large;
					logger.Warn("Drive size is large : {0}", this.driveInfo.TotalSize);
				}
			}
		}

		private void CheckSectorSize()
		{
			// This only logs the size and sets no result.
			logger.Info("Drive sector size is: {0}", this.driveInfo.SectorSize);
		}

		private void GetFormatFileSystem()
		{
			// With unsupported firmware the previous file system choice stays in place.
			if (!this.IsFirmwareSupported)
			{
				return;
			}

			// The checks run in this order: the forced 2 GB FAT16 option, then small drives, then
			// the firmware manager's 4 GB preference, and otherwise FAT32. Example: a
			// 3,000,000,000-byte card gets FAT16 only if UseFat16For4GbVolume returns true for the
			// model and revision.
			if (Program.Fat16Volume2Gb)
			{
				this.FormatFileSystem = Formatter.FAT16;
				return;
			}

			if (this.driveInfo.TotalSize < Fat32StartDriveSize)
			{
				this.FormatFileSystem = Formatter.FAT16;
				return;
			}

			if (this.driveInfo.TotalSize < MaxFat16Size && this.firmwareManager.UseFat16For4GbVolume(this.CameraModel, this.FirmwareRevision))
			{
				this.FormatFileSystem = Formatter.FAT16;
				return;
			}

			this.FormatFileSystem = Formatter.FAT32;
		}

		private void GetFormatClusterSize()
		{
			if (!this.IsFirmwareSupported)
			{
				return;
			}

			// A non-blank Program.ClusterSize always wins. Otherwise FAT16 gets an empty cluster
			// size and FAT32 gets 32K, which is why this runs after GetFormatFileSystem.
			if (string.IsNullOrWhiteSpace(Program.ClusterSize))
			{
				this.FormatClusterSize = this.FormatFileSystem == Formatter.FAT16 ? "" : "32K";
			}
			else
			{
				this.FormatClusterSize = Program.ClusterSize;
			}
		}

		private void GetBootableMarkOffset()
		{
			// FormatFileSystem only ever holds FAT16 or FAT32 in this class, so one of the cases
			// always applies.
			switch (this.FormatFileSystem)
			{
				case FAT16:
					this.PSmodBootableMarkOffset = BootableMarkOffsetFAT16;
					break;
				case FAT32:
					this.PSmodBootableMarkOffset = BootableMarkOffsetFAT32;
					break;
			}
		}

		private void GetCameraRevision()
		{
			// FindJpeg sets IsJpegFound. Without a JPEG, the model and revision stay empty from
			// ResetResults.
			string jpegPath = this.FindJpeg();
			if (!this.IsJpegFound)
			{
				logger.Warn("No JPEG found");
				return;
			}

			this.exifTool.Value.Parse(jpegPath);
			this.CameraModel = this.exifTool.Value.CameraModel;
			this.FirmwareRevision = this.exifTool.Value.FirmwareRevision;
			// A camera counts as detected only when both the model and the revision are non-empty.
			// A partial result still leaves both properties set.
			this.IsCameraDetected = !string.IsNullOrEmpty(this.CameraModel) && !string.IsNullOrEmpty(this.FirmwareRevision);

			if (!this.IsCameraDetected)
			{
				logger.Warn("Camera model is not detected");
				return;
			}

			logger.Info("Camera detected: model={0}, revision={1}", this.CameraModel, this.FirmwareRevision);
		}

		private void ResetResults()
		{
			// IsPSmodBootable and DriveSizeCheckResult are not cleared here, but a successful
			// AnalyzeCard always recomputes them.
			this.CardId = CardId.Empty;
			this.IsJpegFound = false;
			this.IsCameraOverridden = false;
			this.IsCameraDetected = false;
			this.CameraModel = string.Empty;
			this.FirmwareRevision = string.Empty;
			this.IsFirmwareSupported = false;
			this.DriveHasExtraFiles = false;
			this.BundleName = string.Empty;
		}

		private string FindJpeg()
		{
			string jpegPath = string.Empty;

			var files = driveInfo.GetFiles("*.jpg", SearchOption.AllDirectories);
			if (files.Length > 0)
			{
				// The files are sorted from oldest to newest by creation time, with ties broken by
				// lower-cased ordinal name, and the last one is used. Example: IMG_0001.JPG and
				// img_0002.jpg with equal times compare as img_0001.jpg and img_0002.jpg, so
				// img_0002.jpg is chosen.
				Array.Sort(files, (info1, info2) =>
				{
					int result = info1.CreationTime.CompareTo(info2.CreationTime);
					if (result == 0)
					{
						result = string.CompareOrdinal(info1.Name.ToLowerInvariant(), info2.Name.ToLowerInvariant());
					}
					return result;
				});
				jpegPath = files.Last().FullName;
				this.IsJpegFound = true;
			}

			return jpegPath;
		}

		private void AnalyzeFirmware()
		{
			// This runs even without a detected camera, and then it passes the empty strings set
			// by ResetResults.
			this.IsFirmwareSupported = firmwareManager.IsFirmwareSupported(this.CameraModel, this.FirmwareRevision);
			if (this.IsFirmwareSupported)
			{
				this.BundleName = firmwareManager.GetBundleName(this.CameraModel, this.FirmwareRevision);
				logger.Info("Firmware is supported. Bundle name: {0}", this.BundleName);
				// A smaller volume is created when the 2 GB FAT16 option is on, or when a Large
				// card meets firmware that cannot use large volumes. With unsupported firmware,
				// CreateVolume is not assigned at all.
				this.CreateVolume = Program.Fat16Volume2Gb ||
					(this.DriveSizeCheckResult == SizeCheckResult.Large && firmwareManager.SupportsLargeVolume(this.CameraModel, this.FirmwareRevision) == false);

				if (this.CreateVolume)
				{
					this.PSmodBootableMarkOffset = BootableMarkOffsetFAT16;
					logger.Info("Firmware doesn't support large volumes. Will create normal one.");
				}
			}
			else
			{
				logger.Warn("Firmware is not supported");
			}
		}

		private void GetDriveHasExtraFiles()
		{
			var files = driveInfo.GetFiles("*.jpg", SearchOption.AllDirectories);
			// More than one JPEG counts as extra, but a single JPEG alone does not. Otherwise any
			// CRW, AVI or RAW file counts, and Any stops at the first mask with a match. Example:
			// one .jpg plus one .avi gives true.
			this.DriveHasExtraFiles = files.Length > 1;

			if (this.DriveHasExtraFiles == false)
			{
				string[] masks = new string[] { "*.crw", "*.avi", "*.raw" };
				this.DriveHasExtraFiles = masks.Any((mask) => driveInfo.GetFiles(mask, SearchOption.AllDirectories).Length > 0);
			}
			logger.Info("Drive has extra files: {0}", this.DriveHasExtraFiles);
		}

		public void FormatDrive()
		{
			// NoFormat skips both volume creation and formatting, but the CANON_DC check below
			// still runs.
			if (Program.NoFormat == false)
			{
				// The current label is read before any change and handed to the formatter, so the
				// card keeps its label.
				string label = this.driveInfo.VolumeLabel;

				if (this.CreateVolume)
				{
					VolumeCreator creator = new VolumeCreator(this.driveInfo);
					int maxVolumeSize = Program.Fat16Volume2Gb ? 2047 : 4095;
					creator.CreateVolume(maxVolumeSize);
				}
				DriveFormatter formatter = new DriveFormatter(this.driveInfo, this.FormatFileSystem, label, this.FormatClusterSize);
				formatter.FormatDrive();
			}
			else
			{
				logger.Info("Drive formatting is skipped");
			}

			// VolumeLabel is read again here, after any formatting.
			if (this.driveInfo.VolumeLabel == CanonDc)
			{
				logger.Info("Canon formatted drive detected. Writing ver.req file");
				string reqFileName = Path.Combine(this.driveInfo.RootDirectoryPath, ReqFileName);
				// File.Create truncates an existing file, so ver.req always ends up empty.
				File.Create(reqFileName).Close();
			}
		}

		public void UploadCommon()
		{
			logger.Info("Writing PSm common files...");

			// This extracts an embedded zip resource into the card root, and progress is reported
			// through ExtractProgress.
			this.extractor.Extract(Properties.Resources.PSm_common, this.driveInfo.RootDirectoryPath);

			logger.Info("Writing PSm common files done");
		}

		public void UploadBundle()
		{
			// This uses the current model and revision, which may come from OverrideCameraModel. A
			// null result is logged and thrown as a plain Exception.
			byte[] bundleData = this.firmwareManager.ReadBundleData(this.CameraModel, this.FirmwareRevision);
			if (bundleData == null)
			{
				string errText = string.Format("Cann't read bundle data: {0}", this.firmwareManager.GetBundleName(this.CameraModel, this.FirmwareRevision));
				logger.Error(errText);
				throw new Exception(errText);
			}

			logger.Info("Writing bundle files...");

			this.extractor.Extract(bundleData, this.driveInfo.RootDirectoryPath);

			logger.Info("Writing bunlde files done");
		}

		private void OnExtractProgress(object sender, ExtractProgressEventArgs e)
		{
			// The event is raised again with the extractor as sender. With no subscribers nothing
			// happens.
			ExtractProgress.FireSafe(sender, e);
		}

		public void UploadRegistryFile()
		{
			logger.Info("Writing registry file");

			RegistryFile file = new RegistryFile
			{
				CardId = this.CardId,
				FormatFileSystem = this.FormatFileSystem,
				IsJpegFound = this.IsJpegFound,
				IsCameraDetected = this.IsCameraDetected,
				IsFirmwareSupported = this.IsFirmwareSupported,
				CameraModel = this.CameraModel,
				FirmwareRevision = this.FirmwareRevision,
				PSmodVersion = this.BundleName,
			};

			// FileMode.Create replaces any existing config.dat. The BinaryWriter encodes strings
			// as UTF-8, and the using blocks dispose both the writer and the stream.
			string path = this.driveInfo.GetPathOnDrive("PSm", "config.dat");
			using (FileStream stream = new FileStream(path, FileMode.Create))
			using (BinaryWriter writer = new BinaryWriter(stream, System.Text.Encoding.UTF8))
			{
				file.WriteTo(writer);
				stream.Flush();
				stream.Close();
			}

			logger.Info("Writing registry file done");
		}

		public void CreateSuccessFile()
		{
			logger.Info("Creating success file");

			string path = GetSuccessFilePath();
			// This creates an empty success file at the drive root, or truncates an existing one.
			File.Create(path).Close();

			logger.Info("Creating success file done");
		}

		public void DeleteSuccessFile()
		{
			logger.Info("Deleting success file");

			string path = GetSuccessFilePath();
			// File.Delete raises no error when the file is already absent.
			File.Delete(path);

			logger.Info("Deleting success file done");
		}

		private string GetSuccessFilePath()
		{
			return this.driveInfo.GetPathOnDrive("success");
		}

		public bool IsSuccessFileExists()
		{
			string path = GetSuccessFilePath();
			bool result = File.Exists(path);

			if (result)
			{
				logger.Info("Success file found");
			}
			else
			{
				// A missing file is logged as an error, but the caller learns of it only through
				// the return value.
				logger.Error("Success file not found");
			}

			return result;
		}

		private void CheckDriveIsReadyAndWritable()
		{
			if (this.driveInfo.IsReady == false)
			{
				throw Exceptions.DriveIsNotReady(this.driveInfo.Name);
			}
			// Only readiness is enforced here. Writability is just logged and exposed through
			// IsCardWriteable.
			logger.Info("Drive is writable: {0}", this.driveInfo.IsWritable);
		}

		public void OverrideCameraModel(string model, string revision)
		{
			// Overriding is refused once EXIF detection has succeeded. While detection has failed
			// it may be repeated, and each call replaces the previous override.
			if (this.IsCameraDetected)
			{
				logger.Warn("Camera model override when camera is detected");
				throw Exceptions.CameraModelOverrideWhenCameraIsDetected();
			}

			logger.Warn("Camera model override : model={0}, revision={1}", model, revision);
			this.CameraModel = model;
			this.FirmwareRevision = revision;
			this.IsCameraOverridden = true;
			// Only the firmware-dependent choices are recomputed. The size grade from the last
			// AnalyzeCard is reused, and IsPSmodBootable and DriveHasExtraFiles are not read
			// again.
			this.ApplyFirmwareAndDriveInfo();
		}

		public bool IsCardWriteable
		{
			get
			{
				return driveInfo.IsWritable;
			}
		}

		public string GetWarning()
		{
			return this.firmwareManager.GetWarning(this.CameraModel, this.FirmwareRevision);
		}

		public void UploadDumper()
		{
			// This extracts the dumper resource to the root without the logging the other upload
			// methods do.
			this.extractor.Extract(Properties.Resources.DumperFiles, this.driveInfo.RootDirectoryPath);
		}
	}
}
