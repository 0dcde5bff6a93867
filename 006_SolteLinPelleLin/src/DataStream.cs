/*
 * Declares a pluggable byte source and sink; each member receives the context object that
 * DataFile.SetDataStream or DataDisc.WriteImageToDiscEx supplies alongside the stream.
 */
namespace SolteLin.PelleLin;

using System.Runtime.InteropServices;

public interface DataStream
{
    [return: MarshalAs(UnmanagedType.U1)]
    bool Open(object context);

    int Read(byte[] readBuffer, int readBufferSize, object context);
    void Close(object context);

    long GetSize(object context);

    [return: MarshalAs(UnmanagedType.U1)]
    bool Seek(long offset, object context);

    [return: MarshalAs(UnmanagedType.U1)]
    bool Write(byte[] data, int dataLength, out int bytesWritten, object context);
}
