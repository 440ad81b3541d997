/*
 * Factories that build, but do not throw, the exceptions this program reports, so call sites write
 * throw Exceptions.X(...). Each message is a resource string, formatted with String.Format when it
 * has arguments. Most of them return ApplicationException, which matters where callers catch that
 * type, as SetPSmodBootable does. FileNotFound, DirectoryNotFound and BufferLengthIsOutOfRange
 * return the matching framework types.
 */
using System;
using System.IO;
using CardSetup.Properties;

namespace CardSetup.Utils
{
	public static class Exceptions
	{
		public static Exception CantGetBinaryResource(string resourceName)
		{
			string text = String.Format(Resources.Exceptions_CantGetBinaryResource, resourceName);
			return new ApplicationException(text);
		}

		public static Exception FileNotFound(string fileName)
		{
			string text = String.Format(Resources.Exceptions_FileNotFound, fileName);
			return new FileNotFoundException(text);
		}

		public static Exception CantLoadSupportedModels()
		{
			// There is no String.Format here, so any braces in the resource text are shown as
			// written.
			string text = Resources.Exceptions_CantLoadSupportedModels;
			return new ApplicationException(text);
		}

		public static Exception CantLoadRevisionsForModel(string model)
		{
			string text = String.Format(Resources.Exceptions_CantLoadRevisionsForModel, model);
			return new ApplicationException(text);
		}

		public static Exception FirmwareIsUnsupported(string model, string revision)
		{
			string text = String.Format(Resources.Exceptions_FirmwareIsUnsupported, model, revision);
			return new ApplicationException(text);
		}

		public static Exception DirectoryNotFound(string destFolder)
		{
			string text = String.Format(Resources.Exceptions_DirectoryNotFound, destFolder);
			return new DirectoryNotFoundException(text);
		}

		public static Exception CantOpenDrive(string drivePath)
		{
			string text = String.Format(Resources.Exceptions_CantOpenDrive, drivePath);
			return new ApplicationException(text);
		}

		public static Exception CantSetDriveAsBootable(string driveName)
		{
			string text = String.Format(Resources.Exceptions_CantSetDriveAsBootable, driveName);
			return new ApplicationException(text);
		}

		public static Exception BufferLengthIsOutOfRange(int actualSize, int expectedSize)
		{
			// The expected size is passed as {0} and the actual size as {1}, the reverse of the
			// parameter order. The parameter name buffer matches the argument of WriteBootSector.
			string text = String.Format(Resources.Exceptions_BufferLengthIsOutOfRange, expectedSize, actualSize);
			return new ArgumentOutOfRangeException("buffer", text);
		}

		public static Exception DriveHasNoEnoughSpace(string driveName)
		{
			string text = String.Format(Resources.Exceptions_DriveHasNoEnoughSpace, driveName);
			return new ApplicationException(text);
		}

		public static Exception FormatDriveError(string driveName)
		{
			string text = String.Format(Resources.Exceptions_FormatDriveError, driveName);
			return new ApplicationException(text);
		}

		/// <summary>
		/// Formatter.AnalyzeCard throws this when the drive is not ready, before any file is read.
		/// </summary>
		public static Exception DriveIsNotReady(string driveName)
		{
			string text = String.Format(Resources.Exceptions_DriveIsNotReady, driveName);
			return new ApplicationException(text);
		}

		public static Exception CameraModelOverrideWhenCameraIsDetected()
		{
			string text = Resources.Exceptions_CameraModelOverrideWhenCameraIsDetected;
			return new ApplicationException(text);
		}

		/// <summary>
		/// Built for SetScriptMarkInBootSector, which replaces an ApplicationException from the
		/// mark write with this one.
		/// </summary>
		public static Exception CantWriteScriptMark(string driveName)
		{
			string text = String.Format(Resources.Exceptions_CantWriteScriptMark, driveName);
			return new ApplicationException(text);
		}
	}
}
