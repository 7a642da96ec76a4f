using System;
using static PABCSystem.PABCSystem;

namespace MLExceptions
{
    /// <summary>
    /// Raises the library's errors. Each message is a "ru!!en" text: the half for the program's
    /// locale is taken, then formatted only when arguments are given (a message may hold braces).
    /// </summary>
    public static class MLExceptions
    {
        static string Message(string fmt, object[] args)
        {
            string s = GetTranslation(fmt);
            return args == null || args.Length == 0 ? s : string.Format(s, args);
        }

        public static void Error(string fmt, params object[] args)
        {
            throw new MLException(Message(fmt, args));
        }

        public static void ArgumentError(string fmt, params object[] args)
        {
            throw new ArgumentException(Message(fmt, args));
        }

        public static void ArgumentNullError(string fmt, params object[] args)
        {
            throw new ArgumentNullException(null, Message(fmt, args));
        }

        public static void ArgumentOutOfRangeError(string fmt, params object[] args)
        {
            throw new ArgumentOutOfRangeException(null, Message(fmt, args));
        }

        public static void DimensionError(string fmt, params object[] args)
        {
            throw new MLDimensionException(Message(fmt, args));
        }

        public static void NotFittedError(string fmt, params object[] args)
        {
            throw new MLNotFittedException(Message(fmt, args));
        }
    }
}
