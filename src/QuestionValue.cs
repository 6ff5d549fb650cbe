/*
 * A numeric value question, where any answer that parses as a decimal is valid. Scoring awards
 * ScoreIfCorrect for the exact correct value, or ScoreIfInRange for a value inside the inclusive
 * range. Value is the single parser, used by IsValidAnswer, Score and IsGoodAnswer. Random answers
 * for simulations are produced as decimal strings with up to two places, and all settings are
 * saved to and loaded from settings under fixed keys.
 */
using System;

namespace TelnoRa
{
    [Serializable]
    public class QuestionValue : Question
    {
        // [ SAVED IN CONFIG FILES ]
        public Decimal CorrectAnswer { get; set; }
        public Boolean HasCorrectAnswer { get; set; }
        public Int32 ScoreIfCorrect { get; set; }
        public Int32 ScoreIfInRange { get; set; }
        public Decimal RangeLowerLimit { get; set; }
        public Decimal RangeUpperLimit { get; set; }

        public QuestionValue()
        {
            Type = QuestionType.VALUE;
            CorrectAnswer = 5;
            HasCorrectAnswer = true;
            ScoreIfCorrect = 1;
            ScoreIfInRange = 0;
            RangeLowerLimit = 0;
            RangeUpperLimit = 50;
        }

        public override String TypeLabel()
        {
            return Locale.GetString( "QuestionValue_Type" );
        }

        public override void MakeDefault()
        {
            base.MakeDefault();
            CorrectAnswer = 5;
            HasCorrectAnswer = true;
            ScoreIfCorrect = 1;
            ScoreIfInRange = 0;
            RangeLowerLimit = 0;
            RangeUpperLimit = 50;
        }

        public override void GenerateRandomAnswer( Address address, ref String rawString, ref Int32 responseTime )
        {
            // Seeded with the current millisecond, so calls within the same millisecond repeat.
            // The value lies from 0.00 to 100.00 after rounding to two places with the default
            // to-even rounding.
            Random rand = new Random( DateTime.UtcNow.Millisecond );

            // Random an answer
            Decimal value = (Decimal) rand.NextDouble() * 100;
            value = Math.Round( value, 2 );

            // Round it
            Decimal integer = Math.Truncate( value );
            // The fraction is scaled to hundredths, so 42.07 gives integer 42 and cents 7 and is
            // written as 42.07, while a whole value such as 42 is written without a fraction.
            Decimal cents = (Decimal) (int) ( ( value - integer ) * 100 );

            // Transform into raw string
            rawString = integer.ToString();
            if ( value != integer )
            {
                rawString += "." + cents.ToString( "00" );
            }

            // Response time is set to any value between Timeout and 0
            responseTime = rand.Next( 0, Options.Timeout + 1 ) * 1000;
        }

        /// <summary>
        /// Fills an existing answer in place from its Address, changing only RawString and
        /// ResponseTime.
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
        /// Only ScoreIfCorrect is reported as the maximum, even if ScoreIfInRange is set higher.
        /// </summary>
        public override Int32 MaximumScore()
        {
            return ScoreIfCorrect;
        }

        /// <summary>
        /// Good or bad answers exist only when a correct answer is enabled and ScoreIfCorrect is
        /// positive.
        /// </summary>
        public override Boolean HasGoodOrBadAnswers()
        {
            return HasCorrectAnswer && MaximumScore() > 0;
        }

        /// <summary>
        /// Histograms accept no sub-type, the answer-based repartitions or SCORES, but reject
        /// GRADES. Rank, podium and plot are accepted, and every other type is unsupported.
        /// </summary>
        public override Boolean SupportsResultType( ResultType type, Int32 subType = -1 )
        {
            Boolean supported = false;
            switch ( type )
            {
                case ResultType.RESULTTYPE_HISTOGRAM:   // Since no classes, means Scores or Values depending on sub-type.
                    if ( subType != -1 )
                    {
                        switch( (HistogramOptions.ERepartitionType) subType )
                        {
                            case HistogramOptions.ERepartitionType.GOOD_AND_BAD_ANSWERS:
                            case HistogramOptions.ERepartitionType.GOOD_ANSWERS:
                            case HistogramOptions.ERepartitionType.BAD_ANSWERS:
                            case HistogramOptions.ERepartitionType.SCORES:
                                supported = true;
                                break;
                            case HistogramOptions.ERepartitionType.GRADES:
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
                case ResultType.RESULTTYPE_PLOT:            // Any value can be displayed
                    supported = true;
                    break;
            }
            return supported;
        }

        public override Boolean Value( UserAnswer answer, out Decimal value )
        {
            using ( new CEnglishScope() )
            {
                try
                {
                    // Parsing runs inside CEnglishScope. A null RawString converts to 0 and counts
                    // as success, while non-numeric text returns false with value 0.
                    value = Convert.ToDecimal( answer.RawString );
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
	        Decimal value;
	        // No range check is done here, so any parseable number, even far outside the limits,
	        // is a valid answer.
	        return Value( answer, out value );
        }

        public override Int32 Score( UserAnswer answer )
        {
            Int32 score = 0;
            // With the defaults (correct 5, range 0 to 50, scores 1 and 0), an answer of 5 scores
            // 1, while 12.5, 60 or text all score 0.
            if ( !IsValidAnswer( answer ) ) return 0;

            Decimal value;
            Value( answer, out value );
            // The exact match is checked first, so a correct answer inside the range still gets
            // ScoreIfCorrect. The exact match only counts when HasCorrectAnswer is set.
            if ( HasCorrectAnswer && value == CorrectAnswer ) score = ScoreIfCorrect;
            else if ( value >= RangeLowerLimit && value <= RangeUpperLimit ) score = ScoreIfInRange;
            return score;
        }

        public override Boolean IsGoodAnswer( UserAnswer answer )
        {
	        if ( !IsValidAnswer( answer ) ) return false;

            Decimal value;
            Value( answer, out value );
            // Decimal equality is numeric, so 5.0 and 5 both match; unlike Score, this does not
            // consult HasCorrectAnswer.
            return value == CorrectAnswer;
        }

        public override void Write( Settings settings, String domain )
        {
            base.Write( settings, domain );
            settings.SetItem( domain, "HASCORRECTANSWER", HasCorrectAnswer );
            settings.SetItem( domain, "CORRECTANSWER", CorrectAnswer );
            settings.SetItem( domain, "SCOREIFCORRECT", ScoreIfCorrect );
            settings.SetItem( domain, "SCOREIFINRANGE", ScoreIfInRange );
            settings.SetItem( domain, "RANGELOWERLIMIT", RangeLowerLimit );
            settings.SetItem( domain, "RANGEUPPERLIMIT", RangeUpperLimit );
        }

        /// <summary>
        /// Does not call the base class. Each missing key keeps the current value, and the method
        /// returns this for chaining.
        /// </summary>
        public QuestionValue Read( Settings settings, String domain )
        {
            Int32 i;
            Decimal d;
            Boolean b;

            if ( settings.GetItem( domain, "HASCORRECTANSWER", out b ) ) HasCorrectAnswer = b;
            if ( settings.GetItem( domain, "CORRECTANSWER", out d ) ) CorrectAnswer = d;
            if ( settings.GetItem( domain, "SCOREIFCORRECT", out i ) ) ScoreIfCorrect = i;
            if ( settings.GetItem( domain, "SCOREIFINRANGE", out i ) ) ScoreIfInRange = i;
            if ( settings.GetItem( domain, "RANGELOWERLIMIT", out d ) ) RangeLowerLimit = d;
            if ( settings.GetItem( domain, "RANGEUPPERLIMIT", out d ) ) RangeUpperLimit = d;

            return this;
        }

        public override void Debug()
        {
            base.Debug();
            Utilities.Trace( " - " + HasCorrectAnswer );
            Utilities.Trace( " - " + CorrectAnswer );
            Utilities.Trace( " - " + ScoreIfCorrect );
            Utilities.Trace( " - " + RangeLowerLimit );
            Utilities.Trace( " - " + RangeUpperLimit );
            Utilities.Trace( " - " + ScoreIfInRange );
        }
    }
}
