/*
 * Queries WMI for the one motherboard serial number and the one processor ID, then prints each on
 * its own UTF-8 line and exits with 0. ReadSingle runs one query per table, and Main combines the
 * two results. A missing, blank or ambiguous value, or a query failure, makes the program exit
 * with 1 and print nothing.
 */
using System;
using System.Management;
using System.Text;

internal static class ReadHardwareIdentity
{
    private static string ReadSingle(string table, string field)
    {
        using (var searcher = new ManagementObjectSearcher(
            @"root\CIMV2",
            "SELECT " + field + " FROM " + table))
        using (var collection = searcher.Get())
        using (var e = collection.GetEnumerator())
        {
            if (!e.MoveNext())
            {
                return null;
            }

            string value;
            using (var current = e.Current)
            {
                // A null property becomes an empty string here, which Main rejects as blank.
                value = Convert.ToString(current[field]);
            }

            // A second instance makes the value ambiguous, so a machine reporting two processors
            // yields null.
            return e.MoveNext() ? null : value;
        }
    }

    private static int Main()
    {
        try
        {
            string motherboardSerial = ReadSingle("Win32_BaseBoard", "SerialNumber");
            string processorId = ReadSingle("Win32_Processor", "ProcessorId");
            if (string.IsNullOrWhiteSpace(motherboardSerial)
                || string.IsNullOrWhiteSpace(processorId))
            {
                return 1;
            }

            // Passing false writes no byte-order mark, so the first line starts directly with the
            // serial.
            Console.OutputEncoding = new UTF8Encoding(false);
            Console.WriteLine(motherboardSerial);
            Console.WriteLine(processorId);
            return 0;
        }
        catch (ManagementException)
        {
            return 1;
        }
        catch (UnauthorizedAccessException)
        {
            return 1;
        }
        catch (System.Runtime.InteropServices.COMException)
        {
            return 1;
        }
    }
}
