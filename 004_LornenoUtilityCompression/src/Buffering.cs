using System;
using System.IO;

namespace Lorneno.Utility.Compression
{
	/// <summary>
	/// This class reads the padding length from the header of the Unbuffered file.
	/// While Reading the data stream, the class does not return the padded bytes.
	/// </summary>
	internal class UnBufferedFileStreamReader :System.IO.FileStream
	{
		private  int _iPaddingLength = 0;			

		public UnBufferedFileStreamReader(IntPtr hndFileHandler, bool owsHandle, int iBufferSize)
			:base(hndFileHandler, System.IO.FileAccess.Read, owsHandle, iBufferSize)
		{ 

		}

		public UnBufferedFileStreamReader(IntPtr hndFileHandler)
			: base(hndFileHandler ,System.IO.FileAccess.Read)
		{ }
		
		public UnBufferedFileStreamReader(IntPtr hndFileHandler,bool owsHandle)
			:base (hndFileHandler,System.IO.FileAccess.Read,(bool)owsHandle)
		{							
		}
		
		public UnBufferedFileStreamReader(IntPtr handle, bool ownsHandle, int bufferSize,bool isAsync):base(handle,System.IO.FileAccess.Read,ownsHandle,bufferSize,isAsync)
		{ }
				
	    public UnBufferedFileStreamReader(string path) 
			: base(path, System.IO.FileMode.Open,System.IO.FileAccess.Read, FileShare.None)
		{ }
		
		public UnBufferedFileStreamReader( string path ,int bufferSize)
			: base ( path , System.IO.FileMode.Open , System.IO.FileAccess.Read , FileShare.None, bufferSize )
		{ }
		
		public UnBufferedFileStreamReader ( string path ,int bufferSize ,bool useAsync )
			: base ( path , System.IO.FileMode.Open ,System.IO.FileAccess.Read , System.IO.FileShare.None , bufferSize , useAsync )
		{ }
		
		
	/*	Padding length is read before reading the stream.
		It is the sum of the 16 header bytes starting at position 25.
	*/ 
		internal void ReadPaddingLength()
		{
			// The padding sum is read from bytes 25 to 40, so a file of 41 bytes or fewer cannot
			// hold the header.
			if (base.Length <= 41)
			{
				throw new DeCompressionException("Size of the file is less then sum of the length of Unbuffered and Compression padding","151");
			}
			// Setting Position moves the stream, so reading the stream afterwards starts here
			// unless it is repositioned.
			this.Position = 25 ;			
			for (int i = 0; i < 16 ; i++)
			{
				// Each byte adds 0 to 255, so the sum stays between 0 and 4080; the writer's split
				// sums back to the original value.
				_iPaddingLength = _iPaddingLength + this.ReadByte();
			}
			
		}

	//	The done property for the public use
		public override long Length{
			get
			{
				// Hides the trailing padding from callers; a 1024-byte file with padding 300
				// reports 724.
				return (int)base.Length - this._iPaddingLength;
			}
		}
			
	/*	Whenever the position reached the end of the file it reads only upto length - 1
		Reason :	When the position reaches the origin the last buffer is written to disk.
				that can be identified in the reader.
	*/

		public override int Read(byte[] buffer, int offset , int count)
		{
			// Near the end, the count is cut so padded bytes are never returned to the caller.
			if ( this.Position + count >= this.Length )
			{
				count = (int)this.Length - (int)this.Position;
				if ( count <= 0 )
				{
					return 0;
				}
				int temp = (int)base.Read(buffer , offset , count);
				// Positioning to the file End
				base.Position = this.Length;
				return temp;
					
			}

			return base.Read(buffer , offset , count );
		}					
	}//End of the UnBufferedFileStreamReader	
	
/*	This class is required for the compression to write unbuffered bytes on Disk.
	Since the stream needs the operation to be multiple of Disk sector size
	and padded at the end, this class is extends the FileStream Class to take 
	care of the above things.
	Read is Internally used to take care of End of file condition 
	during the write method. Seek and Write operation through Exception when the 
	value passed is invalid.
*/	
	 
	internal class UnBufferedFileStreamWriter :System.IO.FileStream
	{		
		//buffer for storing n bytes of the stream
		private byte[] _buffer;
		//Buffer for storing the last buffer while the position is altered
		private byte[] _arrTempEndBuffer ;
		//current position of the byte in the array
		private int _iBufferPosition = 0;
		//position at which the end buffer was taken
		private int _iTempEndBufferPosition = 0;
		//size of the buffer for reading and writing
		private int _iBufferSize = 512;
		//Temporary Last Seek Position before breaking from the seek	
		private long _TempLastSeekPosition = -1;

		//Harddisk Sector size
		static internal int _iHardDiskSectorSize = 512;

	#region constructor
		public UnBufferedFileStreamWriter(IntPtr hndFileHandler, bool owsHandle,int iBufferSize)
			:base(hndFileHandler,System.IO.FileAccess.ReadWrite ,owsHandle)
		{
			BufferSize = iBufferSize;
			Intialise();
			
		}
		
		public UnBufferedFileStreamWriter(IntPtr hndFileHandler)
			: base(hndFileHandler ,System.IO.FileAccess.ReadWrite)
		{
			Intialise();
		}
		
		public UnBufferedFileStreamWriter(IntPtr hndFileHandler,bool owsHandle)
		:base (hndFileHandler,System.IO.FileAccess.ReadWrite,owsHandle)
		{			
			Intialise();
		}
		
		public UnBufferedFileStreamWriter(IntPtr handle, bool ownsHandle , int bufferSize, bool isAsync)
			:base(handle,System.IO.FileAccess.ReadWrite,ownsHandle,4096,isAsync)
		{				
			BufferSize = bufferSize;
			Intialise();
		}	

		public UnBufferedFileStreamWriter(string path ,System.IO.FileMode mode)
			: base(path, mode,FileAccess.ReadWrite ,FileShare.None )
		{					
			Intialise();
		}
		
		public UnBufferedFileStreamWriter( string path ,System.IO.FileMode mode,int bufferSize , bool useAsync )
			: base( path , mode ,System.IO.FileAccess.ReadWrite , System.IO.FileShare.None , bufferSize , useAsync )
		{			
			BufferSize = bufferSize;			
			Intialise();
		}	
	#endregion

	#region overriding Default Stream Methods

		//Writes a single byte at a time 
		public override void WriteByte(byte value)
		{
			// The buffer is flushed only when the next byte arrives, so the last full block stays
			// buffered until Close.
			if (_iBufferPosition >= _iBufferSize)
			{	
				_iBufferPosition=0;
				base.Write(_buffer,0,_iBufferSize); 
			}
			
			_buffer[_iBufferPosition] = value;
			_iBufferPosition++;
		}

		/*The write Method for writing a byte array of fixed length 
		  to the underlying stream. 
		  Things to consider 
			1.	Number of bytes count hit the buffer size
			2.	If the bytes to be written are more then the buffer size
			3.	The buffer size higher then the count.
		*/ 
		public override  void Write(byte[] buffer, int offset, int count)
		{
			int temp = 0;
			// Overflow case: fill the rest of the buffer, flush it, then write whole blocks
			// straight from the source array.
			if (_iBufferPosition + count > _iBufferSize)
			{
				temp = _buffer.Length - _iBufferPosition;
				Array.Copy(buffer,offset,_buffer,_iBufferPosition,temp);
				_iBufferPosition=0;
				base.Write(_buffer,0,_buffer.Length);					
				// With a 512 buffer, 100 buffered and count 1200: 412 fill the buffer, 1 whole
				// block goes direct, and 276 stay buffered.
				for(int i = (count - temp)/ _iBufferSize ;i > 0 ;i--)
				{
					base.Write(buffer,offset + temp,(int)_buffer.Length);
					temp = temp + _iBufferSize;
				}
			}
			// Copies the remainder into the buffer; with no overflow temp is 0 and the whole count
			// is buffered.
			Array.Copy(buffer,offset + temp,_buffer,_iBufferPosition,count - temp);
			_iBufferPosition = _iBufferPosition + count - temp;
			
		}


	/*	Writes the final buffer to the stream and then stores the padding length
		in the header at the beginning of the stream.
	*/ 
		public override  void Close()
		{					
			if (!base.CanWrite)
			{
				return;
			}
			// Unused bytes of the final block count as padding, because the whole buffer is
			// written anyway.
			int temp = _iBufferSize - _iBufferPosition;
			base.Write(_buffer,0,_buffer.Length);
			_iBufferPosition =0;
			// The header is written after the data, so it overwrites the start of the first block
			// already on disk.
			WriteHeader(temp);
			base.Close();
		}	
		
		internal int BufferSize	
		{
			set
			{
				// Values up to 4096 are accepted even when they are not a multiple of the sector
				// size.
				if(value % _iHardDiskSectorSize == 0 || value <= 4096)
				{
					_iBufferSize = value;
				}
				else
				{
					throw new CompressionException("The Buffer size of the Unbuffered Stream is not a multiple of a Hard disk Sector Size","138");
				}
			}
			get
			{
				return _iBufferSize;
			}
			
		}
		
		internal static int HardDiskSectorSize
		{
			get
			{
				return _iHardDiskSectorSize;
			}			
		}	

		private void WriteHeader(int iPaddingLength)
		{
			//Positining to the Begining of the stream
			this.Position = 0 ;
			// Reading 
			base.Read(_buffer,0,_buffer.Length);
			this.Position = 0 ;
			// Spreads the padding over 16 bytes so each fits in a byte: 300 gives 18 in bytes 25
			// to 39 and 30 in byte 40.
			byte temp = (byte)(iPaddingLength/16);
			int i=0;
			for (i = 0; i < 15 ; i++)
			{
				_buffer[25+i]=temp;
			}
			_buffer[25+i] = (byte)(iPaddingLength - (temp*i));
			
			// Rewrites the first block with its original contents plus the padding bytes.
			base.Write(_buffer,0,_iBufferSize);
		}
		public override long Position
		{
			set
			{
				// A forward move within the buffer only shifts the buffer offset; nothing reaches
				// the disk.
				if (base.Position < value)
				{
					_iBufferPosition = (int)(value - base.Position);
				}
				else 
				{
					base.Position = value;
				}
			}
			get
			{	
				// The logical position is the disk position plus the bytes held in the buffer.
				return  base.Position + _iBufferPosition;			
			}
		}
		
		public override  long Length
		{
			get
			{
				return base.Length;
			}
		}
	#endregion

	//The Seek method with valid Args handles all conditions regarding the seeking
	public override long Seek(long offset, SeekOrigin origin)
	{	
		long lTempSeekPosition = 0;
        
		if((int)origin < 0 || (int)origin > 2)
		{
			throw new System.ArgumentException( "Argument Exception is caused while seeking the stream, the SeekOrigin Provided is invalid" , "Seek Origin");
		}			

		if (origin == SeekOrigin.Begin)
		{			
			lTempSeekPosition = offset;			
		}
		else if (SeekOrigin.Current == origin)
		{			
			lTempSeekPosition = this.Position + offset;
		}
		else if (SeekOrigin.End == origin)
		{
			// SeekOrigin.End subtracts the offset, so a positive offset moves back from the end.
			lTempSeekPosition = this.Length - offset; 
		}		

		// Rounds the target down to a block boundary; a target of 1300 with 512 blocks gives block
		// start 1024 and offset 276.
		int iPosition = (int)lTempSeekPosition/_iBufferSize;
		long temp = iPosition * _iBufferSize; 
				
		if (this.Length >= lTempSeekPosition)
		{			
			
			// The logical position is past the written data, so the unwritten tail buffer is saved
			// before the block is reloaded.
			if (this.Position > this.Length)
			{
				StoreTheEndBuffer();
			}
			else if (this.Length > this.Position && _TempLastSeekPosition != -1)
			{			
				base.Seek(_TempLastSeekPosition,SeekOrigin.Begin);
				base.Write(_buffer , 0 , _buffer.Length);	
			}
						
			// The block is read, then the stream is moved back so the next flush overwrites the
			// same block.
			base.Seek(temp , SeekOrigin.Begin);
			_TempLastSeekPosition = base.Position;
			base.Read(_buffer,0,_buffer.Length);
			base.Seek(temp,SeekOrigin.Begin);
			_iBufferPosition = (int)(lTempSeekPosition - temp);				
		}
		else 
		{
			// Seeking beyond the written length brings back the saved tail buffer and its write
			// point.
			if (this.Position <= this.Length)
			{
				RestoreBuffer();
				base.Seek(temp , SeekOrigin.Begin);
			} 
			_iBufferPosition = (int)(lTempSeekPosition - temp); 							
		}

		return this.Position;
	}
	

	#region Buffer Operations
	// Buffer content and the current buffer Write Point are stored in the temporary buffer
	private void StoreTheEndBuffer()
	{						
		_iTempEndBufferPosition = _iBufferPosition;
		// The buffer is cloned so later reloads of _buffer do not change the saved tail.
		_arrTempEndBuffer = (byte[])_buffer.Clone();			
	}
	
	//Restores the buffer and the Write Position
	private void RestoreBuffer()
	{
	     base.Write(_buffer,0,_iBufferSize);
	      _iBufferPosition = _iTempEndBufferPosition;
	      _buffer = (byte[])_arrTempEndBuffer.Clone();
	}
	#endregion

	/// <summary>
	/// Both buffers take the current BufferSize, so BufferSize must be set before this is called.
	/// </summary>
	private void Intialise()
	{											
		_buffer = new byte[BufferSize];
		_arrTempEndBuffer = new byte[BufferSize];
	}
	
	}//end of class
}//Namespace End
