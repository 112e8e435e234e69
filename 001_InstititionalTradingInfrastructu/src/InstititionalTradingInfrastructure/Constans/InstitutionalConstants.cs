/*
 * Groups string constants for institutional requests: one function code and action codes numbered
 * "1" through "14", one per ticket operation, with no value repeated.
 */
namespace InstititionalTradingInfrastructure.Constans
{
    public class InstitutionalConstants
    {
        //Function code
        public const string INSTITUTIONAL_FUNCTION_CODE = "FOX0999";

        //Actions
        public const string ACTIVATE_ACTION = "1";
        public const string ATTACH_ACTION = "2";
        public const string CANCEL_MASTER_ACTION = "3";
        public const string CANCEL_SUB_ACTION = "4";
        public const string CLOSE_ACTION = "5";
        public const string CREATE_ACTION = "6";
        public const string DELETE_ACTION = "7";
        public const string DETACH_ACTION = "8";
        public const string ORDERGEN_ACTION = "9";
        public const string REASSIGN_ACTION = "10";
        public const string SUSPEND_MASTER_ACTION = "11";
        public const string SUSPEND_SUB_ACTION = "12";
        public const string MODIFY_ACTION = "13";
        /// <summary>
        /// VIEW_TICKETS lacks the _ACTION suffix but belongs to the same numbered action series.
        /// </summary>
        public const string VIEW_TICKETS = "14";
    }
}
