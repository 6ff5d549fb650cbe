/*
 * A grade question, where a voter answers with a whole number that must fall between MinGrade and
 * MaxGrade inclusive. Grade parses each answer as an integer and IsValidAnswer then checks it
 * against that range. Random answers for simulations are drawn from the same range. The bounds and
 * coefficient are saved to and loaded from settings under fixed keys.
 */
using System;

namespace TelnoRa
{
    [Serializable]
    public class QuestionGrade : Question
    {
        // [ SAVED IN CONFIG FILES ]
        public Int32 MinGrade { get; set; }
        public Int32 MaxGrade { get; set; }
        public Decimal Coefficient { get; set; }    // Not used above 3.4.0

        public QuestionGrade()
        {
            Type = QuestionType.GRADE;
            MinGrade = 0;
            MaxGrade = 10;
            Coefficient = 1;
        }

        public override String TypeLabel()
        {
            return Locale.GetString( "QuestionGrade_Type" );
        }

        public override void MakeDefault()
        {
            base.MakeDefault();
            MinGrade = 0;
            MaxGrade = 10;
            Coefficient = 1;
        }

        /// <summary>
        /// The response time is a whole number of seconds up to Options.Timeout, turned into
        /// milliseconds; for example Timeout 20 gives 0 to 20000 in steps of 1000.
        /// </summary>
        public override void GenerateRandomAnswer( Address address, ref String rawString, ref Int32 responseTime )
        {
            // Seeding with the current millisecond (0 to 999) means calls within the same
            // millisecond repeat the same grade and time. The upper bound of Next is exclusive,
            // hence MaxGrade + 1, and Next throws when MinGrade exceeds MaxGrade + 1.
            Random rand = new Random( DateTime.UtcNow.Millisecond );

            // Random an answer between min and max
            Int32 grade = rand.Next( MinGrade, MaxGrade + 1 );

            // Transform into raw string
            rawString = grade.ToString();

            // Response time is set to any value between Timeout and 0
            responseTime = rand.Next( 0, Options.Timeout + 1 ) * 1000;
        }

        /// <summary>
        /// Fills an existing answer in place using its Address; only RawString and ResponseTime are
        /// changed.
        /// </summary>
        public override void GenerateRandomAnswer( ref UserAnswer answer )
        {
            String rawString = "";
            Int32 responseTime = 0;

            // Create the answer
            GenerateRandomAnswer( answer.Address, ref rawString, ref responseTime );

            // And set it in the list
            answer.RawString = rawString;
            answer.ResponseTime = responseTime;
        }

        /// <summary>
        /// A histogram is accepted with no sub-type or with the GRADES or SCORES repartition, and
        /// rank and podium are accepted. Radar and every other type fall through as unsupported.
        /// </summary>
        public override Boolean SupportsResultType( ResultType type, Int32 subType = -1 )
        {
            Boolean supported = false;
            switch ( type )
            {
                case ResultType.RESULTTYPE_HISTOGRAM:       // Since no classes, means Scores or Grades depending on sub-type.
                    if ( subType != -1 )
                    {
                        switch( (HistogramOptions.ERepartitionType) subType )
                        {
                            case HistogramOptions.ERepartitionType.GRADES:
                            case HistogramOptions.ERepartitionType.SCORES:
                                supported = true;
                                break;
                            default:
                                supported = false;
                                break;
                        }
                    }
                    else
                    {
                        supported = true;
                    }
                    break;
                case ResultType.RESULTTYPE_RANK:
                case ResultType.RESULTTYPE_PODIUM:
                    supported = true;
                    break;
                case ResultType.RESULTTYPE_RADAR:
                    // All Grade units by default, cannot set min/max values per axis for now.
                    // In this case we need to force the count/percentage display.
                    break;
            }
            return supported;
        }

        public override Boolean Grade( UserAnswer answer, out Int32 value )
        {
            using ( new CEnglishScope() )
            {
                try
                {
                    // A null RawString converts to 0 and counts as success; text with decimals
                    // such as 7.5, or outside the Int32 range, throws and yields false.
                    value = Convert.ToInt32( answer.RawString );
                    return true;
                }
                catch( Exception )
                {
                    value = 0;
                    return false;
                }
            }
        }

        public override Boolean IsValidAnswer( UserAnswer answer )
        {
	        Boolean valid = false;

	        // Answer must be within range
            Int32 grade;
            if ( Grade( answer, out grade ) )
            {
		        // Both limits are inclusive: with the default 0 to 10, 10 is valid while 11 or
		        // non-numeric text is not.
		        valid = grade >= MinGrade && grade <= MaxGrade;
	        }

	        return valid;
        }

        public override void Write( Settings settings, String domain )
        {
            base.Write( settings, domain );
            settings.SetItem( domain, "MINGRADE", MinGrade );
            settings.SetItem( domain, "MAXGRADE", MaxGrade );
            settings.SetItem( domain, "COEFFICIENT", Coefficient );
        }

        /// <summary>
        /// Unlike Write, this does not call the base class. Each missing key leaves the current
        /// value untouched, and returning this allows chaining after construction.
        /// </summary>
        public QuestionGrade Read( Settings settings, String domain )
        {
            Int32 i;
            Decimal d;

            if ( settings.GetItem( domain, "MINGRADE", out i ) ) MinGrade = i;
            if ( settings.GetItem( domain, "MAXGRADE", out i ) ) MaxGrade = i;
            if ( settings.GetItem( domain, "COEFFICIENT", out d ) ) Coefficient = d;

            return this;
        }

        public override void Debug()
        {
            base.Debug();
            Utilities.Trace( " - " + MinGrade );
            Utilities.Trace( " - " + MaxGrade );
        }
    }
}
