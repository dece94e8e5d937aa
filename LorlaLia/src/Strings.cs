namespace LorlaLia
{
    /// <summary>
    /// The texts the environment logger writes, one folder each.
    /// </summary>
    internal static class Strings
    {
        internal const string AppEnviromentLogger_Log_Application_path___0_ = "Application path: {0}";
        internal const string AppEnviromentLogger_Log_Working_directory___0_ = "Working directory: {0}";
        internal const string AppEnviromentLogger_Log_Font_directory___0_ = "Font directory: {0}";
        internal const string AppEnviromentLogger_Log_Photo_directory___0_ = "Photo directory: {0}";
        internal const string AppEnviromentLogger_Log_Reports_directory___0_ = "Reports directory: {0}";
        internal const string AppEnviromentLogger_Log_Temporary_directory___0_ = "Temporary directory: {0}";
        internal const string AppEnviromentLogger_Log_User_Data_directory___0_ = "User Data directory: {0}";
    }
}
