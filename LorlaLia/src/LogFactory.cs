/*
 * Loads log4net settings from the application configuration, then returns a logger named after
 * App.
 */
using log4net;
using log4net.Config;

namespace LorlaLia
{
    public class LogFactory
    {
        public LogFactory()
        {
        }

        public ILog Create()
        {
            XmlConfigurator.Configure();
            return LogManager.GetLogger(typeof(App));
        }
    }
}
