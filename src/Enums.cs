namespace TelnoRa
{
    // To avoid importing the ETGraphComp.ocx which was causing holes in VBA
    // we need to redefine the following enumerations
    public enum GraphType
    {
        /// <summary>
        /// The numeric values must stay fixed, because the same enumerations are defined separately
        /// elsewhere.
        /// </summary>
        UNKNOWN  = 0,
        HISTOGRAM        = 1,
        SECTOR           = 2
    }

    // These enums are re-defined and shared by both
    // TelnoRa and OcxCommand. The OCX cannot reference TelnoRa
    // as it would cause circular references
    public enum DeviceType
    {
        /// <summary>
        /// These values are shared with the OCX through its own copy of the enum. Renumbering
        /// breaks that exchange.
        /// </summary>
        TELNORA          = 0,
        HM6000          = 1,
        SUNVOTE         = 2,
        SUNVOTEW52      = 3,
        TCP             = 4
    };

    public enum AddressType
    {
        /// <summary>
        /// This mirrors DeviceType value for value. Keep both enums in step.
        /// </summary>
        TELNORA          = 0,
        HM6000          = 1,
        SUNVOTE         = 2,
        SUNVOTEW52      = 3,
        TCP             = 4
    }

    public enum AuthenticationMode
    {
	    ANONYMOUS       = 0,
	    STATIC          = 1,
	    DYNAMIC         = 2
    }

    public enum DisplayType
    {
        NUMERIC     = 0,
        ALPHA       = 1,
        ALPHANUMERIC= 2
    };

    public enum TimerLayout
    {
        VERTICAL = 0,
        HORIZONTAL
    }

    /// <summary>
    /// The parser's result for the EZ_TYPE tag is compared with these members. For example, the tag
    /// text "RESULT" is written for RESULT.
    /// </summary>
    public enum ObjectType
    {
        UNKNOWN = 0,
        QUESTION,
        COUNTER,
        TIMER,
        RESULT,
        VOTEINDICATOR
    }

    // Question type
    public enum QuestionType
    {
        /// <summary>
        /// Values count up from 0 in the order listed. Insert new members only at the end, so that
        /// stored numbers keep their meaning.
        /// </summary>
        QCM = 0,
        SORTEDQCM,
        RANK,
        VALUE,
        GRADE,
        PROFILE,
        SIGNIN,
        ASSEMBLY,
        BET
    }

    // Counter display
    public enum CounterDisplayType
    {
        DONE = 0,
        REMAINING
    }

    // Counter type
    public enum CounterType
    {
        OFF = 0,
        VOTES,
        ANSWERS,
        VOTES_WEIGHT
    }

    // Separator type
    public enum SeparatorType
    {
        OFF = 0,
        DOT,
        PARENTHESIS,
        SLASH,
        MINUS
    }

    // Question repartition type
    public enum QuestionRepartitionType
    {
        REPARTITION_TOTAL = 0,
        REPARTITION_THEME,
        REPARTITION_QUESTION
    }

    // User repartition type
    public enum UserRepartitionType
    {
        REPARTITION_TOTAL = 0,
        REPARTITION_GROUP,
        REPARTITION_USER
    }

    /// <summary>
    /// The table lookup in EzAssembly depends on the tag "TABLE" matching TABLE here.
    /// </summary>
    public enum ResultObjectType
    {
        UNKNOWN = 0,
        LABEL,
        GRAPH,
        REPARTITION,
        RANK,
        SHAPE,
        TABLE,
        PODIUM
    }

    public enum ResultType
    {
        RESULTTYPE_HISTOGRAM = 0,
        RESULTTYPE_PIE,
        RESULTTYPE_REPARTITION,
        RESULTTYPE_RANK,
        RESULTTYPE_RADAR,
        RESULTTYPE_PODIUM,
        RESULTTYPE_PLOT,
        RESULTTYPE_ASSEMBLY
    }

    public enum ScoreMethod
    {
        ALL_OR_NOTHING = 0,
        CUMULATIVE     = 1
    }
}
