/*
 * Severity levels 0 to 4, with many alias names that share each value. Aliases are the same value,
 * so Debug == Trace and Operation == Info compare true. The writer picks its label from the
 * number, so all aliases of one level print the same name.
 */
namespace NorsaVex.Interfaces
{
    /// <summary>
    /// ログレベル (low to high; the other spellings used by the parts are aliases)
    /// </summary>
    public enum LogLevel
    {
        Trace = 0,
        /// <summary>
        /// Enum.ToString on a value with several names may return any of them, so code wanting a
        /// stable label must map by number.
        /// </summary>
        TRACE = Trace, Debug = Trace, DEBUG = Trace, LL_DEBUG = Trace, DebugLow = Trace, DebugRelease = Trace, Low = Trace,
        Method = Trace, METHOD = Trace, Mark = Trace, Data = Trace, FINE = Trace, Fine = Trace, VABSE = Trace, TERCE = Trace,
        PRATICE = Trace, FREQUENT_LOG = Trace, LLV_FUNCTIONLOG = Trace, LL_ENTER = Trace, LL_EXIT = Trace, PROC_IN = Trace,
        PROC_OUT = Trace, Entering = Trace, Leaving = Trace, LEVEL_PROCEDURE_START = Trace, System = Trace,

        Info = 1,
        INFO = Info, Information = Info, INFORMATION = Info, INFOMATION = Info, LOG_LEVEL_INFO = Info, ELL_INFO = Info,
        LL_INFO = Info, I = Info, SENDINFO = Info, KARTE = Info, Operation = Info, LLV_CONFIRMLOG = Info,

        Warn = 2,
        WARN = Warn, Warning = Warn, WARNING = Warn, LOG_LEVEL_WARN = Warn,

        Error = 3,
        ERROR = Error, E = Error, LLV_ERROR = Error, EXCEPTION = Error, LEVEL_EXCEPTION = Error, PROC_ABEND = Error,

        Fatal = 4,
        FATAL = Fatal, LL_FATAL = Fatal, Critical = Fatal, Emergency = Fatal,
    }
}
