// Replacement for DesperateDevs.Logging: a logger prints each debug line with its name.
using System;

namespace DesperateDevs.Logging {

    public static class fabl {
        public static Logger GetLogger(string name) { return new Logger(name); }
    }

    public class Logger {
        readonly string _name;

        public Logger(string name) { _name = name; }

        public void Debug(string message) { Console.WriteLine(_name + ": " + message); }
    }
}
