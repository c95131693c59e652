/*
 * Defines the text commands for a two-output instrument as named string constants in a nested
 * class, so callers can refer to them without an instance. Strings ending in a space are prefixes
 * that need a value after them. Strings ending in "?" are queries that expect a reply. The rest
 * are complete commands.
 */
using System;

namespace Program_Software
{
    public class DUTClass
    {
        /// <summary>
        /// Every member is a const string. C# copies const values into the code that uses them, so
        /// changing one means rebuilding the projects that reference it.
        /// </summary>
        public class Command
        {
            #region identity
            /// <summary>
            /// "*IDN?" is the IEEE 488.2 identification query, which returns one line of text.
            /// </summary>
            public const string GET_INFO = "*IDN?";
            #endregion identity

            #region Single
            public const string RECALL_DEFAULT      = "SYS:REC:DEF";
            /// <summary>
            /// The single and multi output modes are separate commands rather than one prefix
            /// taking an argument.
            /// </summary>
            public const string OUTM_SINGLE         = "OUTM SINGLE";
            public const string OUTM_MULTI          = "OUTM MULTI";
            public const string TRACK_OFF           = "TRACK 0";
            /// <summary>
            /// The open and close commands for each output differ only in the final 1 or 0.
            /// </summary>
            public const string OUTPUT_OPEN1        = "OUT1 1";
            public const string OUTPUT_CLOSE1       = "OUT1 0";
            public const string OUTPUT_OPEN2        = "OUT2 1";
            public const string OUTPUT_CLOSE2       = "OUT2 0";
            public const string OUTPUT_ALL_OPEN     = "OUT:ALL 1";
            public const string OUTPUT_ALL_CLOSE    = "OUT:ALL 0";
            public const string GET_VOLT_OUTPUT1    = "VOUT1?";
            public const string GET_CURR_OUTPUT1    = "IOUT1?";
            public const string GET_VOLT_OUTPUT2    = "VOUT2?";
            public const string GET_CURR_OUTPUT2    = "IOUT2?";
            /// <summary>
            /// The trailing space separates the value that must follow it. For example, VSET1
            /// followed by "5" gives "VSET1 5".
            /// </summary>
            public const string VOUT_SET1           = "VSET1 ";
            public const string IOUT_SET1           = "ISET1 ";
            public const string VOUT_SET2           = "VSET2 ";
            public const string IOUT_SET2           = "ISET2 ";
            /// <summary>
            /// Unlike VOUT1? or VSET1, these carry no channel digit, and CHANNEL 1 and CHANNEL 2
            /// are separate commands.
            /// </summary>
            public const string GET_VOLT_SET        = "VOLT?";
            public const string GET_CURR_SET        = "CURR?";
            public const string SET_CHANNEL1        = "CHANNEL 1";
            public const string SET_CHANNEL2        = "CHANNEL 2";
            /// <summary>
            /// RANG has a set form that ends in a space and a matching query form.
            /// </summary>
            public const string SET_RANG            = "RANG ";
            public const string GET_RANG            = "RANG?";
            #endregion Single

            #region AVG
            /// <summary>
            /// The set form needs the value appended after its trailing space.
            /// </summary>
            public const string GET_SYS_AVE         = "SYS:AVE?";
            public const string SET_SYS_AVE         = "SYS:AVE ";
            #endregion AVG

            #region Multi
            /// <summary>
            /// Clears the program table and takes no argument.
            /// </summary>
            public const string SET_PROG_CLE_ALL        = "PROG:CLE:ALL";
            public const string SET_PROG                = "PROG ";
            public const string SET_PROG_REP            = "PROG:REP ";
            public const string SET_PROG_TOTA           = "PROG:TOTA ";
            public const string SET_PROG_STEP           = "PROG:STEP ";
            public const string SET_PROG_STEP_VOLT      = "PROG:STEP:VOLT ";
            /// <summary>
            /// Each step setting has a channel-2 twin with a 2 suffix, and the voltage settings
            /// also have an SR variant.
            /// </summary>
            public const string SET_PROG_STEP_VOLT_SR   = "PROG:STEP:VOLT:SR ";
            public const string SET_PROG_STEP_CURR      = "PROG:STEP:CURR ";
            public const string SET_PROG_STEP_VOLT2     = "PROG:STEP:VOLT2 ";
            public const string SET_PROG_STEP_VOLT2_SR  = "PROG:STEP:VOLT2:SR ";
            public const string SET_PROG_STEP_CURR2     = "PROG:STEP:CURR2 ";
            public const string SET_PROG_STEP_ONT       = "PROG:STEP:ONT ";
            public const string SET_PROG_NEXT           = "PROG:NEXT ";
            /// <summary>
            /// SAV, RUN ON and RUN OFF are complete commands with no trailing space.
            /// </summary>
            public const string SET_PROG_SAVE           = "PROG:SAV";
            public const string SET_PROG_RUN_ON         = "PROG:RUN ON";
            public const string SET_PROG_RUN_OFF        = "PROG:RUN OFF";

            /// <summary>
            /// Each query here is a setter above with its trailing space replaced by "?", except
            /// GET_PROG_STATE, which reads the state set by RUN ON or RUN OFF.
            /// </summary>
            public const string GET_PROG_TOTA           = "PROG:TOTA?";
            public const string GET_PROG_REP            = "PROG:REP?";
            public const string GET_PROG_NEXT           = "PROG:NEXT?";
            public const string GET_PROG_STEP_VOLT      = "PROG:STEP:VOLT?";
            public const string GET_PROG_STEP_VOLT_SR   = "PROG:STEP:VOLT:SR?";
            public const string GET_PROG_STEP_CURR      = "PROG:STEP:CURR?";
            public const string GET_PROG_STEP_VOLT2     = "PROG:STEP:VOLT2?";
            public const string GET_PROG_STEP_VOLT2_SR  = "PROG:STEP:VOLT2:SR?";
            public const string GET_PROG_STEP_CURR2     = "PROG:STEP:CURR2?";
            public const string GET_PROG_STEP_ONT       = "PROG:STEP:ONT?";
            public const string GET_PROG_STATE          = "PROG:RUN?";
            #endregion Multi
        }
    }
}
