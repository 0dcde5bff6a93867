using System;
using System.IO;
using System.Text;

namespace Lorneno.Utility.Compression
{
	/// <summary>
	/// The header a provider writes before the data it compressed, naming the provider, its version
	/// and its algorithm so the data can be decompressed again by the same kind of provider.
	/// Layout: bytes 0-3 the mark "LZCH", 4-7 the whole header length (little endian), 8-24 zero,
	/// 25-40 left for the padding length of an unbuffered file (see Buffering.cs), then
	/// "ProviderName|VersionNo|AlgorithmNo" in UTF-8.
	/// </summary>
	public class CompressionHeader
	{
		private static readonly byte[] _arrMark = Encoding.ASCII.GetBytes("LZCH");
		private const int _iFixedLength = 41;

		private string _strProviderName;
		private string _strVersionNo;
		private string _strAlgorithmNo;

		/// <summary>
		/// A header to write for data compressed by this provider.
		/// </summary>
		public CompressionHeader(string strProviderName, string strVersionNo, string strAlgorithmNo)
		{
			_strProviderName = strProviderName;
			_strVersionNo = strVersionNo;
			_strAlgorithmNo = strAlgorithmNo;
		}

		/// <summary>
		/// Reads the header from the stream and leaves the stream just after it.
		/// </summary>
		public CompressionHeader(Stream objStream)
		{
			byte[] arrFixed = ReadBytes(objStream, _iFixedLength);
			for (int i = 0; i < _arrMark.Length; i++)
			{
				if (arrFixed[i] != _arrMark[i])
				{
					throw new DeCompressionException("The data has no compression header", "147");
				}
			}
			int iLength = BitConverter.ToInt32(arrFixed, 4);
			if (iLength <= _iFixedLength)
			{
				throw new DeCompressionException("The compression header is invalid", "147");
			}
			string[] arrParts = Encoding.UTF8.GetString(ReadBytes(objStream, iLength - _iFixedLength)).Split('|');
			if (arrParts.Length != 3)
			{
				throw new DeCompressionException("The compression header is invalid", "147");
			}
			_strProviderName = arrParts[0];
			_strVersionNo = arrParts[1];
			_strAlgorithmNo = arrParts[2];
		}

		public string ProviderName
		{
			get { return _strProviderName; }
		}

		public string VersionNo
		{
			get { return _strVersionNo; }
		}

		public string AlgorithmNo
		{
			get { return _strAlgorithmNo; }
		}

		/// <summary>
		/// Writes the header at the stream's position.
		/// </summary>
		public void Write(Stream objStream)
		{
			byte[] arrText = Encoding.UTF8.GetBytes(_strProviderName + "|" + _strVersionNo + "|" + _strAlgorithmNo);
			byte[] arrHeader = new byte[_iFixedLength + arrText.Length];
			Array.Copy(_arrMark, arrHeader, _arrMark.Length);
			Array.Copy(BitConverter.GetBytes(arrHeader.Length), 0, arrHeader, 4, 4);
			Array.Copy(arrText, 0, arrHeader, _iFixedLength, arrText.Length);
			objStream.Write(arrHeader, 0, arrHeader.Length);
		}

		private static byte[] ReadBytes(Stream objStream, int iCount)
		{
			byte[] arrBytes = new byte[iCount];
			int iRead = 0;
			while (iRead < iCount)
			{
				int iNow = objStream.Read(arrBytes, iRead, iCount - iRead);
				if (iNow <= 0)
				{
					throw new DeCompressionException("The data is shorter than its compression header", "151");
				}
				iRead += iNow;
			}
			return arrBytes;
		}
	}
}
