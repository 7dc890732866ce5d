/*
 * STAND-IN for the Windows named mutex that keeps the tray program to one instance per session:
 * under Mono a named mutex is seen by its own process only. This one holds a lock on a file named
 * after the mutex in the temp folder for as long as the process lives, so a second process that
 * asks for it is told it was not created new.
 */
using System.IO;

public sealed class SessionMutex
{
    private FileStream _lockFile;

    public SessionMutex(bool initiallyOwned, string name, out bool createdNew)
    {
        _lockFile = new FileStream(Path.Combine(Path.GetTempPath(), name + ".lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
        try
        {
            _lockFile.Lock(0, 1);
            createdNew = true;
        }
        catch (IOException)
        {
            _lockFile.Dispose();
            _lockFile = null;
            createdNew = false;
        }
    }
}
