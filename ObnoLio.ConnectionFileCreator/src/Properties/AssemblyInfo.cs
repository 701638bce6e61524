// log4net reads its settings from the program's App.config on the first logger it hands out.
[assembly: log4net.Config.XmlConfigurator(Watch = false)]
