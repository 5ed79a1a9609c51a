/*
 * Runs ReadHardwareIdentity.dll as a child process against fake WMI class files in a temporary
 * folder, and checks that it prints both values with exit code 0, or prints nothing with exit code
 * 1.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class ReadHardwareIdentityTests
{
    [Theory]
    [InlineData("SerialNumber=Zoë-7", "ProcessorId=BFEBFBFF", 0, "Zoë-7\nBFEBFBFF\n")]
    [InlineData("", "ProcessorId=P", 1, "")]
    [InlineData("SerialNumber= ", "ProcessorId=P", 1, "")]
    [InlineData("Product=B", "ProcessorId=P", 1, "")]
    [InlineData("SerialNumber=S", "ProcessorId=P\nProcessorId=Q", 1, "")]
    [InlineData("SerialNumber=S", null, 1, "")]
    public void PrintsBothLinesOrNothing(string board, string processor, int exitCode, string output)
    {
        string root = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(root, "Win32_BaseBoard"), board);
        if (processor != null)
        {
            File.WriteAllText(Path.Combine(root, "Win32_Processor"), processor);
        }

        string program = Path.Combine(AppContext.BaseDirectory, "ReadHardwareIdentity.dll");
        var start = new ProcessStartInfo("dotnet", program) { RedirectStandardOutput = true };
        start.Environment["WMI_ROOT"] = root;
        using (var process = Process.Start(start))
        {
            // Reading all the output before WaitForExit keeps the child from blocking on a full
            // redirected pipe.
            Assert.Equal(output, process.StandardOutput.ReadToEnd());
            process.WaitForExit();
            Assert.Equal(exitCode, process.ExitCode);
        }
    }
}
