/*
 * Unpacks a zip held in memory into a folder and reports progress as it goes.
 */
using System;
using Ionic.Zip;

namespace CardSetup
{
	public interface IZipExtractor
	{
		event EventHandler<ExtractProgressEventArgs> ExtractProgress;

		void Extract(byte[] zipData, string folder);
	}
}
