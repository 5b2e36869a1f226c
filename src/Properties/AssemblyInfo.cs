// log4net reads log4net.config beside the exe.
[assembly: log4net.Config.XmlConfigurator(ConfigFile = "log4net.config")]
