using System;
using System.IO;
using Dormevio;
using Xunit;

public class SecuritiesTests
{
    public SecuritiesTests()
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, "Win32_Processor;ProcessorId=P1\nWin32_Processor;ProcessorId=P2\nWin32_BaseBoard;SerialNumber=B1\n"
            + "Win32_DiskDrive;Model=Crucial;SerialNumber=D1\nWin32_DiskDrive;Model=WD;SerialNumber=D2\nWin32_DiskDrive;Model=CT;SerialNumber=");
        Environment.SetEnvironmentVariable("WMI_DATA", path);
    }

    [Fact]
    public void ProcessorIDIsTheLastProcessors() { Assert.Equal("P2", Securities.GetProcessorID()); }

    [Fact]
    public void MainIDIsTheBoardSerial() { Assert.Equal("B1", Securities.GetMainID()); }

    [Fact]
    public void HardDiskIDIsTheLastMatchingDiskWithASerial() { Assert.Equal("D1", Securities.GetHardDiskID()); }

    [Fact]
    public void HardDiskIDIsEmptyWithoutWMI()
    {
        // With WMI_DATA cleared, the stub's Get throws ManagementException, and GetHardDiskID must
        // turn that into an empty string.
        Environment.SetEnvironmentVariable("WMI_DATA", null);
        Assert.Equal("", Securities.GetHardDiskID());
    }

    [Fact]
    public void EncryptTextMatchesTripleDESWithAndWithoutHashing()
    {
        // "hello" is 5 bytes, so it pads to a single 8-byte TripleDES block, which Base64 encodes
        // as 12 characters ending in one "=".
        Assert.Equal("wJC6Q9MTr8c=", Securities.EncryptText("hello", true));
        Assert.Equal("CTszN1dMuqw=", Securities.EncryptText("hello", false));
    }
}
