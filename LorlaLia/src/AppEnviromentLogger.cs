/*
 * Reads seven folder paths from an injected environment object and writes each one as its own
 * debug entry through an injected log4net logger; the constructor only stores both, and each Log
 * call re-reads the paths.
 */
using System;
using LorlaLia.Infrastructure.Interfaces;
using log4net;

namespace LorlaLia
{
   public class AppEnviromentLogger
   {
      private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
      private readonly ILog _logger;

      /// <summary>
      /// Neither argument is checked, so a null one surfaces as a NullReferenceException only when
      /// Log runs.
      /// </summary>
      public AppEnviromentLogger(ILorlaLiaEnvironment lorlaLiaEnvironment, ILog logger)
      {
         _lorlaLiaEnvironment = lorlaLiaEnvironment;
         _logger = logger;
      }

      public void Log()
      {
         // Each path fills slot {0} of a localised resource string; the path is read and formatted
         // before Debug is called, whatever the logger's level.
         _logger.Debug(String.Format(Strings.AppEnviromentLogger_Log_Application_path___0_, _lorlaLiaEnvironment.ApplicationPath));
         _logger.Debug(String.Format(Strings.AppEnviromentLogger_Log_Working_directory___0_, _lorlaLiaEnvironment.CurrentWorkingDirectoryPath));
         _logger.Debug(String.Format(Strings.AppEnviromentLogger_Log_Font_directory___0_, _lorlaLiaEnvironment.ApplicationFontPath));
         _logger.Debug(String.Format(Strings.AppEnviromentLogger_Log_Photo_directory___0_, _lorlaLiaEnvironment.ApplicationImagePath));
         _logger.Debug(String.Format(Strings.AppEnviromentLogger_Log_Reports_directory___0_, _lorlaLiaEnvironment.ApplicationReportsPath));
         _logger.Debug(String.Format(Strings.AppEnviromentLogger_Log_Temporary_directory___0_, _lorlaLiaEnvironment.ApplicationTempPath));
         _logger.Debug(String.Format(Strings.AppEnviromentLogger_Log_User_Data_directory___0_, _lorlaLiaEnvironment.ApplicationDataPath));
      }
   }
}
