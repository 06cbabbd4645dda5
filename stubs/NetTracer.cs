// Stand-in for the maker's tracing library: writes to standard error.
namespace Microsoft.Dynamics.Retail.Diagnostics;

using System;

/// <summary>Stand-in for the tracer of the tracing library.</summary>
public static class NetTracer
{
    /// <summary>Traces an error.</summary>
    public static void Error(Exception exception, string message)
    {
        Console.Error.WriteLine("{0} {1}", message, exception);
    }
}
