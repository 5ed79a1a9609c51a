/*
 * A plain stand-in for the WMI service off Windows. It answers "SELECT <property> FROM <class>"
 * from the file <class> in the folder that WMI_ROOT names: one instance a line, property=value.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management;

public class ManagementException(string message) : Exception(message);

public class ManagementObjectSearcher : IDisposable
{
    private readonly string query;

    public ManagementObjectSearcher(string scope, string query) { this.query = query; }

    public ManagementObjectCollection Get()
    {
        string path = Environment.GetEnvironmentVariable("WMI_ROOT") + "/" + query.Split(' ')[3];
        if (!File.Exists(path))
        {
            throw new ManagementException("Invalid class: " + path);
        }

        return new ManagementObjectCollection(File.ReadAllLines(path));
    }

    public void Dispose() { }
}

public class ManagementObjectCollection(string[] lines) : IDisposable
{
    public IEnumerator<ManagementBaseObject> GetEnumerator() =>
        lines.Select(line => new ManagementBaseObject(line)).GetEnumerator();

    public void Dispose() { }
}

public class ManagementBaseObject(string line) : IDisposable
{
    public object this[string propertyName] =>
        line.Split('=', 2) is [var name, var value] && name == propertyName ? value : null;

    public void Dispose() { }
}
