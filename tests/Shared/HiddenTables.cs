using System;

/// <summary>
/// The hidden string tables a job stops at: their blobs are not in the project.
/// </summary>
public static class HiddenTables
{
    /// <summary>
    /// The hidden string table a job stopped at: the innermost type that failed to initialise.
    /// </summary>
    public static string Innermost(Exception exception)
    {
        string table = null;
        for (; exception != null; exception = exception.InnerException)
        {
            if (exception is TypeInitializationException stop) table = stop.TypeName;
        }

        return table;
    }
}
