/*
 * Message IDs numbered implicitly from 0 in declaration order. The writer logs a member by its
 * name, so the text in the log is the identifier itself.
 */
namespace NorsaVex.Interfaces
{
    /// <summary>
    /// ログメッセージID (written as its name; 0 and 1 are the method start and end marks)
    /// </summary>
    public enum LogMessage
    {
        /// <summary>
        /// Start and End are written by the indent scope in LogWriterCS. Inserting a member before
        /// any other shifts all later numbers, while names stay valid; case-only variants such as
        /// BEGIN and Begin are distinct members.
        /// </summary>
        Start, End, BEGIN, BEGIN_METHOD, Begin, BeginMethod, BeginProcess, BeginStaticMethod, COMMON_BEGIN,
        COMMON_END, CS_END, CS_START, DEBUG_E001, DEBUG_X001, E, ELM_METHOD_END, ELM_METHOD_START, END, END_METHOD,
        END_MSG, END_OF_METHOD, ENTER, ENTER_METHOD, ENTRY, EXIT, EXIT_METHOD, EndFunction, EndMethod, EndOfMethod,
        EndStaticMethod, EndWithArg, Enter, EnterCs, EnterMethod, EnterTheApplication, Enter_method, Entry, Exit,
        ExitMethod, ExitTheApplication, Exit_method, F002, F0100001, F0100002, FINISH, FMT_END, FMT_START, FN_END,
        FN_START, FROM_METHOD, FS_MethodEnd, FS_MethodStart, FUNCTION_END, FUNCTION_IN, FUNCTION_OUT, FUNCTION_START,
        FUNC_END, FUNC_IN, FUNC_OUT, FUNC_START, Finish, FinishProcess, FlowBegin, FlowEnd, FuncMethodEnd,
        FuncMethodStart, FunctionIn, FunctionOut, Functionin, Functionout, IDS_LOG_TRACEIN, IDS_LOG_TRACEOUT, ID_000,
        ID_001, INIT_END, INIT_START, InFunc, InMethod, L0001, L0002, LEAVE, LOGMSG_IN, LOGMSG_OUT,
        LOGMSG_PROCEDURE_END, LOGMSG_PROCEDURE_START, LOG_END, LOG_FUNC_END, LOG_FUNC_START, LOG_MESSAGE_BEGIN,
        LOG_MESSAGE_END, LOG_START, Leave, LeaveCs, Log0001, Log0002, LogEnd, LogMessage00000, LogMessage00001,
        LogStart, M000001000, M000001001, M00011_Process_Start, M00012_Process_End, M1080_001, M1080_002, M1081_001,
        M1081_002, M1082_001, M1082_002, M1083_001, M1083_002, M5501, M5506, MBD_JUNIT_METHOD_START,
        MBD_JUNIT_METHOD_STOP, MC006_END, MC006_START, METHOD_END, METHOD_ENTRY, METHOD_EXIT, METHOD_IN, METHOD_OUT,
        METHOD_START, MN_ENTER, MN_LEAVE, MP0900032000, MP0900033000, MS010, MS011, MSG_ENTER_M, MSG_EXIT_M,
        MSG_METHOD_IN, MSG_METHOD_OUT, MTH_END, MTH_START, M_CALL_START, M_END001, M_INI001, M_METHOD_ENTER,
        M_METHOD_LEAVE, M_X001_00001, M_X001_00002, MethodCalled, MethodEnd, MethodEndLog, MethodEnter,
        MethodFinished, MethodIn, MethodLeave, MethodOut, MethodStart, MethodStartLog, Method_End, Method_In,
        Method_Out, Method_Start, Methodend, Methodstart, Nolog, O114007, O114008, O114011, O114012, Out, OutFunc,
        OutMethod, PROC_IN, PROC_OUT, ProcEnd, ProcStart, ProcessEnd, ProcessStart, ProgramEnd, ProgramStart,
        RestCommEnd, RestCommStart, Return, ReturnPoint, RunEnd, RunStart, S, S1End, S1Start, SEND_COMPLETE,
        SEND_INFO, START, START_METHOD, START_MSG, START_OF_METHOD, StartFunction, StartMethod, StartOfMethod,
        StartWithArg, Stop, Stt, System_FunctionEnd_00, System_FunctionStart_00, TO_METHOD, lb0001, lb0002,
        s_EndFunction, s_StartFunction,
    }
}
