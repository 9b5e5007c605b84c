/*
 * Declares four enumerations that each reserve Undefined as 0, so a default-initialized field of
 * any of these types reads as Undefined.
 */
using UnityEngine;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus
    {
        Undefined=0,
        Start,
        Complete,
        Fail
    }

    public enum GAResourceFlowType
    {
        Undefined=0,
        Source,
        Sink
    }

    public enum GAErrorSeverity
    {
        Undefined=0,
        Debug,
        Info,
        Warning,
        Error,
        Critical
    }

    public enum GAGender
    {
        Undefined=0,
        male,
        female
    }
}
