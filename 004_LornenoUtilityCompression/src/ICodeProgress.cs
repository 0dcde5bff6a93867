using System;

namespace Lorneno.Utility.Compression
{
	//To be used by the Encoder and  Decoder classes
	public interface ICodeProgress
	{
		/// <summary>
		/// Reports how far a coding pass has got, as the input and output sizes handled so far.
		/// </summary>
		void SetProgress(Int64 inSize,Int64 outSize);
	}
}
